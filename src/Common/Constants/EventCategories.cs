/*
 * Defines the category strings that group events into statistic, navigation and advertisement
 * events.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class EventCategories
    {
        #region Constant

        public const string Statistic = "Statistic";

        public const string Navigation = "Navigation";

        public const string Advertisement = "Advertisement";

        #endregion
    }
}
