/*
 * Describes one prefab instance for AbstractInitializerService: its Resources path, position and
 * effect delay. An optional Name is used instead of the path to name and find the object.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Models
{
    public class InitializationConfiguration
    {
        #region Constructors

        public InitializationConfiguration()
        {
        }

        #endregion

        #region Properties

        public Vector3 Position { get; set; }

        public float Delay { get; set; }

        public string Prefab { get; set; }

        public string Tag { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
