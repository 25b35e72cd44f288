/*
 * An optional value that can be tested, read or mapped to another type.
 */
using System;

namespace Dalrirex.Infra;

public interface IMaybe<out T>
{
    public bool IsSome { get; }
    public bool IsNothing { get; }
    public T Value { get; }

    public Maybe<U> Map<U>(Func<T, U> map);
}
