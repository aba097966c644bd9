using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

// Plays the example as a person at the keyboard does: typed commands in, what it prints out.
class Player
{
    private readonly StringWriter output = new StringWriter();
    private readonly Host host;
    public readonly string Data;

    // A new run of the example; with the data folder of an earlier run, a restart.
    public Player(string data = null, params string[] args)
    {
        if (data == null) data = Fresh.Start();
        else Fresh.Restart();
        Data = data;
        host = Host.Start(Concat(args, "--data", Data), output);
    }

    private static string[] Concat(string[] args, params string[] more)
    {
        string[] all = new string[args.Length + more.Length];
        args.CopyTo(all, 0);
        more.CopyTo(all, args.Length);
        return all;
    }

    // Runs the commands and gives back what they printed.
    public string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines) host.Execute(line);
        return output.ToString().Substring(from);
    }

    public string Screen()
    {
        return Do("screen");
    }

    // From the opening to play, with the tutorial screen in between while it is on.
    public string ToPlay()
    {
        string seen = Do("wait 1", "tap btnSkip", "tap btnStart", "screen");
        return seen.Contains("tutorialPage:") ? seen + Do("tap panelTutorial") : seen;
    }

    // The game's framework in the running scene, for the rules' tests.
    public gameFramework Game
    {
        get
        {
            foreach (UnityEngine.GameObject gameObject in UnityEngine.PlayerLoop.Objects)
                if (gameObject.GetComponent(typeof(gameFramework)) != null) return gameObject.GetComponent(typeof(gameFramework)) as gameFramework;
            return null;
        }
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
    }

    public static void SetField(object owner, string name, object value)
    {
        owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }

    // Picks up power-ups (or what stands first in the item list) until the check holds.
    public string PickUpUntil(Func<string, bool> check)
    {
        string screen = Screen();
        for (int i = 0; i < 30 && !check(screen); i++)
            screen = Do("send GameManager spawnItem 1", "send GameManager dealItem 0", "wait 0.1", "screen");
        Assert.True(check(screen));
        return screen;
    }

    // Where the screen shows the first widget whose name starts with one of these names, or null.
    public static float[] At(string screen, string name)
    {
        Match match = Regex.Match(screen, "^(" + name + ")\\w*:.* at \\((-?\\d+), (-?\\d+)\\)", RegexOptions.Multiline);
        if (!match.Success) return null;
        return new[] { float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) };
    }

    public float[] Hero()
    {
        float[] at = At(Screen(), "mainCharacter");
        Assert.NotNull(at);
        return at;
    }

    // Holds the up or down key until the hero stands at that height.
    public string SteerTo(float y)
    {
        float dy = y - Hero()[1];
        if (Math.Abs(dy) < 10) return "";
        return Do((dy > 0 ? "key UpArrow " : "key DownArrow ") + (Math.Abs(dy) / 300).ToString(CultureInfo.InvariantCulture));
    }

    // Steers in front of the first widget of that name that comes at the hero, until the game
    // prints what is waited for.
    public string Meet(string name, string awaited)
    {
        string seen = "";
        for (int tries = 0; tries < 40 && !seen.Contains(awaited); tries++)
        {
            string screen = Screen();
            seen += screen;
            float[] target = At(screen, name);
            float[] hero = At(screen, "mainCharacter");
            if (target != null && target[0] > hero[0]) seen += SteerTo(target[1]);
            seen += Do("wait 0.3");
        }
        return seen;
    }
}
