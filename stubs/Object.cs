// Engine stand-in (UnityEngine.Object): the base of what the engine keeps. A name, Destroy at
// the end of the frame, and Instantiate copying an object with its children and components.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            PlayerLoop.DestroyLater(obj);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.Copy();
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            PlayerLoop.Awaken(copy);
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
