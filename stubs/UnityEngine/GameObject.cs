// Stand-in for the Unity engine (UnityEngine): GameObject, its components, activation and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal Transform tr;
        internal List<Component> comps = new List<Component>();
        internal bool activeField = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.Register(this);
            Engine.RegisterComponent(tr);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return activeField; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentTr)
                    if (!t.go.activeField) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            if (!destroyed) Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return tr;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            comps.Add(c);
            Engine.RegisterComponent(c);
            c.Added();
            if (c is MonoBehaviour) Engine.Refresh(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in comps)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        /// <summary>
        /// Inactive children are searched too; Unity's parameterless GetComponentInChildren only
        /// returns components on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in tr.children)
            {
                found = child.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, false, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, true, options); }

        void SendMessage(string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = activeInHierarchy && Messages.Send(this, methodName, value, hasValue);
            // Goes through Debug.Log, where Unity reports a missing receiver as an error.
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options) { Broadcast(methodName, null, false, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Broadcast(methodName, parameter, true, options); }

        void Broadcast(string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = activeInHierarchy && BroadcastTree(this, methodName, value, hasValue);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        static bool BroadcastTree(GameObject g, string methodName, object value, bool hasValue)
        {
            if (g.destroyed || !g.activeField) return false;
            bool received = Messages.Send(g, methodName, value, hasValue);
            foreach (Transform child in g.tr.children.ToArray())
                if (BroadcastTree(child.go, methodName, value, hasValue)) received = true;
            return received;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && g.activeInHierarchy && g.MatchesPath(name)) return g;
            return null;
        }

        bool MatchesPath(string path)
        {
            if (path.IndexOf('/') < 0) return name == path;
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            Transform t = tr;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.go.name != parts[i]) return false;
                t = t.parentTr;
            }
            return !rooted || t == null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, or an empty array from
        /// FindGameObjectsWithTag; Unity throws a UnityException.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && g.tag == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }
}
