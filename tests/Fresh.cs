using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What a new run of the program starts from: the engine stand-in emptied, the game's static
// values as they are when the program loads, and a data folder of the test's own.
static class Fresh
{
    public static string Start()
    {
        Restart();
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
        Application.persistentDataPath = data;
        return data;
    }

    // The game's statics as a restarted program has them; the saved data stays.
    public static void Restart()
    {
        PlayerLoop.Reset();
        gameManager.currentOS = OS.Nil;
        gameManager.currentScene = scenes.Starting;
        gameData.saveScore = 0;
        gameData.tutorial = true;
        gameData.music = true;
        gameData.sound = true;
        gameData.upValue = -.28f;
        gameData.downValue = -.5f;
        gameData.leftValue = -.03f;
        gameData.rightValue = .03f;
    }
}
