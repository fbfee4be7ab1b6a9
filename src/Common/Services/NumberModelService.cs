/*
 * Finds the number models in one sequence that have no equal in another, comparing with a single
 * NoIdNumberModelEqualityComparer created on the first call.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Models;

namespace Assets.Scripts.Common.Services
{
    public static class NumberModelService
    {
        private static NoIdNumberModelEqualityComparer comparer;

        public static IEnumerable<NumberModel> GetDiff(IEnumerable<NumberModel> left, IEnumerable<NumberModel> right)
        {
            if (comparer == null)
            {
                comparer = new NoIdNumberModelEqualityComparer();
            }

            // Except is a set difference, so duplicates in left collapse to one. ToArray fixes the
            // result at the moment of the call.
            var output = left.Except(right, comparer).ToArray();
            return output;
        }
    }
}
