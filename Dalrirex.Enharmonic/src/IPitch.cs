/*
 * Pitches in an equal division of the octave are whole numbers of steps (EnharmonicValue), and the
 * default members derive intervals, transposition and pitch classes from that number alone.
 * GetNext and GetPrevious let the pitch-class level choose a class, then place that class back in
 * an octave relative to this pitch.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Common;
using Dalrirex.Continuous;

namespace Dalrirex.Enharmonic;

public interface IPitch<TEdo> : 
    Continuous.IPitch, 
    IPitchClass<TEdo>,
    ICanonicallyConformablePitchSpace<IPitch<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>,
    IGetEnharmonicValue,
    IGetRange
    where TEdo : IEdo<TEdo> 
{
    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetUnison() => Enharmonic.Interval.Unison<TEdo>();
    /// <summary>
    /// Intervals are signed step differences, so from value 3 to value 10 is 7, and GetIntervalFrom
    /// gives -7.
    /// </summary>
    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetIntervalTo(IPitch<TEdo> other) => Interval.New<TEdo>(other.EnharmonicValue - EnharmonicValue);
    IInterval<TEdo> IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>.GetIntervalFrom(IPitch<TEdo> other) => Interval.New<TEdo>(EnharmonicValue - other.EnharmonicValue);

    IPitch<TEdo> ITransposable<IInterval<TEdo>, IPitch<TEdo>>.Transpose(IInterval<TEdo> interval) => new Pitch<TEdo>(EnharmonicValue + interval.EnharmonicValue);

    IPitchClass<TEdo> IAbstractlyConformable<IPitch<TEdo>, IPitchClass<TEdo>>.Conform() => Conform();
    public IPitchClass<TEdo> Conform() => new PitchClass<TEdo>(EnharmonicValue);


    public IPitch<TEdo> GetNext(params IPitchClass<TEdo>[] pitchClasses) => GetNext(pitchClasses.AsEnumerable());
    public IPitch<TEdo> GetNext(IEnumerable<IPitchClass<TEdo>> pitchClasses) {
        // The class search ignores octaves, so the chosen class is first put in this pitch's own
        // octave, the quotient of EnharmonicValue by the octave division; in 12-EDO, pitch 14
        // gives octave 1.
        var toReturn = ((IPitchClass<TEdo>)this)
            .GetNext(pitchClasses)
            .SetRange(EnharmonicValue.Quotient(((IGetTuningSystem<TEdo>)this).TuningSystem.OctaveDivision));
        // A candidate that does not compare above this pitch moves up one octave. For example,
        // class 2 placed back at 14 becomes 26, so the result lies above this pitch.
        if (toReturn.CompareTo(this) <= 0) {
            toReturn = ((IPitchClass<TEdo>)toReturn).SetRange(toReturn.Range + 1);
        }
        return toReturn;
    }

    public IPitch<TEdo> GetPrevious(params IPitchClass<TEdo>[] pitchClasses) => GetPrevious(pitchClasses.AsEnumerable());
    public IPitch<TEdo> GetPrevious(IEnumerable<IPitchClass<TEdo>> pitchClasses) {
        var toReturn = ((IPitchClass<TEdo>)this)
            .GetPrevious(pitchClasses)
            .SetRange(EnharmonicValue.Quotient(((IGetTuningSystem<TEdo>)this).TuningSystem.OctaveDivision));
        // This mirrors GetNext: a candidate that is not below this pitch drops one octave.
        if (toReturn.CompareTo(this) >= 0) {
            toReturn = ((IPitchClass<TEdo>)toReturn).SetRange(toReturn.Range - 1);
        }
        return toReturn;
    }

    int IComparable<IPitch<TEdo>>.CompareTo(IPitch<TEdo>? other) => PitchComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IPitch<TEdo>>.Equals(IPitch<TEdo>? other) => PitchEqualityComparer<TEdo>.Instance.Equals(this, other);
}
