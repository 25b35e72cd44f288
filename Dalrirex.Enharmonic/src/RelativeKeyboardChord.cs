/*
 * Concrete keyboard chord built from separate left- and right-hand interval lists. The base stores
 * both hands and derives ToneClasses using the comparers overridden here. The constructor then
 * computes EquivalenceRatio from those classes, as in RelativeChord.
 */
#region Using Directives

using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

#endregion

namespace Dalrirex.Enharmonic;

public class RelativeKeyboardChord<TEdo> :
    ConformableKeyboardChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IRelativeKeyboardChord<TEdo>
    where TEdo : IEdo<TEdo>
    {
    /// <summary>
    /// Same comparers as RelativeChord, so keyboard and plain chords group and order tones alike.
    /// </summary>
    protected override IEqualityComparer<IIntervalClass<TEdo>> ClassEqualityComparer => 
    IntervalClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer => 
    IntervalEqualityComparer<TEdo>.Instance;
    protected override IComparer<IInterval<TEdo>> ToneComparer => 
    IntervalComparer<TEdo>.Instance;
    
    public Fraction EquivalenceRatio { get; }

    /// <summary>
    /// The hands are passed unchanged to the base. The private constructor makes this factory the
    /// only way to create one.
    /// </summary>
    public static IRelativeKeyboardChord<TEdo> New(IEnumerable<IInterval<TEdo>> leftHand, IEnumerable<IInterval<TEdo>> rightHand) {
        return new RelativeKeyboardChord<TEdo>(leftHand, rightHand);
    }
    
    private RelativeKeyboardChord(IEnumerable<IInterval<TEdo>> leftHand, IEnumerable<IInterval<TEdo>> rightHand) : base(leftHand, rightHand) {
        // ToneClasses covers both hands, as built by the base constructor, which runs before this
        // line.
        EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
}
