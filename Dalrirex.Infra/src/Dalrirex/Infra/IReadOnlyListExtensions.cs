using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Infra;

public static class IReadOnlyListExtensions
{
    /// <summary>
    /// Compares the element of all enumerables by lexicographical order
    /// </summary>
    public static IEnumerable<IEnumerable<T>> OrderLexicographically<T>(this IEnumerable<IEnumerable<T>> ary, IComparer<T> comparer = null)
        => ary.Order(new LexicographicComparer<T>(comparer ?? Comparer<T>.Default));

    /// <summary>
    /// Compares the sequences element by element lexicographically by comparing them using the supplied comparer.
    /// 
    /// The comparer should return 0 when the elements are equals and indicates an element can be used to short circuit the loop.
    /// 
    /// Returns a negative number if x is lower than y, a positive number if x is greater than y and 0 if x == y.
    /// </summary>
    public static int CompareLexicographicallyTo<T>(this IEnumerable<T> x, IEnumerable<T> y, IComparer<T> comparer = null)
    {
        // If not given, default it
        if (comparer == null)
            comparer = Comparer<T>.Default;

        // Elements decide first; when one sequence is a prefix of the other, the shorter is lower.
        var xator = x.GetEnumerator();
        var yator = y.GetEnumerator();

        while (true)
        {
            bool movedX = xator.MoveNext();
            bool movedY = yator.MoveNext();

            // Compare both size
            if (!movedX && !movedY)
                return 0;

            // X is too big
            if (!movedY)
                return 1;

            // Y is too big
            if (!movedX)
                return -1;

            int cmp = comparer.Compare(xator.Current, yator.Current);

            // Short-circuit if we found a strict order between the items
            if (cmp != 0)
                return cmp;
        }
    }

    /// <summary>
    /// Compares the sequences element by element alphabetically.
    /// 
    /// It means that it will first compare the shortest sequence to the longest part of the greatest sequence, and then check for the size.
    /// </summary>
    public static int CompareAlphabeticallyTo<T>(this IReadOnlyList<T> x, IReadOnlyList<T> y, IComparer<T> comparer = null)
    {
        // Same ordering as CompareLexicographicallyTo, but with indexed access and without an
        // enumerator.
        if (comparer == null)
            comparer = Comparer<T>.Default;

        int lenX = x.Count;
        int lenY = y.Count;
        int minLen = Math.Min(lenX, lenY);

        for (int i = 0; i < minLen; ++i)
        {
            int cmp = comparer.Compare(x[i], y[i]);

            if (cmp != 0)
                return cmp;
        }

        if (lenX < lenY)
            return -1;
        if (lenX > lenY)
            return 1;

        return 0;
    }
}

public class LexicographicComparer<T>(IComparer<T> comparer) : IComparer<IEnumerable<T>>
{
    private readonly IComparer<T> _comparer = comparer;

    public int Compare(IEnumerable<T> x, IEnumerable<T> y)
    {
        // Null sequences sort before any non-null sequence.
        var xNull = x == null;
        var yNull = y == null;

        if (xNull && yNull)
            return 0;
        if (xNull && !yNull)
            return -1;
        if (!xNull && yNull)
            return 1;

        return x.CompareLexicographicallyTo(y, _comparer);
    }
}
