/*
 * Adds integer grid coordinates X and Y to IdentityModel. Equality needs the same type, Id and
 * coordinates, and the hash XORs X and Y into the Id hash.
 */
namespace Assets.Scripts.Common.Models
{
    public class PositionModel : IdentityModel
    {
        #region Constructors

        public PositionModel()
        {
        }

        #endregion

        #region Properties

        public int X { get; set; }

        public int Y { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            // For X 3 and Y 5 this returns "3,5".
            var result = $"{this.X},{this.Y}";

            return result;
        }

        public override bool Equals(object target)
        {
            if (target == null)
            {
                return false;
            }

            if (this.GetType() != target.GetType())
            {
                return false;
            }

            var targetModel = (PositionModel)target;
            var result = base.Equals(target) && this.X == targetModel.X && this.Y == targetModel.Y;

            return result;
        }

        public override int GetHashCode()
        {
            // Swapping X and Y gives the same hash, which is harmless because equal models still
            // hash alike.
            return base.GetHashCode() ^ this.X ^ this.Y;
        }

        #endregion
    }
}
