/*
 * Tests spelled scale shapes for equality by handing ScaleShapeEqualityComparerBase the spelled
 * interval-class equality comparer; Instance is shared by IScaleShape.Equals and both scale
 * equality comparers.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ScaleShapeEqualityComparer<TEdo> : ScaleShapeEqualityComparerBase<IScaleShape<TEdo>, IIntervalClass<TEdo>> where TEdo: IEdo<TEdo>
{
    public static readonly ScaleShapeEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _intervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
}
