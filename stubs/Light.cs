// Engine stand-in (UnityEngine.Light): a light's intensity, shown on the host's screen.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}
