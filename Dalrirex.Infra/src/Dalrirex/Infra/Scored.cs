/*
 * Attaches a double score to a value. CompareTo looks at the score only, so sorting Scored items
 * orders them by ascending score; Map keeps the score, and Values drops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Infra;

public static class Extensions
{
    public static IEnumerable<T> Values<T>(this IEnumerable<Scored<T>> scoreds)
        => scoreds.Select(x => x.Value);
}

public struct Scored<T>(T value, double score) : IComparable<Scored<T>>
{
    public T Value { get; } = value;
    public double Score { get; } = score;

    public int CompareTo(Scored<T> other) => Score.CompareTo(other.Score);

    public Scored<U> Map<U>(Func<T, U> map)
        => new Scored<U>(map(Value), Score);
}
