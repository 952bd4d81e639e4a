// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Plays named animation clips: keeps a state for each and moves the enabled ones on each frame.
    /// </summary>
    public class Animation : Behaviour
    {
        /// <summary>
        /// The clips by name.
        /// </summary>
        private readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        /// <summary>
        /// The states by name.
        /// </summary>
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// Adds a clip under a name, with a state that is off.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
            states[newName] = new AnimationState();
        }

        /// <summary>
        /// The clip of that name, or null.
        /// </summary>
        public AnimationClip GetClip(string name)
        {
            AnimationClip clip;
            return clips.TryGetValue(name, out clip) ? clip : null;
        }

        /// <summary>
        /// Plays the named animation from its start at full weight and turns the others off.
        /// </summary>
        public void Play(string animation)
        {
            foreach (AnimationState other in states.Values)
            {
                other.enabled = false;
                other.weight = 0f;
            }

            AnimationState state = states[animation];
            state.enabled = true;
            state.weight = 1f;
            state.time = 0f;
        }

        /// <summary>
        /// The state of the named animation, or null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                return states.TryGetValue(name, out state) ? state : null;
            }
        }

        /// <summary>
        /// Moves the time of each enabled state on.
        /// </summary>
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Values)
            {
                if (state.enabled)
                {
                    state.time += deltaTime;
                }
            }
        }
    }

    /// <summary>
    /// How far an animation has played and how much it counts.
    /// </summary>
    public class AnimationState
    {
        public bool enabled;
        public float time;
        public float weight;
    }

    /// <summary>
    /// An animation asset: only its length.
    /// </summary>
    public class AnimationClip : Object
    {
        /// <summary>
        /// The length in seconds.
        /// </summary>
        public float length;
    }
}
