// Stand-in for the Unity engine: objects, components and behaviours, only the members that the
// game's scripts call. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) {
                go.destroyed = true;
                foreach (Component c in go.components) {
                    c.destroyed = true;
                }
            }
            else if (obj != null) {
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.keptOnLoad = true;
        }

        /// <summary>
        /// Clones the object that the component sits on, with all its components, at that place,
        /// and returns the clone's component of the original's type.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.activeSelf = source.activeSelf;
            foreach (Component c in source.components) {
                if (c is Transform) {
                    continue;
                }
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) {
                return copy as T;
            }
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public bool activeSelf = true;
        public Transform transform;

        /// <summary>
        /// A new object belongs to the scene that is loaded now.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Active when it and all its parents are active.
        /// </summary>
        public bool activeInHierarchy {
            get {
                return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) {
                if (c is T t) {
                    return t;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// The first active object of the loaded scenes with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects) {
                if (go.name == name && go.activeInHierarchy) {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform {
            get {
                return gameObject.transform;
            }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void SetParent(Transform newParent)
        {
            parent = newParent;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield now, then once a frame while its wait is over.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// A routine waits on what it yielded: real-time seconds, a scene load, or one frame.
        /// </summary>
        internal bool Ready()
        {
            object wait = routine.Current;
            if (wait is WaitForSecondsRealtime w) {
                return Engine.frame >= w.until;
            }
            if (wait is AsyncOperation op) {
                return op.isDone;
            }
            return true;
        }

        internal void Step()
        {
            bool more = false;
            finished = !Engine.Guard(() => more = routine.MoveNext()) || !more;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly int until;

        /// <summary>
        /// Counted in whole frames of the loop's clock.
        /// </summary>
        public WaitForSecondsRealtime(float time)
        {
            until = Engine.frame + (int)System.Math.Round(time / Engine.frameTime);
        }
    }
}
