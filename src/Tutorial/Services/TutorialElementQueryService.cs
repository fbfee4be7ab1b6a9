/*
 * Finds tutorial objects by tag: number elements carry LevelElement and grid placeholders carry
 * LevelPlaceholder. Each call searches the scene again, which finds only active objects. GetAll<T>
 * drops elements that lack T. GetAllMoving keeps elements that have a PositionComponent, the
 * marker TutorialElementMovementService uses to wait for moves to finish.
 */
using Assets.Scripts.Common.Components;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public class TutorialElementQueryService
    {
        public static IEnumerable<GameObject> GetAll()
        {
            var blockObjects = GameObject.FindGameObjectsWithTag("LevelElement");
            return blockObjects;
        }

        public static IEnumerable<GameObject> GetAllPlaceholders()
        {
            var placeHolderObjects = GameObject.FindGameObjectsWithTag("LevelPlaceholder");
            return placeHolderObjects;
        }

        public static IEnumerable<T> GetAll<T>() where T : class
        {
            var blockObjects = GameObject.FindGameObjectsWithTag("LevelElement");
            var components = blockObjects.Select(o => o.GetComponent<T>()).Where(o => o != null).ToArray();

            return components;
        }

        public static IEnumerable<GameObject> GetAllMoving()
        {
            var blockObjects = GameObject.FindGameObjectsWithTag("LevelElement");
            var movingBlockObjects = blockObjects.Where(o => o.GetComponent<PositionComponent>() != null).ToArray();

            return movingBlockObjects;
        }
    }
}
