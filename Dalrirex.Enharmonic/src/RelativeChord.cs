/*
 * Concrete interval chord that the IRelativeChord factories produce. The base class stores the
 * tones and derives ToneClasses using the comparers overridden here. Construction then computes
 * the chord's EquivalenceRatio from those classes.
 */
#region Using Directives

using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

#endregion

namespace Dalrirex.Enharmonic;

public class RelativeChord<TEdo> :
    ConformableChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IRelativeChord<TEdo>
    where TEdo : IEdo<TEdo>
    {
    /// <summary>
    /// The base uses these three comparers to group, match and order the tones.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> ClassEqualityComparer => 
    IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer => 
    IntervalEqualityComparer<TEdo>.Instance;
    protected override IComparer<IInterval<TEdo>> ToneComparer => 
    IntervalComparer<TEdo>.Instance;
    
    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// The constructor is private, so New is the only way to create one.
    /// </summary>
    public static IRelativeChord<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) {
        return new RelativeChord<TEdo>(intervals);
    }
    
    private RelativeChord(IEnumerable<IInterval<TEdo>> intervals) : base(intervals) {
        // Runs after the base constructor has filled ToneClasses. An exception thrown here stops
        // construction.
        EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
}
