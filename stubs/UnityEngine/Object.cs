// Stand-in for the Unity engine, not the engine: the object model and the player loop that the
// game's scripts run on, written from what they call. It renders nothing and reads no scene file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly List<Object> pendingDestroys = new List<Object>();

        /// <summary>
        /// Takes effect at the end of the frame; after that the object compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            pendingDestroys.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public static implicit operator bool(Object obj) => !IsNull(obj);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || IsNull(a) && IsNull(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj ? this == obj : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first component of type T, interfaces too; a real null when there is none.
        /// </summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public IEnumerator body;
            public int frame;
            public float due;
        }

        internal bool awoken, started;
        readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Runs the routine to its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { body = routine };
            routines.Add(started);
            Advance(started);
        }

        /// <summary>
        /// Called from inside a coroutine, it stops that one too: it runs on to its next yield only.
        /// </summary>
        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = Host.frame;
            routine.due = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        /// <summary>
        /// Resumes the routines waiting for this point of the frame: the end of the frame, or else
        /// a later frame once their seconds have passed.
        /// </summary>
        internal void RunCoroutines(bool endOfFrame)
        {
            foreach (Routine routine in routines.ToList())
            {
                bool waitsForEnd = routine.body.Current is WaitForEndOfFrame;
                if (routines.Contains(routine) && waitsForEnd == endOfFrame
                    && (endOfFrame || routine.frame < Host.frame && Time.time >= routine.due))
                {
                    Advance(routine);
                }
            }
        }

        /// <summary>
        /// Calls the message by name, private ones too, when the object is active.
        /// </summary>
        internal void Send(string message)
        {
            if (destroyed || !gameObject.activeInHierarchy) { return; }
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += translation;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// For the host: the local pose is kept, as a scene lays it out under its parent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        internal void DestroyChildren()
        {
            foreach (Transform child in children)
            {
                Host.Kill(child.gameObject);
            }
        }
    }

    /// <summary>
    /// The host's part: steps frames of the player loop, sets fields as the inspector would and
    /// clears the whole world between runs.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame;

        /// <summary>
        /// One frame: asynchronous scene loads finish, Awake for components added since the last
        /// step, Start before their first Update, then FixedUpdate, Update, coroutines, LateUpdate,
        /// OnGUI, end-of-frame coroutines and pending destroys.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            SceneManager.FinishLoads();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            SendToAll("FixedUpdate");
            SendToAll("Update");
            Behaviours().ForEach(b => b.RunCoroutines(false));
            SendToAll("LateUpdate");
            GUI.drawn.Clear();
            SendToAll("OnGUI");
            Behaviours().ForEach(b => b.RunCoroutines(true));
            Input.EndFrame();
            Object.pendingDestroys.ForEach(Kill);
            Object.pendingDestroys.Clear();
        }

        public static void SetField(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Reset()
        {
            objects.Clear();
            Object.pendingDestroys.Clear();
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Reset();
            GUI.drawn.Clear();
            Screen.width = 1920;
            Screen.height = 1080;
            Cursor.lockState = CursorLockMode.None;
            Application.quitRequested = false;
            SceneManager.Reset();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().ToList();
        }

        static void SendToAll(string message)
        {
            Behaviours().ForEach(b => b.Send(message));
        }

        internal static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
                gameObject.transform.DestroyChildren();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }
}
