// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and behaviours.
// Written from what the game's scripts call; Unity itself does not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name { get => m_Name; set => m_Name = value; }

        internal virtual bool IsAlive => !m_Destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.IsAlive;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Gives the bare name, whereas Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return go.CloneInScene();
            // Only a GameObject can be copied here, and a component throws this same message;
            // Unity instead copies the component's object and returns the copied component.
            throw new ArgumentException("The Object you want to instantiate is null.");
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects are destroyed here, and destroying a component does nothing; Unity
            // removes that component.
            if (obj && obj is GameObject go) Engine.MarkDestroyed(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_PendingDestroy;
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.AddToScene(this);
        }

        GameObject() { }

        public Transform transform => (Transform)m_Components[0];

        public static GameObject Find(string name)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            string[] parts = name.Split('/');
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (go.name != parts[0] || (parts.Length > 1 && go.transform.parent != null)) continue;
                Transform t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = t.m_Children.FirstOrDefault(c => c.gameObject.IsAlive && c.name == parts[i]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.m_GameObject = this;
            if (c is Transform t && m_Components.Count > 0)
            {
                Transform old = transform;
                t.CopyFrom(old);
                m_Components[0] = t;
            }
            else m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => m_Components.FirstOrDefault(type.IsInstanceOfType);

        internal void Kill()
        {
            m_Destroyed = true;
            foreach (Transform child in transform.m_Children) child.gameObject.Kill();
        }

        internal GameObject CloneInScene()
        {
            GameObject clone = CloneTree(null);
            clone.name = name + "(Clone)";
            return clone;
        }

        GameObject CloneTree(Transform parent)
        {
            GameObject clone = new GameObject { name = name, layer = layer };
            foreach (Component c in m_Components) clone.m_Components.Add(c.CloneFor(clone));
            clone.transform.m_Children = new List<Transform>();
            clone.transform.m_Parent = null;
            Engine.AddToScene(clone);
            if (parent != null) clone.transform.SetParent(parent);
            foreach (Transform child in transform.m_Children.ToList()) child.gameObject.CloneTree(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;

        public Transform transform => m_GameObject.transform;

        public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }

        internal override bool IsAlive => base.IsAlive && m_GameObject.IsAlive;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.m_GameObject = owner;
            c.m_Destroyed = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            Engine.Coroutines.Add(co);
            co.Step();
            return co;
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour c = (MonoBehaviour)base.CloneFor(owner);
            c.m_Awoken = c.m_Started = false;
            return c;
        }
    }

    public class Coroutine
    {
        readonly MonoBehaviour m_Owner;
        readonly IEnumerator m_Routine;
        float m_WakeTime;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Routine = routine; }

        internal bool Ready => Time.time >= m_WakeTime;

        internal void Step()
        {
            if (!m_Owner) { m_Done = true; return; }
            m_Done = true;
            Engine.Call(m_Owner, "coroutine", () =>
            {
                m_Done = !m_Routine.MoveNext();
                m_WakeTime = Time.time + (m_Routine.Current is WaitForSeconds w ? w.m_Seconds : 0);
            });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();

        /// <summary>
        /// Position and rotation are plain world values here: moving a parent leaves its children
        /// where they are, and localEulerAngles is the same field. In Unity, children follow their
        /// parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

        public Transform parent => m_Parent;

        public void SetParent(Transform parent)
        {
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
        }

        public void Translate(Vector3 translation)
        {
            float a = eulerAngles.z * Mathf.PI / 180f;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            position = new Vector3(position.x + translation.x * c - translation.y * s, position.y + translation.x * s + translation.y * c, position.z + translation.z);
        }

        internal void CopyFrom(Transform other)
        {
            position = other.position; localScale = other.localScale; eulerAngles = other.eulerAngles;
            m_Parent = other.m_Parent; m_Children = other.m_Children;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(other)] = this;
            foreach (Transform child in m_Children) child.m_Parent = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }
}
