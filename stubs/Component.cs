// Engine stand-in (UnityEngine.Component, Behaviour, MonoBehaviour): what a script on an object
// reaches: its object, transform, sibling components and camera; print to the log.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Camera camera
        {
            get { return GetComponent(typeof(Camera)) as Camera; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Component GetComponent(System.Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        internal Component Clone()
        {
            Component clone = (Component)MemberwiseClone();
            clone.started = false;
            return clone;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
