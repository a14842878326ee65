// Stand-in for what a scene file would hold: each null reference field of a scene's script gets a blank object named after the field, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Placeholders
    {
        internal static void Fill(List<Component> made)
        {
            var queue = new Queue<Component>(made.Where(c => c.GetType().Assembly != typeof(Object).Assembly));
            while (queue.Count > 0)
            {
                Component c = queue.Dequeue();
                for (Type x = c.GetType(); x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                    foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (EngineLoop.Serialized(f) && f.GetValue(c) == null)
                            f.SetValue(c, Blank(f.FieldType, f.Name, c, made, queue));
            }
        }

        static object Blank(Type t, string name, Component owner, List<Component> made, Queue<Component> queue)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return null;
            // Unlike Unity, which leaves an unassigned GameObject or Component reference field
            // null, this stub gives each such field a new blank object. A field typed as a project
            // script reuses another instance already in the scene.
            if (t == typeof(GameObject)) return new GameObject(name);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.Assembly != typeof(Object).Assembly)
                {
                    // a script of the project: the scene's own instance if it has one, else a new one on its own object
                    Component same = made.FirstOrDefault(m => t.IsInstanceOfType(m) && m != owner);
                    if (same != null) return same;
                    Component k = new GameObject(name).AddComponent(t);
                    if (!made.Contains(k)) made.Add(k);
                    queue.Enqueue(k);
                    return k;
                }
                if (typeof(Transform).IsAssignableFrom(t)) return new GameObject(name).transform;
                return new GameObject(name).AddComponent(t);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            if ((t.IsSerializable || EngineLoop.IsEvent(t)) && !typeof(IEnumerable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(t);
            return null;
        }
    }
}
