/*
 * A chord shape: read-only intervals plus a soprano interval.
 */
using System.Collections.Generic;
namespace Dalrirex.Common;

public interface IChordShape<TIntv>
{
    IReadOnlyList<TIntv> Intervals { get; }

    public TIntv SopranoInterval { get; }
}
