// Stands in for the Unity engine, which can't be had here: the scene's objects and components that
// the scripts call, and no more.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // As in Unity, an object reference tests true when it is set.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class GameObject : Object
    {
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        // A new object is added to the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name)
        {
            return PlayerLoop.scene.Find(o => o.name == name);
        }

        public virtual T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public virtual T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public virtual void SetActiveRecursively(bool state)
        {
            active = state;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // The clips are missing art: each is blank, so playing one prints its object's name and ends.
    public class AudioSource : Component
    {
        public bool isPlaying;

        public virtual void Play()
        {
            System.Console.WriteLine("sound: " + gameObject.name);
        }
    }

    // A trigger box: the object's position, with its localScale as its size.
    public class Collider : Component
    {
    }

    // An orthographic camera looking along z, orthographicSize world units from the centre to the
    // top of the screen.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in PlayerLoop.scene)
                {
                    Camera camera = o.GetComponent<Camera>();
                    if (camera) return camera;
                }
                return null;
            }
        }

        public virtual Vector3 WorldToScreenPoint(Vector3 p)
        {
            float pixels = Screen.height / (2 * orthographicSize);
            return new Vector3(Screen.width / 2f + (p.x - transform.position.x) * pixels,
                Screen.height / 2f + (p.y - transform.position.y) * pixels, p.z - transform.position.z);
        }
    }

    public class Texture2D : Object
    {
        public int width;
    }

    public class GUIStyle
    {
    }
}
