using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Infra;

public static class IEnumerableExtensions
{
    /// <summary>
    /// Splits on every item matching the predicate; the separators themselves are dropped.
    /// Consecutive separators yield empty arrays unless removeEmptyEntries is set, but a trailing
    /// empty group is never yielded.
    /// </summary>
    public static IEnumerable<T[]> Split<T>(this IEnumerable<T> ts, Func<T, bool> predicate, bool removeEmptyEntries = false)
    {
        var group = new List<T>();

        foreach (var item in ts)
        {
            if (predicate(item))
            {
                if (!removeEmptyEntries || group.Count > 0)
                {
                    yield return group.ToArray();
                }

                // Clearing is safe because ToArray above already copied the group.
                group.Clear();
            }
            else
            {
                group.Add(item);
            }
        }
        if (group.Count > 0)
        {
            yield return group.ToArray();
        }
    }

    /// <summary>
    /// Builds a chain of lazy Concat calls, so the source is enumerated again on each repetition;
    /// times == 0 yields an empty sequence.
    /// </summary>
    public static IEnumerable<T> Repeat<T>(this IEnumerable<T> ts, int times)
    {
        if (times < 0)
            throw new ArgumentOutOfRangeException(nameof(times));

        IEnumerable<T> result = Enumerable.Empty<T>();

        for (int i = 0; i < times; i++)
        {
            result = result.Concat(ts);
        }

        return result;
    }

    // Basically, infinite repetition
    public static IEnumerable<T> Cycle<T>(this IEnumerable<T> ts)
    {
        // Each wrap-around calls GetEnumerator again, so the source must be re-enumerable and may
        // yield different items per pass.
        var enumerator = ts.GetEnumerator();

        // Do nothing is the input is empty
        if (!enumerator.MoveNext())
            yield break;

        while (true)
        {
            yield return enumerator.Current;

            if (!enumerator.MoveNext())
            {
                // If the iterator is out of bounds, start over
                enumerator = ts.GetEnumerator();
                // The source was non-empty on the first pass, so this MoveNext is assumed to
                // succeed; if a later pass is empty, Current is read past the end.
                enumerator.MoveNext();
            }
        }
    }

    /// <summary>
    /// Permutations without repetition have a complexity of O(n!).
    /// 
    /// Pay attention when using this function, as it will return a (gigantic) list of elements instead
    /// of a statically unrolled loop/iterator/enumerable/whatever you call it.
    /// 
    /// It means that while the returned enumerable is lazily evaluated, the enumerations are character-wide.
    /// For a string of length N, the number of characters will N!, bloating memory usage.
    /// 
    /// Should be used to index/use an array containing... indices of choices/permutations instead. Or to bruteforce during competitive programming problems.
    /// </summary>
    public static IEnumerable<T[]> GetPermutations<T>(this IEnumerable<T> ts)
    {
        var array = ts.ToArray();
        // Empty input gives maxDepth -1, which never equals depth 0, so no permutation is yielded;
        // one item yields a single one-element array.
        return GetPermutations(array, 0, array.Length - 1);
    }

    /// <summary>
    /// Swap-based recursion on a shared array: positions before recursionDepth are fixed, and each
    /// swap is undone after recursing so the loop sees the original order.
    /// </summary>
    private static IEnumerable<T[]> GetPermutations<T>(T[] array, int recursionDepth, int maxDepth)
    {
        if (recursionDepth == maxDepth)
        {
            // Copied because the shared array keeps being mutated after the yield.
            yield return array.ToArray();
        }
        else
        {
            for (int i = recursionDepth; i <= maxDepth; i++)
            {
                (array[recursionDepth], array[i]) = (array[i], array[recursionDepth]);
                foreach (var permutation in GetPermutations(array, recursionDepth + 1, maxDepth))
                    yield return permutation;

                (array[recursionDepth], array[i]) = (array[i], array[recursionDepth]);
            }
        }
    }

    /// <summary>
    /// The algorithm used here is written in: https://dl.acm.org/doi/pdf/10.1145/362455.362464
    /// </summary>
    public static IEnumerable<IEnumerable<T>> GetSubsetsOfSize<T>(this IEnumerable<T> ts, int size)
    {
        // Fully materialized; the result list holds every combination, so C(n, size) lists are
        // kept in memory at once.
        List<T> set = ts.ToList();

        // Size zero or negative yields exactly one empty subset; size above the count yields none.
        if (size <= 0)
            return [Enumerable.Empty<T>()];
        if (size > set.Count)
            return Enumerable.Empty<IEnumerable<T>>();

        List<IList<T>> result = new List<IList<T>>();

        int k = size;
        int n = set.Count();

        if (k <= 0 || size > n)
            return result;

        // k is the index of the rightmost slot currently being advanced.
        k--;

        int[] indices = new int[size];
        List<T> firstCombination = new List<T>();

        for (int i = 0; i <= size - 1; i++)
        {
            indices[i] = i;
            firstCombination.Add(set[i]);
        }

        result.Add(firstCombination);

        // Stops once the first slot reaches its maximum n - size, which is the last combination in
        // lexicographic order, e.g. n=4, size=2 ends at {2,3}.
        while (indices[0] != n - size && result.Count < int.MaxValue)
        {
            // Slot k may go up to k + (n - size); with n=4, size=2, slot 1 reaches 3 at most.
            if (indices[k] < k + (n - size))
            {
                indices[k]++;

                var combination = new List<T>();
                foreach (int idx in indices)
                    combination.Add(set[idx]);

                result.Add(combination);
            }
            else
            {
                // Walks left to the nearest slot not yet at its maximum; the loop condition
                // guarantees one exists.
                do
                {
                    k--;
                } while (indices[k] == k + (n - size));

                indices[k]++;
                // Resets the slots to the right into the smallest increasing run, e.g. {0,3}
                // becomes {1,2}.
                for (int i = k + 1; i <= size - 1; i++)
                {
                    indices[i] = indices[i - 1] + 1;
                }

                var combination = new List<T>();
                foreach (int idx in indices)
                    combination.Add(set[idx]);

                result.Add(combination);

                k = size - 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the power set of a list.
    /// 
    /// Despite the extremely terse implementation, note that the time complexity is O(2^n) and has the same issue seen in GetPermutations.
    /// </summary>
    public static IEnumerable<T[]> PowerSet<T>(this IEnumerable<T> ts)
    {
        T[] set = ts.ToArray();

        // Bit (length - 1 - item) selects item, so the mask counts up with the first item as the
        // highest bit; i=0 gives the empty subset first. The shift overflows past 31 items.
        for (int i = 0; i < Math.Pow(2, set.Length); i++)
        {
            List<T> subset = new List<T>();
            for (int item = 0; item < set.Length; item++)
            {
                // Checking if the current item is set in the current power of the bitmask
                if ((i & (1 << (set.Length - item - 1))) != 0)
                    subset.Add(set[item]);
            }

            yield return subset.ToArray();
        }
    }

    public static IEnumerable<IEnumerable<T>> CartesianProduct<T>(
        this IEnumerable<IEnumerable<T>> sequences)
    {
        // Seed is a single empty tuple, so no sequences gives one empty product and any empty
        // sequence gives no product at all.
        IEnumerable<IEnumerable<T>> emptyProduct = new[] { Enumerable.Empty<T>() };
        IEnumerable<IEnumerable<T>> result = emptyProduct;

        foreach (IEnumerable<T> sequence in sequences)
        {
            // Lazy query capturing result, so inner sequences are re-enumerated each time the
            // product is enumerated.
            result =
                from accseq in result
                from item in sequence
                select accseq.Append(item);
        }
        
        return result;
    }

    /// <summary>
    /// cmpValue must be -1 or 1; the sign of the comparison is matched, so comparers returning other
    /// magnitudes work too. Ties keep the first element.
    /// </summary>
    private static T ArgMinOrMax<T, U>(IEnumerable<T> ts, Func<T, U> selector, int cmpValue) where U : IComparable<U>
    {
        var enumerator = ts.GetEnumerator();
        if (!enumerator.MoveNext())
            throw new ArgumentNullException("The collection is empty.");

        T cursor = enumerator.Current;
        U minSelection = selector(cursor);

        while (enumerator.MoveNext())
        {
            var next = enumerator.Current;
            var nextMinSelection = selector(next);

            if (Math.Sign(nextMinSelection.CompareTo(minSelection)) == cmpValue)
            {
                minSelection = nextMinSelection;
                cursor = next;
            }
        }

        return cursor;
    }

    public static T ArgMin<T, U>(this IEnumerable<T> ts, Func<T, U> selector) where U : IComparable<U>
        => ArgMinOrMax(ts, selector, -1);

    public static T ArgMax<T, U>(this IEnumerable<T> ts, Func<T, U> selector) where U : IComparable<U>
        => ArgMinOrMax(ts, selector, 1);

    /// <summary>
    /// Converted from .NET Core, and added additional generic type parameters to support up to 4 if zipping is needed.
    /// </summary>
    public static IEnumerable<(TFirst First, TSecond Second, TThird Third, TFourth Fourth)> Zip<TFirst, TSecond, TThird, TFourth>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third, IEnumerable<TFourth> fourth)
    {
        if (first == null)
        {
            throw new ArgumentNullException(nameof (first));
        }
        if (second == null)
        {
            throw new ArgumentNullException(nameof (second));
        }
        if (third == null)
        {
            throw new ArgumentNullException(nameof (third));
        }
        if (fourth == null)
        {
            throw new ArgumentNullException(nameof (fourth));
        }
        return ZipIterator<TFirst, TSecond, TThird, TFourth>(first, second, third, fourth);
    }

    private static IEnumerable<(TFirst First, TSecond Second, TThird Third, TFourth Fourth)> ZipIterator<TFirst, TSecond, TThird, TFourth>(IEnumerable<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third, IEnumerable<TFourth> fourth)
    {
        using (IEnumerator<TFirst> e1 = first.GetEnumerator())
        {
            using (IEnumerator<TSecond> e2 = second.GetEnumerator())
            {
                using (IEnumerator<TThird> e3 = third.GetEnumerator())
                {
                    using (IEnumerator<TFourth> e4 = fourth.GetEnumerator())
                    {
                        // Ends at the shortest input; the short-circuit means later enumerators
                        // are not advanced once an earlier one runs out.
                        while (e1.MoveNext() && e2.MoveNext() && e3.MoveNext() && e4.MoveNext())
                        {
                            yield return new ValueTuple<TFirst, TSecond, TThird, TFourth>(e1.Current, e2.Current, e3.Current, e4.Current);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each ts = [a1, a2, a3, ..., aN], returns [func(a1, a2), func(a2, a3), ... func(aN-1, aN)]
    /// 
    /// For instance, this can be used on an array of point, and 'func' being 'Manhattan distance' to get the distance between the vertices.
    /// </summary>
    public static IEnumerable<U> ConsecutivePairs<T, U>(this IEnumerable<T> ts, Func<T, T, U> func)
    {
        // Fewer than two items yields nothing; n items yield n - 1 results.
        var enumerator = ts.GetEnumerator();

        // Empty enumerated
        if (!enumerator.MoveNext())
            yield break;

        var fst = enumerator.Current;

        while (enumerator.MoveNext())
        {
            var snd = enumerator.Current;

            yield return func(fst, snd);
            fst = snd;
        }
    }

    /// <summary>
    /// For each ts = [a1, a2, a3, ..., aN], returns [[a1, a2], [a2, a3], ... [aN-1, aN]]
    /// </summary>
    public static IEnumerable<(T, T)> ConsecutivePairs<T>(this IEnumerable<T> ts)
    {
        var enumerator = ts.GetEnumerator();

        // Empty enumerated
        if (!enumerator.MoveNext())
            yield break;

        var fst = enumerator.Current;

        while (enumerator.MoveNext())
        {
            var snd = enumerator.Current;

            yield return (fst, snd);
            fst = snd;
        }
    }

    /// <summary>
    /// Returns an enumerable of batch of elements for which each element of each batch is similar in the sense of a predicate.
    /// 
    /// For instance, this can be used to group elements per key. 
    /// </summary>
    public static IEnumerable<U> Coalesce<T, U>(this IEnumerable<T> ts, Func<T, T, bool> condition, Func<T[], U> aggregator)
        => Coalesce(ts, condition, (batch, _) => aggregator(batch));

    /// <summary>
    /// Returns an enumerable of batch of elements for which each element of each batch is similar in the sense of a predicate.
    /// 
    /// For instance, this can be used to group elements per key. 
    /// </summary>
    public static IEnumerable<U> Coalesce<T, U>(this IEnumerable<T> ts, Func<T, T, bool> condition, Func<T[], int, U> aggregator)
    {
        // Only adjacent items are compared, so equal keys split by another key form separate
        // batches. The index counts batches from 0.
        var enumerator = ts.GetEnumerator();

        // Empty enumerated
        if (!enumerator.MoveNext())
            yield break;

        var x = enumerator.Current;
        var batch = new List<T> { x };

        int index = 0;

        while (enumerator.MoveNext())
        {
            var y = enumerator.Current;

            if (condition(x, y))
            {
                batch.Add(y);
            }
            else
            {
                // A fresh array is passed because the batch list is reused.
                yield return aggregator(batch.ToArray(), index);

                batch.Clear();
                batch.Add(y);

                ++index;
            }

            x = y;
        }

        // The source was non-empty, so a final batch always exists and is always emitted.
        yield return aggregator(batch.ToArray(), index);
    }

    /// <summary>
    /// Returns an enumerable of batch of elements for which each element of each batch is similar in the sense of a predicate.
    /// 
    /// For instance, this can be used to group elements per key. 
    /// </summary>
    public static IEnumerable<T[]> Coalesce<T>(this IEnumerable<T> ts, Func<T, T, bool> condition)
    {
        // Same batching as the aggregator overload, yielding raw arrays.
        var enumerator = ts.GetEnumerator();

        // Empty enumerated
        if (!enumerator.MoveNext())
            yield break;

        var x = enumerator.Current;
        var batch = new List<T> { x };

        while (enumerator.MoveNext())
        {
            var y = enumerator.Current;

            if (condition(x, y))
            {
                batch.Add(y);
            }
            else
            {
                yield return batch.ToArray();

                batch.Clear();
                batch.Add(y);
            }

            x = y;
        }

        yield return batch.ToArray();
    }
}
