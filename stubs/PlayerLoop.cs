// Engine stand-in: the player loop that the host drives. It keeps the scene's objects, builds the
// scenes the host registers, and runs frames in game time: Awake, Start (a coroutine when it
// returns IEnumerator), FixedUpdate, Update, trigger contacts between boxes, OnGUI, then the
// destroys and level loads of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private class Routine
        {
            public Component owner;
            public IEnumerator steps;
            public float resumeAt;
            public int resumeFrame;
        }

        private static readonly Dictionary<(Type, string), List<MethodInfo>> methods = new Dictionary<(Type, string), List<MethodInfo>>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Component> unawake = new List<Component>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<string> draws = new List<string>();
        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        private static string levelToLoad;
        private static string click;
        private static bool building;
        private static int frame;

        // Where the stand-ins print what a player would see or hear.
        public static TextWriter Out = Console.Out;

        // What the host does with a link the game opens.
        public static Action<string> OpenURL = url => Out.WriteLine("open URL: " + url);

        // The live objects of the scene, parents before their children.
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        // What OnGUI drew in the last frame.
        public static IReadOnlyList<string> Draws { get { return draws; } }

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        // A template the host keeps outside the scene: it is not run and survives level loads.
        public static void KeepOutside(GameObject template)
        {
            objects.Remove(template);
            foreach (Component component in template.components) unawake.Remove(component);
            foreach (Transform child in template.transform.children) KeepOutside(child.gameObject);
        }

        // Destroys the scene's objects and builds the named scene; Awake runs once it is whole.
        public static void Load(string scene)
        {
            foreach (GameObject gameObject in objects) gameObject.destroyed = true;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            building = true;
            scenes[scene]();
            building = false;
            List<Component> toWake = new List<Component>(unawake);
            unawake.Clear();
            foreach (Component component in toWake) Call(component, "Awake");
        }

        // The host clicks an OnGUI control by its text, in the next frame.
        public static void Click(string text)
        {
            click = text;
        }

        public static void Frame()
        {
            frame++;
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            // Here deltaTime is fixed at timeScale divided by the rate, while Unity measures the
            // real time each frame took: at a rate of 30 and timeScale 1 each frame is 1/30 ≈
            // 0.0333 s.
            Time.deltaTime = Time.timeScale / rate;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            foreach (Component component in Live())
            {
                if (component.started || !Runs(component)) continue;
                component.started = true;
                IEnumerator steps = Call(component, "Start") as IEnumerator;
                if (steps != null)
                {
                    Routine routine = new Routine { owner = component, steps = steps };
                    routines.Add(routine);
                    Step(routine);
                }
            }
            // FixedUpdate runs exactly once per frame, at that frame's deltaTime, while Unity runs
            // it zero or more times per frame on its own fixed step.
            foreach (Component component in Live()) if (Runs(component)) Call(component, "FixedUpdate");
            foreach (Component component in Live()) if (Runs(component)) Call(component, "Update");
            // Coroutines of an inactive object only pause here and resume when it is active again,
            // while Unity stops them when their object is deactivated.
            foreach (Routine routine in routines.ToArray())
                if (Runs(routine.owner) && frame >= routine.resumeFrame && Time.time >= routine.resumeAt) Step(routine);
            // Unity sends trigger messages in its physics step, after FixedUpdate and before
            // Update, while here they come after Update and after the coroutines.
            Contacts();
            draws.Clear();
            GUI.color = Color.white;
            foreach (Component component in Live()) if (Runs(component)) Call(component, "OnGUI");
            click = null;
            EndOfFrame();
        }

        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            unawake.Clear();
            doomed.Clear();
            routines.Clear();
            draws.Clear();
            touching.Clear();
            levelToLoad = null;
            click = null;
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Input.Reset();
            Social.Reset();
            PlayerPrefs.Unload();
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void Added(Component component)
        {
            // Here Awake runs whether or not the object is active, while Unity holds back Awake on
            // an inactive object until it is activated.
            if (building) unawake.Add(component);
            else Call(component, "Awake");
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (building)
            {
                unawake.AddRange(gameObject.components);
            }
            else
            {
                foreach (Component component in gameObject.components.ToArray()) Call(component, "Awake");
            }
            foreach (Transform child in gameObject.transform.children) Awaken(child.gameObject);
        }

        internal static void DestroyLater(Object obj)
        {
            doomed.Add(obj);
        }

        internal static void LoadLater(string scene)
        {
            levelToLoad = scene;
        }

        internal static void Drawn(string draw)
        {
            draws.Add(draw);
        }

        internal static bool TakeClick(string text)
        {
            if (click != text) return false;
            click = null;
            return true;
        }

        // Calls the script's method of that name that takes these arguments, if it has one.
        internal static object Call(Component component, string method, params object[] args)
        {
            List<MethodInfo> named;
            if (!methods.TryGetValue((component.GetType(), method), out named))
            {
                named = new List<MethodInfo>();
                foreach (MethodInfo info in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (info.Name == method) named.Add(info);
                methods[(component.GetType(), method)] = named;
            }
            foreach (MethodInfo info in named)
            {
                ParameterInfo[] parameters = info.GetParameters();
                if (parameters.Length != args.Length) continue;
                bool fits = true;
                for (int i = 0; i < args.Length; i++)
                    fits &= args[i] == null || parameters[i].ParameterType.IsInstanceOfType(args[i]);
                if (fits) return info.Invoke(component, args);
            }
            return null;
        }

        private static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.activeInHierarchy) live.AddRange(gameObject.components);
            return live;
        }

        private static bool Runs(Component component)
        {
            return component.gameObject.activeInHierarchy;
        }

        private static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            routine.resumeFrame = frame + 1;
        }

        // Each pair of live boxes that starts to overlap sends OnTriggerEnter to both sides.
        private static void Contacts()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (Component component in Live())
                if (component is BoxCollider) boxes.Add((BoxCollider)component);
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (!Overlap(boxes[i], boxes[j])) continue;
                    now.Add((boxes[i], boxes[j]));
                    if (touching.Contains((boxes[i], boxes[j]))) continue;
                    boxes[i].gameObject.SendMessage("OnTriggerEnter", boxes[j]);
                    boxes[j].gameObject.SendMessage("OnTriggerEnter", boxes[i]);
                }
            }
            touching = now;
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 distance = a.transform.position - b.transform.position;
            Vector3 reachA = Vector3.Scale(a.size, a.transform.lossyScale) / 2;
            Vector3 reachB = Vector3.Scale(b.size, b.transform.lossyScale) / 2;
            return Math.Abs(distance.x) < Math.Abs(reachA.x) + Math.Abs(reachB.x)
                && Math.Abs(distance.y) < Math.Abs(reachA.y) + Math.Abs(reachB.y)
                && Math.Abs(distance.z) < Math.Abs(reachA.z) + Math.Abs(reachB.z);
        }

        private static void EndOfFrame()
        {
            foreach (Object obj in doomed)
            {
                GameObject gameObject = obj as GameObject;
                // Destroy on a component does nothing here, while Unity removes that component
                // from its object.
                if (gameObject == null || gameObject.destroyed) continue;
                gameObject.transform.SetParent(null);
                Remove(gameObject);
            }
            doomed.Clear();
            if (levelToLoad != null)
            {
                string scene = levelToLoad;
                levelToLoad = null;
                Load(scene);
            }
        }

        private static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children) Remove(child.gameObject);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
