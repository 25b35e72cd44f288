/*
 * Decides equality of spelled chord shapes. The base class does the work and is given only the
 * interval equality comparer to apply to the tones; Instance is the singleton.
 */
using System.Collections.Generic;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ChordShapeEqualityComparer<TEdo> : ChordShapeEqualityComparerBase<IChordBShape<TEdo>, IInterval<TEdo>> where TEdo : IEdo<TEdo> {
    public static readonly ChordShapeEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IInterval<TEdo>> _intervalEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
}
