// Stand-in for Unity's UnityEngine.Object: identity, name, destruction at the end of the frame,
// the implicit bool and == that treat a destroyed object as null, cloning with Instantiate.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;

        private readonly int instanceId = ++nextInstanceId;

        internal bool isDestroyed;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public static implicit operator bool(Object target)
        {
            return !ReferenceEquals(target, null) && !target.isDestroyed;
        }

        public static bool operator ==(Object left, Object right)
        {
            bool leftAlive = left, rightAlive = right;
            if (!leftAlive || !rightAlive) return leftAlive == rightAlive;
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(Object left, Object right)
        {
            return !(left == right);
        }

        public override bool Equals(object other)
        {
            return other is Object target ? this == target : other == null && !this;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name;
        }

        public static void Destroy(Object target)
        {
            Engine.ScheduleDestroy(target);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject != null) gameObject.isPersistent = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject;
            // Anything but a GameObject throws here, including a live Component, which Unity
            // clones together with its GameObject and returns as the copied component.
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return source.Clone(position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }
    }
}
