// Stand-ins for Unity's Component, Behaviour, MonoBehaviour and Transform. Message methods
// (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy) are found by name, as Unity does.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool isAwake;

        internal bool isStarted;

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

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public void Rotate(Vector3 eulers)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
        }
    }

    /// <summary>
    /// A running coroutine: its enumerator and the owner whose frames step it.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;

        internal IEnumerator routine;

        internal int lastStepFrame;
    }
}
