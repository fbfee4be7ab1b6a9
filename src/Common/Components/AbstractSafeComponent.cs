/*
 * Wraps Unity's Awake, Start and Update so that subclasses implement SafeAwake, SafeStart and
 * SafeUpdate instead. The first exception from any of them is logged with its message and clears a
 * flag that stops every later callback. A failing component then goes inert instead of throwing
 * each frame.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public abstract class AbstractSafeComponent : MonoBehaviour
    {
        private bool doContinue = true;
        public abstract void SafeAwake();
        public abstract void SafeStart();
        public abstract void SafeUpdate();

        public void Awake()
        {
            if (!doContinue) return;

            try
            {
                SafeAwake();
            }
            catch (System.Exception e)
            {
                LoggerService.Log("Error during Awake");
                LoggerService.Log(e.Message);
                // doContinue is never set back to true, so a failure in Awake also skips Start and
                // all Updates.
                doContinue = false;
            }
        }

        public void Start()
        {
            if (!doContinue) return;

            try
            {
                SafeStart();
            }
            catch (System.Exception e)
            {
                LoggerService.Log("Error during Start");
                LoggerService.Log(e.Message);
                doContinue = false;
            }
        }

        public void Update()
        {
            if (!doContinue) return;

            try
            {
                SafeUpdate();
            }
            catch (System.Exception e)
            {
                LoggerService.Log("Error during Update");
                LoggerService.Log(e.Message);
                doContinue = false;
            }
        }
    }
}
