/*
 * Compares NumberModel values by Number, X and Y alone, ignoring Id. Two nulls are equal, and a
 * null never equals a non-null model.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Common.Models
{
    public class NoIdNumberModelEqualityComparer : IEqualityComparer<NumberModel>
    {
        public bool Equals(NumberModel left, NumberModel right)
        {
            if (left == null && right == null)
            {
                return true;
            }

            if (left == null | right == null)
            {
                return false;
            }

            if (left.Number != right.Number)
            {
                return false;
            }

            if (left.X != right.X)
            {
                return false;
            }

            if (left.Y != right.Y)
            {
                return false;
            }

            return true;
        }

        public int GetHashCode(NumberModel obj)
        {
            // The hash is the XOR of the three values; for example, Number 2, X 1 and Y 3 give
            // 2^1^3 = 0. Equal models always hash alike, and collisions such as swapped X and Y
            // only slow lookups.
            return (int)obj.Number ^ obj.X ^ obj.Y;
        }
    }
}
