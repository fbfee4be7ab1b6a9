/*
 * Holds the parameter keys "name" and "value".
 */
namespace Assets.Scripts.Common.Constants
{
    public static class ParameterNames
    {
        #region Constant

        public const string Name = "name";

        public const string Value = "value";

        #endregion
    }
}
