// Stand-in for Unity's GameObject: a named, tagged holder of components, found by name or tag
// among the active objects in creation order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        internal bool isPersistent;

        internal bool isPrefab;

        private bool active = true;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isPrefab)
        {
            this.name = name;
            this.isPrefab = isPrefab;
            transform = new Transform();
            Attach(transform);
            if (!isPrefab) All.Add(this);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        public bool activeInHierarchy
        {
            get { return active && !isPrefab && !isDestroyed; }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            foreach (var component in components.ToList())
            {
                // Every component gets OnEnable or OnDisable here, including disabled Behaviours
                // and the Transform, whereas Unity sends them only to enabled behaviours.
                if (value) Engine.Awaken(component);
                else Engine.Send(component, "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            Attach(component);
            if (activeInHierarchy) Engine.Awaken(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type componentType)
        {
            return components.FirstOrDefault(componentType.IsInstanceOfType);
        }

        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return All.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(name + "(Clone)") { tag = tag };
            clone.active = false;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = transform.localScale;
            foreach (var component in components.Where(o => !(o is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                // Only public fields are copied, and as they stand: a field referring to the
                // original object or its components still refers to them, whereas Unity also
                // copies fields marked SerializeField and points such references at the clone.
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
                (component as Renderer)?.CopyTo((Renderer)copy);
                clone.Attach(copy);
            }
            clone.SetActive(true);
            return clone;
        }
    }
}
