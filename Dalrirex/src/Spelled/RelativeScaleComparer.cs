/*
 * Orders relative scales by plugging the spelled interval-class comparer and the scale-shape
 * comparer into ScaleComparerBase; Instance is the shared object that IRelativeScale.CompareTo
 * calls.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class RelativeScaleComparer<TEdo> : ScaleComparerBase<IRelativeScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeScaleComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;

    protected override IComparer<IScaleShape<TEdo>> _shapeComparer { get; } = ScaleShapeComparer<TEdo>.Instance;
}
