/*
 * Orders pitch-rooted spelled scales by giving ScaleComparerBase the pitch-class comparer and the
 * scale-shape comparer; the singleton Instance serves IScale.CompareTo.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ScaleComparer<TEdo> : ScaleComparerBase<IScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly ScaleComparer<TEdo> Instance = new();
    protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;

    protected override IComparer<IScaleShape<TEdo>> _shapeComparer { get; } = ScaleShapeComparer<TEdo>.Instance;
}
