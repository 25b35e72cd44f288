/*
 * Tests relative scales for equality by giving ScaleEqualityComparerBase the spelled
 * interval-class and scale-shape equality comparers; Instance is the shared object that
 * IRelativeScale.Equals calls.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class RelativeScaleEqualityComparer<TEdo> : ScaleEqualityComparerBase<IRelativeScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly RelativeScaleEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IScaleShape<TEdo>> _shapeEqualityComparer { get; } = ScaleShapeEqualityComparer<TEdo>.Instance;
}
