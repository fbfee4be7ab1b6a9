/*
 * Finds rating interface objects by the InterfaceElement tag and checks them for a component type.
 * The state machine uses IsExists to wait until appear and disappear animations finish.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Rating.Services
{
    public static class RatingQueryService
    {
        public static IList<GameObject> GetAll()
        {
            var items = new List<GameObject>();

            // FindGameObjectsWithTag returns only active objects, so inactive elements are never
            // counted.
            items.AddRange(GameObject.FindGameObjectsWithTag("InterfaceElement"));

            return items.ToArray();
        }

        public static IEnumerable<T> GetAll<T>() where T : class
        {
            var allObjects = GetAll();

            var result = allObjects.Select(o => o.GetComponent<T>()).Where(o => o != null).ToArray();

            return result;
        }

        public static bool IsExists<T>() where T : class
        {
            var items = GetAll<T>();

            var result = items.Any(o => o != null);

            return result;
        }
    }
}
