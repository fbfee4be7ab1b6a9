namespace Assets.Scripts.Common.Models
{
    /// <summary>
    /// A key with its count, as grouped by the tutorial seeding.
    /// </summary>
    public class fh<TKey, TCount>
    {
        #region Constructors

        public fh(TKey key, TCount count)
        {
            Key = key;
            Count = count;
        }

        #endregion

        #region Properties

        public TKey Key { get; set; }

        public TCount Count { get; set; }

        #endregion
    }
}
