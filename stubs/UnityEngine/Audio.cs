// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
// No sound is made: a clip is a blank placeholder with a name and a length.
namespace UnityEngine
{
    /// <summary>
    /// Plays a clip: tracks its settings and whether it is playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Whether Play was called and Stop was not since.
        /// </summary>
        private bool started;

        /// <summary>
        /// When Play was called.
        /// </summary>
        private float playTime;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float maxDistance = 500f;

        /// <summary>
        /// True from Play until Stop, or until the clip has run out when it does not loop.
        /// </summary>
        public bool isPlaying
        {
            get { return started && clip != null && (loop || Time.time < playTime + clip.length); }
        }

        /// <summary>
        /// Plays the clip from its start.
        /// </summary>
        public void Play()
        {
            started = true;
            playTime = Time.time;
        }

        /// <summary>
        /// Stops playing.
        /// </summary>
        public void Stop()
        {
            started = false;
        }
    }

    /// <summary>
    /// A sound asset: only its name and length.
    /// </summary>
    public class AudioClip : Object
    {
        /// <summary>
        /// The length in seconds.
        /// </summary>
        public float length { get; private set; }

        /// <summary>
        /// Makes a silent clip of lengthSamples samples at frequency samples a second.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>
    /// The settings of a reverb effect.
    /// </summary>
    public class AudioReverbFilter : Behaviour
    {
        public float dryLevel;
        public float room;
        public float roomHF;
        public float roomLF;
        public float decayTime;
        public float decayHFRatio;
        public float reflectionsLevel;
        public float reflectionsDelay;
        public float reverbLevel;
        public float reverbDelay;
        public float hfReference;
        public float lFReference;
        public float diffusion;
        public float density;
    }
}
