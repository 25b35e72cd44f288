/*
 * Tests pitch-rooted spelled scales for equality by giving ScaleEqualityComparerBase the
 * pitch-class and scale-shape equality comparers; the singleton Instance serves IScale.Equals.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ScaleEqualityComparer<TEdo> : ScaleEqualityComparerBase<IScale<TEdo>, IScaleShape<TEdo>, IIntervalClass<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly ScaleEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<IScaleShape<TEdo>> _shapeEqualityComparer { get; } = ScaleShapeEqualityComparer<TEdo>.Instance;
}
