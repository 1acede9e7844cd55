// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events): texts, images, buttons and their
// click events. Nothing is drawn. Unity itself does not run here.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Listeners.Add(call);

        public void RemoveAllListeners() => m_Listeners.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in m_Listeners.ToArray()) call();
        }

        internal UnityEvent Copy() => new UnityEvent { m_Listeners = new List<UnityAction>(m_Listeners) };
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        // There is no art, so there is no native size to take.
        public void SetNativeSize() { }
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public ColorBlock colors = new ColorBlock { normalColor = new Color(1, 1, 1, 1) };

        internal override Component CloneFor(GameObject owner)
        {
            Button b = (Button)base.CloneFor(owner);
            b.onClick = onClick.Copy();
            return b;
        }
    }
}
