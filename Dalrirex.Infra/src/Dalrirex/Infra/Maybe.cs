/*
 * An optional value: Maybe<T> pairs a presence flag with a value, and outside this assembly it is
 * built only through Maybe.Some and Maybe.Nothing. Map and every Zip overload yield Some only when
 * all their inputs are present, and call map only then. Concat instead yields Some when any input
 * is present and passes every input's Value to map, the absent ones included.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Infra;

public class Maybe<T> : IMaybe<T>
{
    public bool IsSome { get; }
    public bool IsNothing => !IsSome;

    public T Value { get; }

    internal Maybe(bool isPresent, T value = default)
    {
        IsSome = isPresent;
        Value = value;
    }

    public Maybe<U> Map<U>(Func<T, U> map)
    {
        if (!IsSome)
            return Maybe.Nothing<U>();
        return Maybe.Some(map(Value));
    }

    /// <summary>
    /// Assigns Value even when absent, so for a Nothing built by Maybe.Nothing the out value is
    /// default(T).
    /// </summary>
    public bool TryGetValue(out T value)
    {
        value = Value;
        return IsSome;
    }
}

public static class Maybe
{
    public static Maybe<T> Some<T>(T value)
        => new Maybe<T>(true, value);

    public static Maybe<T> Nothing<T>()
        => new Maybe<T>(false, default);

    /// <summary>
    /// Example: for [Some(1), Nothing&lt;int&gt;()] map receives [1, 0]; when no element is present
    /// map is not called. ts is enumerated twice, once by Any and once by Select.
    /// </summary>
    public static Maybe<U> Concat<T, U>(IEnumerable<IMaybe<T>> ts, Func<T[], U> map)
    {
        if (ts.Any(t => t.IsSome))
        {
            return Maybe.Some(map(ts.Select(t => t.Value).ToArray()));
        }

        return Nothing<U>();
    }

    public static Maybe<U> Zip<T1, T2, U>(IMaybe<T1> t1, IMaybe<T2> t2, Func<T1, T2, U> map)
    {
        if (t1.IsSome && t2.IsSome)
        {
            return Some(map(t1.Value, t2.Value));
        }

        return Nothing<U>();
    }

    public static Maybe<U> Zip<T1, T2, T3, U>(IMaybe<T1> t1, IMaybe<T2> t2, IMaybe<T3> t3, Func<T1, T2, T3, U> map)
    {
        if (t1.IsSome && t2.IsSome && t3.IsSome)
        {
            return Some(map(t1.Value, t2.Value, t3.Value));
        }

        return Nothing<U>();
    }

    public static Maybe<U> Zip<T1, T2, T3, T4, U>(IMaybe<T1> t1, IMaybe<T2> t2, IMaybe<T3> t3, IMaybe<T4> t4, Func<T1, T2, T3, T4, U> map)
    {
        if (t1.IsSome && t2.IsSome && t3.IsSome && t4.IsSome)
        {
            return Some(map(t1.Value, t2.Value, t3.Value, t4.Value));
        }

        return Nothing<U>();
    }
}
