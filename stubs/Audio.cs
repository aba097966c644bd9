// Engine stand-in (UnityEngine.AudioSource, AudioClip): no sound is made. A source keeps its
// clip, volume, loop and playing state for the host's screen; a one-shot prints the clip's name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            PlayerLoop.Out.WriteLine("sound: " + (clip == null ? "(no clip)" : clip.name));
        }
    }
}
