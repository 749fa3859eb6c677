// Stand-in for the Unity engine: objects, components and behaviours, with no drawing and no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>Copies the object with a shallow copy of each component, placed at position.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.active = original.active;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // MemberwiseClone gives a shallow copy, so fields that point at lists or at the
                // original's own components still point at the originals. Unity's Instantiate
                // clones the whole hierarchy and redirects such internal references to the copy.
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = (Transform)copy.components[0];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Done at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Host.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Only a GameObject is accepted here, and passing a component throws InvalidCastException.
        /// Unity takes a component too and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public Transform transform { get; internal set; }

        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>
        /// Components given here, and those added by AddComponent, get Awake only in the next
        /// Host.Frame. Unity runs Awake at once when a behaviour is added to an active object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Attach(new RectTransform());
            foreach (Type type in components)
            {
                Attach((Component)Activator.CreateInstance(type));
            }
            Host.objects.Add(this);
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>Deactivating stops the coroutines of the object's behaviours.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (!value) Host.coroutines.RemoveAll(c => c.owner.gameObject == this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        /// <summary>The first active, not destroyed object with that tag, in creation order.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// A tag nobody uses simply gives an empty array here, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(o => o.active && !o.destroyed && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        internal Component Clone()
        {
            Component clone = (Component)MemberwiseClone();
            clone.awoken = false;
            clone.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            Host.Step(coroutine);
            return coroutine;
        }

        /// <summary>Stops only the routine made from that very IEnumerator instance.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.RemoveAll(c => c.owner == this && c.routine == routine);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>No parents, so local is world.</summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.euler; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }

    /// <summary>Every object's transform is one, so GetComponent&lt;RectTransform&gt;() of any object gives it.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
