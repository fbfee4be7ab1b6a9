/*
 * A positioned model that also carries an ObjectNumber value. Equality chains through
 * PositionModel and IdentityModel, so two instances are equal only when type, Id, X, Y and Number
 * all match. The hash XORs the number into the inherited hash.
 */
using Assets.Scripts.Common.Enumerations;

namespace Assets.Scripts.Common.Models
{
    public class NumberModel : PositionModel
    {
        #region Constructors

        public NumberModel()
        {

        }

        #endregion

        #region Properties

        public ObjectNumber Number { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Yields X, Y and the enum member name, separated by commas.
            var result = $"{base.ToString()},{this.Number}";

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

            var targetModel = (NumberModel)target;
            var result = base.Equals(target) && this.Number == targetModel.Number;

            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (int)this.Number;
        }

        #endregion
    }
}
