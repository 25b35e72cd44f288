/*
 * Holds a scale shape as a list of interval classes that, once set, is sorted, deduplicated and
 * begins with the unison. Membership is checked by a linear scan, once through the spelled
 * comparer and once through the Enharmonic one.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

[DebuggerDisplay("{ToString()}")]
public partial class ScaleShape<TEdo> : IScaleShape<TEdo>, Dalrirex.Enharmonic.IScaleShape<TEdo>
    where TEdo : IEdo<TEdo>
{
    private IReadOnlyList<IIntervalClass<TEdo>> _degrees;

    public required IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees {
        get => _degrees;
        // Unison is prepended after sorting, and Distinct keeps first occurrences, so unison stays
        // at index zero even if the input already contains it.
        init => _degrees = value.Order(IntervalClassComparer<TEdo>.Instance).Prepend(IntervalClass<TEdo>.Unison).Distinct(IntervalClassEqualityComparer<TEdo>.Instance).ToArray();
    }

    /// <summary>
    /// Returns the same array, viewed as Enharmonic interval classes through IReadOnlyList
    /// covariance.
    /// </summary>
    IReadOnlyList<Dalrirex.Enharmonic.IIntervalClass<TEdo>> Dalrirex.Common.IScaleShape<Dalrirex.Enharmonic.IIntervalClass<TEdo>>.IntervalDegrees => IntervalDegrees;

    public bool Contains(IIntervalClass<TEdo> degree) {
        var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
        return IntervalDegrees.Any(t => eqCmp.Equals(t, degree));
    }

    bool Dalrirex.Common.IScaleShape<Dalrirex.Enharmonic.IIntervalClass<TEdo>>.ContainsInterval(Dalrirex.Enharmonic.IIntervalClass<TEdo> degree) {
        // Here the Enharmonic equality comparer decides a match, unlike Contains, which uses the
        // spelled one.
        var eqCmp = Dalrirex.Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;
        return IntervalDegrees.Any(t => eqCmp.Equals(t, degree));
    }

    bool Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> degree) {
        var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
        return IntervalDegrees.Any(t => eqCmp.Equals(t, degree));
    }

    public override string ToString() => $"❬ {string.Join(" ", IntervalDegrees.Select(t => t.ToString()))} ❭";
}
