/*
 * Splits two sequences into three hash sets under one equality comparer: the items found in both,
 * the items only in the left, and the items only in the right. A null comparer falls back to the
 * type's default equality.
 */
using System.Collections.Generic;

namespace Dalrirex.Infra
{
    public static class CollectionDiff
    {
        public static CollectionDiff<T> Diff<T>(IEnumerable<T> left, IEnumerable<T> right, IEqualityComparer<T> equalityComparer = null)
        {
            equalityComparer ??= EqualityComparer<T>.Default;

            // Each input is enumerated three times, and duplicates collapse. For example, [1,1,2]
            // against [2,3] gives common {2}, left only {1} and right only {3}.
            var common = new HashSet<T>(left, equalityComparer);
            common.IntersectWith(right);

            var leftOnly = new HashSet<T>(left, equalityComparer);
            leftOnly.ExceptWith(right);

            var rightOnly = new HashSet<T>(right, equalityComparer);
            rightOnly.ExceptWith(left);

            return new CollectionDiff<T>(common, leftOnly, rightOnly);
        }
    }

    public record CollectionDiff<T>(HashSet<T> Common, HashSet<T> LeftOnly, HashSet<T> RightOnly);
}
