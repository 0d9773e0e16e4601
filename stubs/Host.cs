// Stand-in for Unity's player loop: the host's entry points (load a scene, run a frame, press keys and buttons,
// enter a trigger, quit) and the messages Unity sends to MonoBehaviours by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static HashSet<object> down = new HashSet<object>();
        static HashSet<object> next = new HashSet<object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double time;

        /// <summary>
        /// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
        /// active ones.
        /// </summary>
        public static GameObject Find(string name) => objects.Find(g => g.name == name);

        //build makes the scene's objects and sets their fields; then they wake, in the order they were made
        public static void Load(Action build)
        {
            foreach (GameObject g in objects.ToArray()) if (!Kept(g)) Destroy(g);
            int first = objects.Count;
            loading = true;
            build();
            loading = false;
            foreach (GameObject g in objects.GetRange(first, objects.Count - first))
                foreach (Behaviour b in g.Behaviours()) if (g.activeSelf && !g.gone && !b.awake) Awaken(b);
        }

        static bool Kept(GameObject g) => g.keep || g.transform.parent != null && Kept(g.transform.parent.gameObject);

        public static void Frame()
        {
            down = next;
            next = new HashSet<object>();
            foreach (Behaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
            foreach (Behaviour b in Live()) if (b.started) Send(b, "Update");
            time += Time.deltaTime;
            foreach (var r in routines.ToArray())
            {
                if (r.owner.gone) routines.Remove(r);
                else if (time + 1e-6 >= r.at) { routines.Remove(r); Resume(r.owner, r.routine); }
            }
            down.Clear();
        }

        static IEnumerable<Behaviour> Live() =>
            objects.ToArray().Where(g => g.activeSelf).SelectMany(g => g.Behaviours()).Where(b => b.awake && b.enabled && !b.gone);

        public static void PressKey(KeyCode key) => next.Add(key);
        public static void PressButton(string buttonName) => next.Add(buttonName);

        public static void Touch(GameObject trigger, GameObject other)
        {
            Collider collider = other.GetComponent<Collider>();
            if (trigger.activeSelf && other.activeSelf && collider != null && collider.enabled)
                foreach (Behaviour b in trigger.Behaviours()) Send(b, "OnTriggerEnter", collider);
        }

        public static void Quit()
        {
            foreach (GameObject g in objects.ToArray()) foreach (Behaviour b in g.Behaviours()) Send(b, "OnApplicationQuit");
        }

        public static void Unload()
        {
            foreach (GameObject g in objects.ToArray()) Destroy(g);
            routines.Clear();
            time = 0;
        }

        /// <summary>
        /// Removal is immediate here and sends no OnDestroy, and children stay; Unity destroys at
        /// the end of the frame, calls OnDestroy and destroys the children too.
        /// </summary>
        internal static void Destroy(GameObject g)
        {
            if (g.activeSelf) foreach (Behaviour b in g.Behaviours()) if (b.awake && b.enabled) Send(b, "OnDisable");
            g.gone = true;
            objects.Remove(g);
        }

        internal static void Awaken(Behaviour b)
        {
            b.awake = true;
            Send(b, "Awake");
            if (b.enabled && !b.gone) Send(b, "OnEnable");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        //Unity logs what a message throws and goes on
        internal static void Send(Component c, string message, params object[] args)
        {
            try
            {
                c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        //The serializer's defaults: "" for a string, a new instance for a list or a [Serializable] class
        internal static void SetDefaults(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }
    }
}
