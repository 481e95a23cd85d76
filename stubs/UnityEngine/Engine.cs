// Stands in for the Unity engine, which can't be had here: the screen, time, input and frame loop
// that the scripts read and the host drives, and no more.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class GUI
    {
        // Each text drawn since the frame's OnGUI began, for the host to read.
        public static List<string> labels = new List<string>();

        /// <summary>
        /// Only records the text; Unity draws it and keeps no such list.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
        public static bool showCursor = true;
    }

    public static class Time
    {
        public static float realtimeSinceStartup;
    }

    // The host sets what is held for each frame.
    public static class Input
    {
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool fire1;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        internal static bool fire1Before;

        public static bool anyKey { get { return keys.Count > 0 || fire1; } }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            // Only Fire1 is known here and any other name gives false, while Unity throws for a
            // button its input manager doesn't define.
            return buttonName == "Fire1" && fire1 && !fire1Before;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static bool quitRequested;

        /// <summary>
        /// Prints the address instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            System.Console.WriteLine("Quit");
            quitRequested = true;
        }
    }

    // Unity's part: runs the scripts' methods by name, in its order, over the loaded scene.
    public static class PlayerLoop
    {
        internal static List<GameObject> scene = new List<GameObject>();
        private static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
        private static int frame;

        public static void Load()
        {
            scene.Clear();
            overlapping.Clear();
            frame = 0;
            Time.realtimeSinceStartup = 0;
            Input.fire1Before = false;
            Application.quitRequested = false;
        }

        public static void RunFrame()
        {
            if (frame == 0) Send("Start");
            // Time advances a fixed 0.02 seconds per frame rather than with the wall clock.
            Time.realtimeSinceStartup = ++frame * 0.02f;
            Send("FixedUpdate");
            CheckTriggers();
            Send("Update");
            GUI.labels.Clear();
            Send("OnGUI");
            Input.fire1Before = Input.fire1;
        }

        private static void Send(string method)
        {
            foreach (GameObject o in scene.ToArray())
                SendTo(o, method);
        }

        private static void SendTo(GameObject o, string method, params object[] args)
        {
            foreach (Component c in o.components.ToArray())
            {
                // GetMethod finds public methods only, whereas Unity also calls private ones such
                // as a private Update.
                MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(method) : null;
                if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        // Calls OnTriggerEnter on both sides when two boxes begin to overlap.
        private static void CheckTriggers()
        {
            List<Collider> boxes = new List<Collider>();
            foreach (GameObject o in scene)
            {
                Collider box = o.GetComponent<Collider>();
                if (box) boxes.Add(box);
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Transform a = boxes[i].transform, b = boxes[j].transform;
                    if (!Overlap(a.position.x, b.position.x, a.localScale.x, b.localScale.x) ||
                        !Overlap(a.position.y, b.position.y, a.localScale.y, b.localScale.y) ||
                        !Overlap(a.position.z, b.position.z, a.localScale.z, b.localScale.z)) continue;
                    now.Add((boxes[i], boxes[j]));
                    if (overlapping.Contains((boxes[i], boxes[j]))) continue;
                    SendTo(a.gameObject, "OnTriggerEnter", boxes[j]);
                    SendTo(b.gameObject, "OnTriggerEnter", boxes[i]);
                }
            overlapping = now;
        }

        private static bool Overlap(float a, float b, float sizeA, float sizeB)
        {
            return System.Math.Abs(a - b) < (System.Math.Abs(sizeA) + System.Math.Abs(sizeB)) / 2;
        }
    }
}
