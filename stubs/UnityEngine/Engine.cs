// The stand-in engine's frame loop: message methods found by name with reflection, Start before the
// first Update, coroutines, OnGUI, destroys at the end of the frame, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        private static readonly List<Object> DestroyQueue = new List<Object>();

        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();

        private static readonly List<Action> NextFrameActions = new List<Action>();

        internal static string PendingScene;

        internal static void Send(Component component, string message)
        {
            var type = component.GetType();
            if (!Messages.TryGetValue((type, message), out var method))
            {
                for (var current = type; current != null && method == null; current = current.BaseType)
                {
                    method = current.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Awaken(Component component)
        {
            if (!component.isAwake)
            {
                component.isAwake = true;
                Send(component, "Awake");
            }
            // OnEnable is sent even to a Behaviour whose enabled is false, while Unity sends it
            // only to enabled ones.
            if (!component.isDestroyed) Send(component, "OnEnable");
        }

        private static bool IsLive(Component component)
        {
            return !component.isDestroyed && component.gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled);
        }

        internal static void After(Action action)
        {
            NextFrameActions.Add(action);
        }

        internal static void ScheduleDestroy(Object target)
        {
            if (target != null && !DestroyQueue.Contains(target)) DestroyQueue.Add(target);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, lastStepFrame = Time.frameCount };
            if (routine.MoveNext()) Coroutines.Add(coroutine);
            return coroutine;
        }

        internal static void RunFrame()
        {
            Time.Advance();
            WWW.PollAll();
            var actions = NextFrameActions.ToList();
            NextFrameActions.Clear();
            foreach (var action in actions) action();

            var components = GameObject.All.ToList().SelectMany(o => o.components.ToList()).Where(o => !(o is Transform)).ToList();
            foreach (var component in components.Where(o => !o.isStarted && IsLive(o)))
            {
                component.isStarted = true;
                Send(component, "Start");
            }
            foreach (var component in components.Where(o => o.isStarted && IsLive(o)))
            {
                Send(component, "Update");
            }
            foreach (var coroutine in Coroutines.ToList())
            {
                StepCoroutine(coroutine);
            }
            GUI.BeginFrame();
            // OnGUI is sent once per frame here, whereas Unity calls it several times per frame,
            // once for each GUI event such as layout and repaint.
            foreach (var component in components.Where(o => o.isStarted && IsLive(o)))
            {
                Send(component, "OnGUI");
            }
            DestroyScheduled();
            if (PendingScene != null) LoadScene();
        }

        private static void StepCoroutine(Coroutine coroutine)
        {
            // A coroutine whose owner's object is inactive is kept and resumes when the object is
            // active again, whereas Unity stops a MonoBehaviour's coroutines when its GameObject
            // is deactivated.
            if (coroutine.owner.isDestroyed || !coroutine.owner.gameObject.activeInHierarchy)
            {
                if (coroutine.owner.isDestroyed) Coroutines.Remove(coroutine);
                return;
            }
            if (coroutine.lastStepFrame == Time.frameCount) return;
            // Only a CustomYieldInstruction that still keeps waiting holds a coroutine back; any
            // other yielded value resumes it next frame, so yielding an IEnumerator or a Coroutine
            // does not wait for it to finish as in Unity.
            if (coroutine.routine.Current is CustomYieldInstruction instruction && instruction.keepWaiting) return;
            coroutine.lastStepFrame = Time.frameCount;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more) Coroutines.Remove(coroutine);
        }

        private static void DestroyScheduled()
        {
            while (DestroyQueue.Count > 0)
            {
                var targets = DestroyQueue.ToList();
                DestroyQueue.Clear();
                foreach (var target in targets) DestroyNow(target);
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target.isDestroyed) return;
            if (target is GameObject gameObject)
            {
                foreach (var component in gameObject.components.ToList()) DestroyNow(component);
                gameObject.isDestroyed = true;
                GameObject.All.Remove(gameObject);
            }
            else if (target is Component component)
            {
                if (component.isAwake && component.gameObject.activeInHierarchy) Send(component, "OnDisable");
                if (component.isAwake) Send(component, "OnDestroy");
                component.isDestroyed = true;
                component.gameObject.components.Remove(component);
                Coroutines.RemoveAll(o => o.owner == component);
            }
            else
            {
                target.isDestroyed = true;
            }
        }

        internal static void RunPendingScene()
        {
            if (PendingScene != null) LoadScene();
        }

        private static void LoadScene()
        {
            var name = PendingScene;
            PendingScene = null;
            foreach (var gameObject in GameObject.All.Where(o => !o.isPersistent).ToList()) DestroyNow(gameObject);
            SceneManager.RaiseLoaded(name);
        }

        internal static void Reset()
        {
            foreach (var gameObject in GameObject.All.ToList()) DestroyNow(gameObject);
            DestroyQueue.Clear();
            Coroutines.Clear();
            NextFrameActions.Clear();
            PendingScene = null;
        }
    }
}
