/*
 * Orders spelled scale shapes by handing ScaleShapeComparerBase the spelled interval-class
 * comparer; Instance is shared by IScaleShape.CompareTo and both scale comparers.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ScaleShapeComparer<TEdo> : ScaleShapeComparerBase<IScaleShape<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly ScaleShapeComparer<TEdo> Instance = new();
    protected override IComparer<IIntervalClass<TEdo>> _intervalComparer => IntervalClassComparer<TEdo>.Instance;
}
