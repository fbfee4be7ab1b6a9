/*
 * Base model whose equality is by Id. Two instances are equal only if they have the same runtime
 * type and equal Id strings. The hash code comes from Id, so hashing needs a non-null Id.
 */
namespace Assets.Scripts.Common.Models
{
    public class IdentityModel
    {
        #region Constructors

        public IdentityModel()
        {
        }

        #endregion

        #region Properties

        public string Id { get; set; }

        #endregion

        #region Methods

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

            var targetModel = (IdentityModel)target;
            var result = Id == targetModel.Id;

            return result;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion
    }
}
