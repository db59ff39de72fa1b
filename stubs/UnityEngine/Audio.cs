// Stand-in for the game engine's audio: AudioClip and AudioSource. There is no sound device: playing
// is a state, true from Play() until Stop(), or until the clip's length has passed when not looping.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        bool playing;
        float playStart, oneShotEnd = -1;

        public bool isPlaying => (playing && clip != null && (loop || Time.time < playStart + clip.length)) || Time.time < oneShotEnd;

        public void Play()
        {
            playing = true;
            playStart = Time.time;
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = -1;
        }

        public void PlayOneShot(AudioClip clip) => oneShotEnd = Time.time + clip.length;
    }
}
