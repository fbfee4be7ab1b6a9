/*
 * Finds level elements by Unity tag: "LevelElement" objects, "LevelPlaceholder" objects, a
 * component of type T from each element, or the elements that have a PositionComponent. Movement
 * code uses that last query to tell whether any element is still moving.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public static class LevelElementQueryService
    {
        public static IEnumerable<GameObject> GetAll() => GameObject.FindGameObjectsWithTag("LevelElement");

        public static IEnumerable<GameObject> GetAllPlaceholders() => GameObject.FindGameObjectsWithTag("LevelPlaceholder");

        /// <summary>
        /// Elements without T are dropped, and ToArray fixes the result so that enumerating it
        /// again does not query the scene again.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : class => 
            GameObject.FindGameObjectsWithTag("LevelElement").Select(o => o.GetComponent<T>()).Where(o => o != null).ToArray();

        public static IEnumerable<GameObject> GetAllMoving() => 
            GameObject.FindGameObjectsWithTag("LevelElement").Where(o => o.GetComponent<PositionComponent>() != null).ToArray();
    }
}
