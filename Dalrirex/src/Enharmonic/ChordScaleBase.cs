/*
 * Builds a concrete chord scale by pairing a shape with a root, where each shape degree becomes a
 * degree that keeps its interval and function and whose tone is the root transposed by that
 * interval. Those degrees are built on first read and cached. The function filters, the lookups
 * and the string form all read that cached sequence. The equivalence ratio is derived from the
 * shape's interval degrees and cached the same way. Subclasses decide, through
 * DegreeEqualityComparer, when two tones count as the same degree.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordScaleBase<TEdo, TPtchCls> : IChordScale<IInterval<TEdo>, TPtchCls, IChordScaleShape<TEdo>>
    where TEdo : IEdo<TEdo>
    where TPtchCls :  IIntervalGSpace<TPtchCls, IIntervalClass<TEdo>>
{
    /// <summary>
    /// Filled on first read of Degrees, so later changes to what Shape returns are not seen.
    /// </summary>
    private IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>>? _degrees;
    /// <summary>
    /// Filled on first read of EquivalenceRatio, so the validation call runs at most once and any
    /// failure surfaces on that first read.
    /// </summary>
    private Fraction? _equivalenceRatio;
    public required virtual IChordScaleShape<TEdo> Shape { get; init; }
    public required TPtchCls Root { get; init; }

    /// <summary>
    /// What gets cached is the deferred query, not a list, so every enumeration reruns the
    /// projection and its Transpose calls.
    /// </summary>
    public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>> Degrees => _degrees ??=
        from d in Shape.Degrees select new ChordScaleDegree<IInterval<TEdo>, TPtchCls>(d.Interval, d.Function, Root.Transpose(d.Interval));
    
    public IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees => Shape.IntervalDegrees;

    /// <summary>
    /// These filters partition degrees by function; HarmonicTones is the union of ChordTone
    /// and HarmonicTension.
    /// </summary>
    public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>> ChordTones =>
        from d in Degrees where d.Function == ChordScaleFunction.ChordTone select d;
    public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>> HarmonicTensions =>
        from d in Degrees where d.Function == ChordScaleFunction.HarmonicTension select d;
    public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>> HarmonicTones =>
        from d in Degrees where d.Function == ChordScaleFunction.ChordTone || 
                                d.Function == ChordScaleFunction.HarmonicTension select d;
    public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TPtchCls>> MelodicTensions =>
        from d in Degrees where d.Function == ChordScaleFunction.MelodicTension select d;

    public Fraction EquivalenceRatio => _equivalenceRatio ??= 
        Continuous.Op.GetAndValidateEquivalenceRatio(Shape.IntervalDegrees);

    protected abstract IEqualityComparer<TPtchCls> DegreeEqualityComparer { get; }
    
    /// <summary>
    /// Returns the first degree whose tone matches under DegreeEqualityComparer. When none match,
    /// degree is null and the result is false.
    /// </summary>
    public bool TryGetDegree(TPtchCls tone, out IChordScaleDegree<IInterval<TEdo>, TPtchCls>? degree)
    {
        degree = Degrees.FirstOrDefault(d => DegreeEqualityComparer.Equals(d.Tone, tone));
        return degree is not null;
    }

    /// <summary>
    /// Compares against the shape's interval classes, not the transposed tones, so the answer does
    /// not depend on Root.
    /// </summary>
    public bool ContainsInterval(IIntervalClass<TEdo> degree)
    {
        var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
        
        return IntervalDegrees.Any(i => eqCmp.Equals(i, degree));
    }

    public bool Contains(TPtchCls degree) => Degrees.Any(d => DegreeEqualityComparer.Equals(d.Tone, degree));

    public override string ToString() =>
        $"❬ {string.Join(" ", from t in Degrees select t.Tone.ToString())} ❭";
}
