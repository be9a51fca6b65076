// Stand-in for the game engine (not the engine itself): an animator that only tracks its state.
// SetTrigger enters the state of that name; a clip lasts one second.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        string state = "";
        float enteredAt;
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetTrigger(string name)
        {
            state = name;
            enteredAt = Time.time;
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(state, Time.time - enteredAt);

        internal override void Copied() => floats = new Dictionary<string, float>(floats);
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        /// <summary>Seconds since the state was entered.</summary>
        public float normalizedTime { get; }

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            this.name = name;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => this.name == name;
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController { }
}
