/*
 * Instantiates board objects from prefabs in Resources. It creates a placeholder for every cell of
 * the MaxX by MaxY grid, and numbered elements at the cells it is asked for. Each clone is created
 * off-screen at (-100, -100), then scaled by 0.85, tagged and named after its instance id. Finally
 * it is moved to the position LevelElementPositionService computes for its map cell.
 */
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementInitializer
    {
        private const int MaxX = LevelConstants.MaxX;
        private const int MaxY = LevelConstants.MaxY;
        private const float Scale = 0.85f;

        public static void InitializePlaceholders()
        {
            for (var x = 0; x < MaxX; x++)
            {
                for (var y = 0; y < MaxY; y++)
                {
                    var original = Resources.Load("prefabs/element_placeholder", typeof(GameObject)) as GameObject;
                    var clone = MonoBehaviour.Instantiate(original, new Vector3(-100, -100), Quaternion.identity) as GameObject;
                    // A failed clone skips only that cell; the remaining cells still get
                    // placeholders.
                    if (clone == null)
                    {
                        continue;
                    }
                    clone.transform.localScale = new Vector3(Scale, Scale);
                    clone.tag = "LevelPlaceholder";
                    // The instance-id name matches the Id that
                    // LevelElementMatrixService.ConvertToBlock produces. This is what lets
                    // LevelElementLinkService find the object with GameObject.Find.
                    clone.name = clone.GetInstanceID().ToString(CultureInfo.InvariantCulture);
                    // position
                    var service = new LevelElementPositionService();
                    var model = new PositionModel { X = x, Y = y };
                    var position = service.GetBlockPosition(model, clone);
                    // Placeholders get z = 1. Elements keep the z returned by GetBlockPosition.
                    position.z = 1f;
                    clone.transform.position = position;
                }
            }
        }

        public static GameObject InitializeAt(int x, int y, ObjectNumber number)
        {
            // The prefab name is the enum's int value written as two digits. For example, a value
            // of 4 loads prefabs/element_04.
            var name = string.Format("prefabs/element_{0:00}", (int)number);
            var original = Resources.Load(name, typeof(GameObject)) as GameObject;
            var clone = MonoBehaviour.Instantiate(original, new Vector3(-100, -100), Quaternion.identity) as GameObject;
            // Returns null when instantiation yields nothing, so callers have to check the result.
            if (clone == null)
            {
                return null;
            }
            clone.transform.localScale = new Vector3(Scale, Scale);
            clone.tag = "LevelElement";
            clone.name = clone.GetInstanceID().ToString(CultureInfo.InvariantCulture);
            // position
            var service = new LevelElementPositionService();
            var model = new PositionModel { X = x, Y = y };
            clone.transform.position = service.GetBlockPosition(model, clone);
            return clone;
        }
    }
}
