// Stand-in for the Unity engine (UnityEngine): Instantiate's deep copy of a GameObject hierarchy and its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).go;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CopyTree(src, map, sources);
            root.name = src.name + "(Clone)";
            foreach (Component s in sources)
            {
                Component d = (Component)map[s];
                if (s is Transform) continue;
                // Copies every instance field, private and unserialized ones too; Unity's
                // Instantiate copies only serialized fields and leaves the rest as the new
                // instance's constructor set them.
                CopyFields(s, d, map);
                if (s is Behaviour sb) ((Behaviour)d).enabledField = sb.enabledField;
                d.Cloned(s);
            }
            root.tr.position = position;
            root.tr.rotation = rotation;
            foreach (Component s in sources)
            {
                Component d = (Component)map[s];
                Engine.RegisterComponent(d);
                d.Added();
            }
            Engine.RefreshTree(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject g = new GameObject(src.name);
            Engine.components.Remove(g.tr);
            g.tag = src.tag;
            g.layer = src.layer;
            g.activeField = src.activeField;
            g.tr.CopyLocal(src.tr);
            map[src] = g;
            foreach (Component c in src.comps)
            {
                if (c.destroyed) continue;
                Component d = c is Transform ? g.tr : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) { d.go = g; g.comps.Add(d); }
                map[c] = d;
                sources.Add(c);
            }
            foreach (Transform child in src.tr.children)
            {
                if (child.go.destroyed) continue;
                GameObject cg = CopyTree(child.go, map, sources);
                cg.tr.parentTr = g.tr;
                g.tr.children.Add(cg.tr);
            }
            return g;
        }

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(d, Remap(f.GetValue(s), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object)
                return map.TryGetValue(v, out object m) ? m : v;
            if (v is Array arr)
            {
                Array copy = (Array)arr.Clone();
                if (arr.Rank == 1 && !arr.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                return copy;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) list.Add(Remap(e, map));
                return list;
            }
            return v;
        }
    }
}
