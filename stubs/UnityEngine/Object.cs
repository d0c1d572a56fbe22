// Stand-in for the Unity engine (UnityEngine): Object, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return objName; }
        internal virtual void SetName(string value) { objName = value; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component) return (T)Cloner.Clone(original, position, rotation);
            Object copy = (Object)original.MemberwiseClone();
            copy.destroyed = false;
            copy.objName = original.name + "(Clone)";
            return (T)copy;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, enableCalled;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        internal override string GetName() { return go == null ? base.GetName() : go.name; }
        internal override void SetName(string value) { if (go == null) base.SetName(value); else go.name = value; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

        // Engine hooks: after AddComponent or a clone's placement, and after a clone's fields were copied.
        internal virtual void Added() { }
        internal virtual void Cloned(Component source) { }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour && !destroyed && go != null) Engine.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }

        public void StopAllCoroutines() { Coroutines.StopAll(this); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Unlike Unity, these always report a finished load: isDone is true and progress is 1 even
        /// when allowSceneActivation is false, where Unity stops at a progress of 0.9 and keeps
        /// isDone false until activation is allowed.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public bool allowSceneActivation { get; set; } = true;
    }

    public class TrackedReference { }
}
