/*
 * Finds the menu's interface elements by the "InterfaceElement" tag, returning either the
 * GameObjects or the components of a chosen type that they carry.
 */
namespace Assets.Scripts.Menu.Services
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;

    public class MenuButtonQueryService
    {
        public static IEnumerable<GameObject> GetAll()
        {
            var result = GameObject.FindGameObjectsWithTag("InterfaceElement");

            return result;
        }

        /// <summary>
        /// Returns an array, so the scene search runs once per call and callers such as Any() see a
        /// fixed snapshot; tagged objects without a T are skipped.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : class
        {
            var all = from item in GameObject.FindGameObjectsWithTag("InterfaceElement")
                let component = item.GetComponent<T>()
                where component != null
                select component;

            var result = all.ToArray();

            return result;
        }
    }
}
