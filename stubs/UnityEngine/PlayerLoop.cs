// Stand-in for the part of Unity that runs play: the host's surface to load its levels, feed the mouse and run frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public static class PlayerLoop {
        const float frame_time = 0.02f;

        //the objects of the running level
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int level { get; private set; }

        internal static int pending_level = -1;
        internal static bool released;

        static System.Action[] levels;
        static int frames;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resume_time;
        }

        //starts play anew at the first of the host's levels
        public static void Begin(System.Action[] level_builders) {
            levels = level_builders;
            frames = 0;
            Time.time = 0;
            Application.isPlaying = true;
            Cursor.visible = true;
            pending_level = 0;
        }

        //the mouse button is released at the current mouse position: seen by the next frame only
        public static void ReleaseButton() {
            released = true;
        }

        public static void Run(float seconds) {
            for (int i = 0; i < System.Math.Round(seconds / frame_time); i++)
                Frame();
        }

        public static void Frame() {
            if (!Application.isPlaying)
                return;
            if (pending_level >= 0) {
                foreach (GameObject go in objects.ToArray())
                    Object.Destroy(go);
                started.Clear();
                routines.Clear();
                level = pending_level;
                pending_level = -1;
                levels[level]();
            }
            frames++;
            // Time moves a fixed 0.02 s per frame, unlike Unity, where the frame length varies.
            Time.time = frames * frame_time;

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour)
                        behaviours.Add((MonoBehaviour)c);
            foreach (MonoBehaviour b in behaviours)
                if (b != null && b.enabled && started.Add(b))
                    Call(b, "Start");
            foreach (MonoBehaviour b in behaviours)
                if (b != null && b.enabled && started.Contains(b))
                    Call(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (Time.time >= r.resume_time) {
                    routines.Remove(r);
                    if (r.owner != null)
                        Step(r);
                }
            released = false;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
            Step(new Routine { owner = owner, steps = steps });
        }

        //runs a coroutine to its next yield and keeps it until its wait is over
        static void Step(Routine r) {
            if (!r.steps.MoveNext())
                return;
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.resume_time = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        static void Call(MonoBehaviour b, string method) {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, null);
        }
    }
}
