/*
 * Holds resource paths for element prefabs. ElementTemplate formats its number with two digits, so
 * 1 gives prefabs/element_01, which is the same as Element01.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class PrefabsElements
    {
        #region Constant

        public const string ElementTemplate = "prefabs/element_{0:00}";

        public const string ElementPlaceholder = "prefabs/element_placeholder";

        public const string ElementOutline = "prefabs/element_outline";

        public const string Element01 = "prefabs/element_01";

        #endregion
    }
}
