/*
 * Checks the per-type stats of monsters and items against fixed tables. It also checks the save
 * cycle of gameData and gameManager: the first load writes defaults, a save stores changed values,
 * and a load after Fresh.Restart brings them back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void MonstersAndItemsGetTheStatsOfTheirType()
    {
        // Each row is speed, damage (cast to int), amount and point; type 5 gives all zeros.
        int[][] monsters = { new[] { 10, 5, 1, 20 }, new[] { 7, 10, 2, 20 }, new[] { 15, 10, 3, 30 }, new[] { 12, 10, 4, 50 }, new[] { 0, 0, 0, 0 } };
        for (int type = 1; type <= 5; type++)
        {
            monsterClass m = new monsterClass(type);
            Assert.Equal(monsters[type - 1], new[] { m.speed, (int)m.damage, m.amount, m.point });
        }
        // Each row is speed, recover, point and power; type 9 gives all zeros.
        int[][] items = { new[] { 5, 5, 10, 5 }, new[] { 5, 5, 10, 5 }, new[] { 5, 5, 10, 5 }, new[] { 8, 5, 10, 5 }, new[] { 12, 10, 15, 5 },
                          new[] { 15, 20, 30, 0 }, new[] { 15, 0, 10, 10 }, new[] { 15, 0, 10, 10 }, new[] { 0, 0, 0, 0 } };
        for (int type = 1; type <= 9; type++)
        {
            itemClass i = new itemClass(type);
            Assert.Equal(items[type - 1], new[] { i.speed, i.recover, i.point, i.power });
        }
    }

    [Fact]
    public void FirstRunWritesDefaultsAndALaterRunReadsSavedValuesBack()
    {
        string data = Fresh.Start();
        GameObject holder = new GameObject("data");
        gameData gData = holder.AddComponent(typeof(gameData)) as gameData;
        gameManager manager = holder.AddComponent(typeof(gameManager)) as gameManager;

        // The folder from Fresh.Start is empty, so this load writes every key with its default, as
        // key, tab, value.
        gData.loadSaveData();
        string written = File.ReadAllText(Path.Combine(data, "prefs.txt"));
        foreach (string key in new[] { "highscore", "upvalue", "downvalue", "leftvalue", "rightvalue", "tutorial", "music", "sound" })
            Assert.Contains(key + "\t", written);
        Assert.Equal(0, ArrayPrefs.GetIntArray("highscore")[0]);
        Assert.Equal(-.28f, ArrayPrefs.GetFloatArray("upvalue")[0]);
        Assert.True(ArrayPrefs.GetBool("tutorial") && ArrayPrefs.GetBool("music") && ArrayPrefs.GetBool("sound"));

        gameData.saveScore = 120;
        gameData.tutorial = false;
        gameData.music = false;
        gameData.sound = false;
        manager.saveGame();

        // Restart puts the statics back to their defaults, so the values checked below can only
        // come from the file.
        Fresh.Restart();
        // Sets the path to the folder just written again, before the second load.
        Application.persistentDataPath = data;
        gData.loadSaveData();
        Assert.Equal(120, gameData.saveScore);
        Assert.False(gameData.tutorial);
        Assert.False(gameData.music);
        Assert.False(gameData.sound);
    }
}
