/*
 * Creates tutorial board objects from Resources prefabs: a 4 by 4 grid of placeholders, or a
 * single number element at a given cell. Each instance is spawned off-screen and tagged so
 * TutorialElementQueryService can find it. It is named after its instance ID so
 * TutorialElementMovementService can look it up with GameObject.Find, then moved to the cell
 * position from TutorialElementPositionService.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Level.Components;
using System;
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Services
{
    public class TutorialElementInitializer
    {
        private const int MaxX = 4;
        private const int MaxY = 4;
        private const float Scale = 0.85f;

        public static void InitializePlaceholders()
        {
            for (int x = 0; x < MaxX; x++)
            {
                for (int y = 0; y < MaxY; y++)
                {
                    var template = Resources.Load("prefabs/element_placeholder", typeof(GameObject)) as GameObject;
                    var instance = UnityEngine.Object.Instantiate(template, new Vector3(-100f, -100f), Quaternion.identity);
                    if (instance == null)
                    {
                        continue;
                    }

                    instance.transform.localScale = new Vector3(Scale, Scale);
                    instance.tag = "LevelPlaceholder";
                    instance.name = instance.GetInstanceID().ToString(CultureInfo.InvariantCulture);

                    var positionService = new TutorialElementPositionService();
                    var position = new PositionModel { X = x, Y = y };
                    var shift = positionService.GetBlockPosition(position, instance);

                    // Placeholders are set to z = 1, while elements keep the z returned by
                    // GetBlockPosition.
                    shift.z = 1f;
                    instance.transform.position = shift;
                }
            }
        }

        public static GameObject InitializeAt(int x, int y, ObjectNumber number)
        {
            // The enum's integer value is formatted with two digits, so a value of 3 loads
            // prefabs/element_03.
            string path = $"prefabs/element_{(int)number:00}";
            var template = Resources.Load(path, typeof(GameObject)) as GameObject;
            var instance = UnityEngine.Object.Instantiate(template, new Vector3(-100f, -100f), Quaternion.identity);
            if (instance == null)
            {
                // Returns null when no instance results, so callers must check for it.
                return null;
            }

            instance.transform.localScale = new Vector3(Scale, Scale);
            instance.tag = "LevelElement";
            instance.name = instance.GetInstanceID().ToString(CultureInfo.InvariantCulture);

            var positionService = new TutorialElementPositionService();
            var position = new PositionModel { X = x, Y = y };
            instance.transform.position = positionService.GetBlockPosition(position, instance);

            return instance;
        }
    }
}
