/*
 * Looks up the promotion screen's interface elements by the "InterfaceElement" tag, returning
 * either the GameObjects or their components of a chosen type.
 */
namespace Assets.Scripts.Promotion.Services
{
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;

    public static class PromotionButtonQueryService
    {
        public static IEnumerable<GameObject> GetAll()
        {
            var result = GameObject.FindGameObjectsWithTag("InterfaceElement");

            return result;
        }

        /// <summary>
        /// ToArray runs the search once and hands back a snapshot; elements without a T are left
        /// out.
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
