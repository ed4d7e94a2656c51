// Stand-in for the Unity engine (UnityEngine.dll): game objects, components, messages and coroutines,
// with only the members that the game's scripts and the start use. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>An active copy of the object with its children and components; fields that point
        /// inside the copied hierarchy point at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            var copy = Engine.Copy(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                Engine.CopyFields((Component)pair.Key, (Component)pair.Value, copies);
            }
            copy.transform.position = position;
            // The copy is always made active here, unlike Unity, whose copy keeps the original's
            // active state.
            copy.SetActive(true);
            Engine.Sync(copy);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // Destruction takes effect at once here; Unity destroys the object only after the
            // current update loop.
            obj.Kill();
            Engine.Sync(obj);
            obj.transform.parent = null;
            Engine.objects.RemoveAll(o => o.destroyed);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        /// <summary>As in Unity, passing typeof(RectTransform) gives the object a RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Sync(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object first, then its children depth first, inactive ones included.</summary>
        public T GetComponentInChildren<T>()
        {
            // This takes inactive objects in, unlike Unity, whose form without an argument skips
            // them.
            var found = GetComponent<T>();
            foreach (var child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>The search above takes inactive objects in already.</summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentInChildren<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            Engine.Sync(this);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToList()) Engine.Send(component, methodName, value);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (var child in transform.children) child.gameObject.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, on, started;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // This returns null without a word; Unity logs an error when the object is inactive.
            if (!gameObject.activeInHierarchy) return null;
            var coroutine = new Coroutine { routine = routine };
            routines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var coroutine = StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
            if (coroutine != null) coroutine.name = methodName;
            return coroutine;
        }

        /// <summary>Stops the coroutine that runs this very enumerator.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in routines.Where(c => c.routine == routine)) coroutine.done = true;
        }

        /// <summary>Stops every coroutine that was started under this name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (var coroutine in routines.Where(c => c.name == methodName)) coroutine.done = true;
        }

        internal void StopAll()
        {
            foreach (var coroutine in routines) coroutine.done = true;
            routines.Clear();
        }

        internal void RunCoroutines()
        {
            foreach (var coroutine in routines.ToList())
            {
                if (!coroutine.done && Time.time >= coroutine.wakeAt - 0.0001f) coroutine.Resume();
            }
            routines.RemoveAll(c => c.done);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal float wakeAt;

        internal void Resume()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            wakeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 up
        {
            get
            {
                float angle = localEulerAngles.z * (float)Math.PI / 180;
                return new Vector3(-(float)Math.Sin(angle), (float)Math.Cos(angle), 0);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles += eulers;
        }

        /// <summary>Turns about an axis through point; only the z part of the axis moves the position.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double turn = angle * axis.z * Math.PI / 180;
            float x = position.x - point.x, y = position.y - point.y;
            position = new Vector3(point.x + x * (float)Math.Cos(turn) - y * (float)Math.Sin(turn),
                point.y + x * (float)Math.Sin(turn) + y * (float)Math.Cos(turn), position.z);
            localEulerAngles += axis * angle;
        }
    }

    public class RectTransform : Transform
    {
    }
}
