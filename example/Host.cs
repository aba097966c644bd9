// The host's part: plays the engine for the game's scripts. It builds the scenes (Scenes.cs),
// runs the frames, takes typed commands from standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public class Host
{
    private readonly TextWriter output;
    /// <summary>
    /// Maps each tappable object to the action its tap runs. Only objects in this map can be found
    /// by tap, and Find checks it with ContainsKey.
    /// </summary>
    private readonly Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();

    private Host(TextWriter output)
    {
        this.output = output;
    }

    // dotnet run --project example [-- SCENE] [--platform NAME] [--data DIR]
    public static void Main(string[] args)
    {
        Host host = Start(args, Console.Out);
        string line;
        // The loop ends when standard input runs out or when Execute returns false for quit. Each
        // line is trimmed first, so surrounding spaces never reach the command parser.
        while ((line = Console.In.ReadLine()) != null && host.Execute(line.Trim())) { }
    }

    // Builds the first scene; the game then runs a frame at a time as the commands ask.
    public static Host Start(string[] args, TextWriter output)
    {
        // The scene defaults to the first entry of gameData.sceneNames. Any argument that is not
        // an option replaces it, and the last such argument wins.
        string scene = gameData.sceneNames[0];
        PlayerLoop.Reset();
        PlayerLoop.Out = output;
        // The screen is fixed at 960 by 640. Scenes scales the UI root by 2 / Screen.height, and
        // Describe multiplies by Screen.height / 2, so both depend on this height.
        Screen.width = 960;
        Screen.height = 640;
        Application.platform = RuntimePlatform.LinuxPlayer;
        for (int i = 0; i < args.Length; i++)
        {
            // Each option consumes the next argument through ++i. Enum.Parse needs the exact
            // member name, for example "Android" or "IPhonePlayer".
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
            else if (args[i] == "--data") Application.persistentDataPath = Path.GetFullPath(args[++i]);
            else scene = args[i];
        }
        Host host = new Host(output);
        // Scenes.Register hands PlayerLoop a builder for each scene name, and Load then picks from
        // those builders by name. That is why registration comes first.
        Scenes.Register(host);
        PlayerLoop.Load(scene);
        return host;
    }

    // A touch on this object calls the action, as the UI kit's button message does.
    public void OnTap(GameObject target, Action action)
    {
        // Registering the same object again replaces its earlier action rather than adding a
        // second one.
        taps[target] = action;
    }

    // Runs one typed command; false when it is quit.
    public bool Execute(string line)
    {
        // Splitting drops empty entries, so "wait   1.5" gives ["wait", "1.5"]. A blank line gives
        // no words and is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // Any failure, such as a missing argument, an unparsable number or an unknown key name,
        // becomes an "error:" line. The loop keeps running after it.
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Wait(Number(words[1]));
                    break;
                case "tap":
                    Tap(words[1]);
                    break;
                case "key":
                    // The key is held down for the given seconds' worth of frames and then
                    // released. For example, "key LeftArrow 0.5" at 60 frames a second is held for
                    // 30 frames.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Input.SetKey(key, true);
                    Wait(Number(words[2]));
                    Input.SetKey(key, false);
                    break;
                case "tilt":
                    // Tilt sets the acceleration but runs no frame. The value stays in place until
                    // the next tilt command.
                    Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "screen":
                    ShowScreen();
                    break;
                case "send":
                    Send(words);
                    break;
                case "click":
                    // Everything after "click" is taken as the text, spaces included, so
                    // multi-word toggle labels match. One frame is then run so that an OnGUI
                    // toggle can take the click.
                    PlayerLoop.Click(line.Substring(5).Trim());
                    PlayerLoop.Frame();
                    break;
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            output.WriteLine("error: " + e.Message);
        }
        return true;
    }

    private static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same way whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Wait(float seconds)
    {
        // targetFrameRate starts at -1, so 60 is used until a script sets a rate. For example, 0.5
        // s at 60 gives 30 frames, while 0.005 s rounds to 0 frames and runs nothing.
        int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
        for (int frames = (int)Math.Round(seconds * rate); frames > 0; frames--) PlayerLoop.Frame();
    }

    /// <summary>
    /// Returns the first match in PlayerLoop.Objects order, so a duplicate name resolves to
    /// whichever object comes first. Inactive objects never match, and when tappable is true only
    /// registered objects do.
    /// </summary>
    private GameObject Find(string name, bool tappable)
    {
        foreach (GameObject gameObject in PlayerLoop.Objects)
            if (gameObject.name == name && gameObject.activeInHierarchy && (!tappable || taps.ContainsKey(gameObject))) return gameObject;
        return null;
    }

    private void Tap(string name)
    {
        GameObject target = Find(name, true);
        if (target == null) output.WriteLine("tap: " + name + " is not on screen");
        else taps[target]();
    }

    // send OBJECT NAME ARGS: a call on a component of that object, as another script makes it,
    // or the value of a public field.
    private void Send(string[] words)
    {
        GameObject target = Find(words[1], false);
        if (target == null)
        {
            output.WriteLine("send: no live object " + words[1]);
            return;
        }
        // The number of arguments is whatever follows the object name and the member name.
        int count = words.Length - 3;
        // Components are searched in GetComponents order. On each one, the first public method
        // with the right name and parameter count is the one called.
        foreach (Component component in target.GetComponents(typeof(Component)))
        {
            foreach (MethodInfo method in component.GetType().GetMethods())
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != words[2] || parameters.Length != count) continue;
                object[] values = new object[count];
                // Each word is converted by Value to the type of its parameter. A word that cannot
                // be converted throws, and Execute reports the error.
                for (int i = 0; i < count; i++) values[i] = Value(words[3 + i], parameters[i].ParameterType);
                object result = method.Invoke(component, values);
                // A void method prints "done"; any other prints its result through Text.
                output.WriteLine(words[1] + "." + words[2] + (method.ReturnType == typeof(void) ? " done" : " = " + Text(result)));
                return;
            }
            // A public field is checked only after no method of this component matched, and only
            // when no arguments were given.
            FieldInfo field = component.GetType().GetField(words[2]);
            if (field != null && count == 0)
            {
                output.WriteLine(words[1] + "." + words[2] + " = " + Text(field.GetValue(component)));
                return;
            }
        }
        // This is reached only when no component had a matching method or field.
        output.WriteLine("send: " + words[1] + " has no " + words[2] + " taking " + count);
    }

    private object Value(string text, Type type)
    {
        if (type == typeof(Vector3))
        {
            // Because words are split on spaces, a Vector3 must be written without spaces, as in
            // "1,0,2".
            string[] parts = text.Split(',');
            return new Vector3(Number(parts[0]), Number(parts[1]), Number(parts[2]));
        }
        if (type == typeof(UnityScript.Lang.Array)) return new UnityScript.Lang.Array(text.Split(','));
        // An object argument is looked up by name among active objects; if none matches, null is
        // passed.
        if (type == typeof(GameObject)) return Find(text, false);
        // Any other type goes through Convert.ChangeType, so "3" becomes an int and "true" becomes
        // a bool.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private void ShowScreen()
    {
        output.WriteLine("-- screen at " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
        foreach (GameObject gameObject in PlayerLoop.Objects)
            if (gameObject.transform.parent == null) Show(gameObject);
        foreach (string draw in PlayerLoop.Draws) output.WriteLine("gui: " + draw);
    }

    private void Show(GameObject gameObject)
    {
        // An inactive object is skipped along with its whole subtree.
        if (!gameObject.activeInHierarchy) return;
        string details = Describe(gameObject);
        // An object with nothing to report prints no line, but its children are still shown.
        if (details.Length > 0) output.WriteLine(gameObject.name + ":" + details);
        for (int i = 0; i < gameObject.transform.childCount; i++) Show(gameObject.transform.GetChild(i).gameObject);
    }

    // Widgets by sprite, text and fill with their place in pixels from the screen's centre;
    // a root object with scripts by its transform; lights, cameras, clips and music by state.
    private static string Describe(GameObject gameObject)
    {
        string details = "";
        UISprite sprite = gameObject.GetComponent(typeof(UISprite)) as UISprite;
        UILabel label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
        if (sprite != null) details += " sprite " + sprite.spriteName;
        if (sprite is UIFilledSprite) details += " fill " + Text(((UIFilledSprite)sprite).fillAmount);
        if (label != null) details += " \"" + label.text + "\"";
        if (sprite != null || label != null)
        {
            // This undoes the UI root's scale of 2 / Screen.height. With height 640, a button
            // placed at (400, -270) under a panel at the origin sits at world (1.25, -0.84375),
            // and multiplying by 320 gives back (400, -270).
            Vector3 pixels = gameObject.transform.position * (Screen.height / 2f);
            details += " at (" + Math.Round(pixels.x) + ", " + Math.Round(pixels.y) + ")";
        }
        else if (gameObject.transform.parent == null && gameObject.GetComponents(typeof(Behaviour)).Length > gameObject.GetComponents(typeof(AudioSource)).Length)
        {
            Transform transform = gameObject.transform;
            details += " at " + transform.position + " rotation " + transform.localEulerAngles + " scale " + transform.localScale;
        }
        foreach (Component component in gameObject.GetComponents(typeof(Component)))
        {
            if (component is AudioSource)
            {
                AudioSource music = (AudioSource)component;
                details += " music " + (music.clip == null ? "none" : music.clip.name) + (music.isPlaying ? " playing" : " stopped") + " volume " + Text(music.volume);
            }
            if (component is Light) details += " light " + Text(((Light)component).intensity);
            if (component is Camera && !((Camera)component).orthographic) details += " field of view " + Text(((Camera)component).fieldOfView);
            if (component is Animation) details += ((Animation)component).playingClip == null ? " no clip playing" : " clip " + ((Animation)component).playingClip + " playing";
        }
        return details;
    }

    private static string Text(object value)
    {
        // Floats are printed with at most three decimals, so 0.5 gives "0.5" and 1/3 gives
        // "0.333".
        if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
    }
}
