/*
 * A read-only versioned value; the default Map wraps it in a one-input computed value that follows
 * its updates.
 */
using System;

namespace Dalrirex.Infra.Version
{
    public interface IValue<out TVal> : IValue, IHasVersionId
    {
        TVal Value { get; }

        IValue<TRes> Map<TRes>(Func<TVal, TRes> map) => Versionned.Compute(map, this);
    }
}
