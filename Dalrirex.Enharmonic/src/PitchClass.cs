/*
 * Models pitch classes of an equal tuning as step values conformed into one octave. Default
 * interface methods add transposition, intervals between classes, placement in an octave and
 * nearest-neighbour lookup around the octave circle. Sums and differences are handed to the
 * constructors unreduced: class 11 plus 3 in Edo12 passes 14. Ordering and equality go to the
 * shared PitchClass comparers. PitchClass supplies factories, one of which yields every class of a
 * tuning.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public interface IPitchClass<TEdo> : Continuous.IPitchClass, IConformedPitchSpace<IPitch<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>, IGetConformedContinuousValue, IGetConformedEnharmonicValue, IGetTuningSystem<TEdo>
    where TEdo : IEdo<TEdo>
{
    IPitchClass<TEdo> ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
        => new PitchClass<TEdo>(ConformedEnharmonicValue + interval.ConformedEnharmonicValue);

    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetUnison()
        => IntervalClass.Unison<TEdo>();

    /// <summary>
    /// The interval To is other minus this and From is this minus other: from class 2 to class 9
    /// gives 7, and From gives −7.
    /// </summary>
    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalTo(IPitchClass<TEdo> other)
        => new IntervalClass<TEdo>(other.ConformedEnharmonicValue - ConformedEnharmonicValue);

    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalFrom(IPitchClass<TEdo> other)
        => new IntervalClass<TEdo>(ConformedEnharmonicValue - other.ConformedEnharmonicValue);

    /// <summary>
    /// Forwards to the new SetRange below, so both call paths build the same pitch.
    /// </summary>
    IPitch<TEdo> IAbstractlyConformed<IPitch<TEdo>, IPitchClass<TEdo>>.SetRange(int range) => SetRange(range);

    /// <summary>
    /// Class 4 in Edo12 placed in octave 5 gives 4 + 5 × 12 = 64.
    /// </summary>
    new IPitch<TEdo> SetRange(int octave) => new Pitch<TEdo>(ConformedEnharmonicValue + octave * TuningSystem.OctaveDivision);

    IPitchClass<TEdo> GetNext(params IPitchClass<TEdo>[] pitchClasses) => GetNext(pitchClasses.AsEnumerable());
    IPitchClass<TEdo> GetNext(IEnumerable<IPitchClass<TEdo>> pitchClasses)
    {
        // Count() walks the sequence once before ArgMin or ArgMax walks it again, so a lazy source
        // is enumerated twice.
        if (pitchClasses.Count() == 0) throw new ArgumentException("Pitch class list can't be empty.");
        int enharmonicValue = ConformedEnharmonicValue;
        TEdo edo = TuningSystem;
        // Subtracting 1 gives this same class the worst score, N − 1, so the nearest class
        // strictly above wins. For current 11 in Edo12, class 0 scores (0 − 11 − 1) mod 12 = 0 and
        // class 11 scores 11, so 0 is chosen.
        return pitchClasses.ArgMin(i => (i.ConformedEnharmonicValue - enharmonicValue - 1).Modulo(edo.OctaveDivision));
    }
    IPitchClass<TEdo> GetPrevious(params IPitchClass<TEdo>[] pitchClasses) => GetPrevious(pitchClasses.AsEnumerable());
    IPitchClass<TEdo> GetPrevious(IEnumerable<IPitchClass<TEdo>> pitchClasses)
    {
        if (pitchClasses.Count() == 0) throw new ArgumentException("Pitch class list can't be empty.");
        int enharmonicValue = ConformedEnharmonicValue;
        TEdo edo = TuningSystem;
        // Here this same class scores 0, the lowest, so the class just below wins. For current 0,
        // class 11 scores 11 and class 0 scores 0, so 11 is chosen.
        return pitchClasses.ArgMax(i => (i.ConformedEnharmonicValue - enharmonicValue).Modulo(edo.OctaveDivision));
    }

    int IComparable<IPitchClass<TEdo>>.CompareTo(IPitchClass<TEdo>? other) => PitchClassComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IPitchClass<TEdo>>.Equals(IPitchClass<TEdo>? other) => PitchClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}
public static class PitchClass
{
    public static IPitchClass<TEdo> New<TEdo>(int value) where TEdo : IEdo<TEdo>
        => new PitchClass<TEdo>(value);

    public static IPitchClass<TEdo> C<TEdo>() where TEdo : IEdo<TEdo>
        => new PitchClass<TEdo>(0);

    public static IEnumerable<IPitchClass<TEdo>> All<TEdo>() where TEdo : IEdo<TEdo>
    {
        TEdo edo = Edo.GetSingleton<TEdo>();
        // Yields steps 0 to N − 1 lazily, e.g. 31 classes for Edo31.
        for (int i = 0; i < edo.OctaveDivision; i++) yield return New<TEdo>(i);
    }
}
