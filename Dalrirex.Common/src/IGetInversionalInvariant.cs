/*
 * A comparable type that derives an integer invariant from a sequence of its values.
 */
using System;
using System.Collections.Generic;

namespace Dalrirex.Common
{
    public interface IGetInversionalInvariant<T> : IComparable<T>
    {
        int GetInversionalInvariant(IEnumerable<T> ts);
    }
}
