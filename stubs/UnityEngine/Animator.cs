// Stand-in for the Unity engine (UnityEngine): the Animator, with a table of clips (length, animation events)
// in place of the editor's animation clips. Unity itself does not run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip
    {
        public float length = 1;
        /// <summary>Animation events: the time as a fraction of the clip, and the method called then.</summary>
        public List<(float time, string method)> events = new List<(float, string)>();
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public float normalizedTime;

        public bool IsName(string name) => m_Name == name;
    }

    public class Animator : Behaviour
    {
        /// <summary>The clips by state name; a state with no clip lasts 1 s and has no events.</summary>
        public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        AnimatorStateInfo m_State;
        string m_Pending;

        public void Play(string stateName) => m_Pending = stateName == m_State.m_Name ? null : stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => m_State;

        internal void Advance()
        {
            if (m_Pending != null)
            {
                m_State = new AnimatorStateInfo { m_Name = m_Pending, normalizedTime = 0 };
                m_Pending = null;
                return;
            }
            if (m_State.m_Name == null) return;
            clips.TryGetValue(m_State.m_Name, out AnimationClip clip);
            float before = m_State.normalizedTime;
            m_State.normalizedTime += Time.deltaTime / (clip?.length ?? 1);
            if (clip == null) return;
            foreach ((float time, string method) in clip.events.Where(e => before < e.time && e.time <= m_State.normalizedTime))
            {
                foreach (MonoBehaviour b in gameObject.m_Components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, method);
            }
        }
    }
}
