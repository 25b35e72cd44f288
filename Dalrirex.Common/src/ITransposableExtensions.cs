/*
 * Yields an endless sequence: the start value, then each further transposition by the interval.
 * Callers must bound it themselves, for example with Take.
 */
using System;
using System.Collections.Generic;
namespace Dalrirex.Common;

public static class ITransposableExtensions {
    public static IEnumerable<TTrans> Orbit<TTrans, TIntv>(this TTrans t, TIntv interval)
        where TTrans : IEquatable<TTrans>, ITransposable<TIntv, TTrans>
        where TIntv : IEquatable<TIntv>, IIntervalGroup<TIntv> {
        TTrans current = t;
        while (true) {
            yield return current;
            current = current.Transpose(interval);
        }
    }
}
