/*
 * Supplies default implementations for spelled pitch classes in an equal division of the octave.
 * Tuning figures come from TuningSystem, while transposition and interval measurement lift pitch
 * classes to pitches with SetRange, compute there, and Conform back. Two endless orbits respell a
 * pitch class on neighbouring note names while keeping its conformed enharmonic value.
 * MinimizeAlterationEnharmonically walks one of those orbits, and GetNext and GetPrevious pick the
 * nearest candidate by note-name distance. Comparison and equality hand off to shared comparer
 * instances.
 */
using Dalrirex.Enharmonic;
using Dalrirex.Core;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Infra;

using Dalrirex.Spelled;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;


public interface IPitchClass<TEdo> : Spelling.IPitchClass, Enharmonic.IPitchClass<TEdo>, Dalrirex.Common.IConformedPitchSpace<IPitch<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    Fraction IGetEquivalenceRatio.EquivalenceRatio => TuningSystem.EquivalenceRatio;

    int IGetAlterationFraction.AlterationFraction => TuningSystem.AlterationFraction;

    /// <summary>
    /// The continuous value is derived from the equivalence ratio, the octave division and the
    /// conformed enharmonic value, and ConformedRoundedValue rounds that same figure.
    /// </summary>
    double IGetConformedContinuousValue.ConformedContinuousValue => Enh.GetContinuousValue(this.EquivalenceRatio, TuningSystem.OctaveDivision, this.ConformedEnharmonicValue);
    double IGetConformedContinuousValue.ConformedRoundedValue => Continuous.Op.Round(ConformedContinuousValue);

    /// <summary>
    /// Both operands are placed in range 0 and transposed as pitches; Conform then drops the range
    /// again, so the result is a pitch class whatever range the sum lands in.
    /// </summary>
    IPitchClass<TEdo> ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => ((ITransposable<IInterval<TEdo>, IPitch<TEdo>>)this.SetRange(0)).Transpose(interval.SetRange(0)).Conform();

    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetUnison() => IntervalClass<TEdo>.Unison;
    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalFrom(IPitchClass<TEdo> other) => other.GetIntervalTo(this);
    /// <summary>
    /// The other pitch class is placed one range above this one before measuring as pitches;
    /// GetIntervalFrom reuses this with the operands swapped.
    /// </summary>
    IIntervalClass<TEdo> IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalTo(IPitchClass<TEdo> other) => ((IIntervalGSpace<IPitch<TEdo>, IInterval<TEdo>>)this.SetRange(0)).GetIntervalTo(other.SetRange(1));

    /// <summary>
    /// Keeps note name and alteration and only attaches the range; the explicit member below
    /// forwards here so both interface views build the pitch the same way.
    /// </summary>
    new IPitch<TEdo> SetRange(int range) => new Pitch<TEdo>(range, this.NoteName, this.Alteration);
    IPitch<TEdo> Dalrirex.Common.IAbstractlyConformed<IPitch<TEdo>, IPitchClass<TEdo>>.SetRange(int range) => SetRange(range);



    /// <summary>
    /// Endless sequence that yields this pitch class first, then respells each previous one on the
    /// note name below (index minus 1, modulo 7), which raises the alteration; callers must stop it
    /// themselves.
    /// </summary>
    IEnumerable<IPitchClass<TEdo>> OrbitEnharmonicallySharpwise()
    {
        IPitchClass<TEdo> c = this;
        IPitchClass<TEdo> d;
        yield return c;
        while (true)
        {
            var noteName = (NoteName)(((int)c.NoteName - 1).Modulo(7));
            var enharmonicValue = c.TuningSystem.GetEnharmonicValue(noteName);
            var halfOctave = c.TuningSystem.OctaveDivision / 2;
            var conformedEnh = c.ConformedEnharmonicValue;
            // Alteration that keeps the conformed enharmonic value on the new note name, shifted
            // by half an octave before and after the modulo. Example with OctaveDivision 12,
            // conformed value 3 and note-name value 2: (3 - 2 + 6) modulo 12 - 6 = 1.
            var normalizedEnh = (conformedEnh - enharmonicValue + halfOctave).Modulo(c.TuningSystem.OctaveDivision) - halfOctave;
            d = new PitchClass<TEdo>(noteName, normalizedEnh);
            yield return d;
            c = d;
        }
    }
    /// <summary>
    /// Mirror of the sharpwise orbit: each step moves to the note name above (index plus 1), which
    /// lowers the alteration.
    /// </summary>
    IEnumerable<IPitchClass<TEdo>> OrbitEnharmonicallyFlatwise()
    {
        IPitchClass<TEdo> c = this;
        IPitchClass<TEdo> d;
        yield return c;
        while (true)
        {
            var noteName = (NoteName)(((int)c.NoteName + 1).Modulo(7));
            var enharmonicValue = c.TuningSystem.GetEnharmonicValue(noteName);
            var halfOctave = c.TuningSystem.OctaveDivision / 2;
            var conformedEnh = c.ConformedEnharmonicValue;
            var normalizedEnh = (conformedEnh - enharmonicValue + halfOctave).Modulo(c.TuningSystem.OctaveDivision) - halfOctave;
            d = new PitchClass<TEdo>(noteName, normalizedEnh);
            yield return d;
            c = d;
        }
    }

    /// <summary>
    /// A negative alteration is walked sharpwise and a positive one flatwise, so each step moves it
    /// toward zero. The search is greedy: a respelling is taken only while its absolute alteration
    /// is strictly smaller, and the first one that is not ends the search, so on a tie the earlier
    /// spelling wins. Because the orbits never end, the loop leaves only through its return.
    /// </summary>
    public IPitchClass<TEdo> MinimizeAlterationEnharmonically()
    {
        if (this.Alteration == 0)
        {
            return this;
        }
        IEnumerable<IPitchClass<TEdo>> separateEnharmonicProgression;
        if (this.Alteration < 0)
        {
            separateEnharmonicProgression = OrbitEnharmonicallySharpwise();
        }
        else
        {
            separateEnharmonicProgression = OrbitEnharmonicallyFlatwise();
        }

        IPitchClass<TEdo> c = this;
        var cN = Math.Abs(c.Alteration);
        // Skip(1) drops the starting pitch class, which every orbit yields first.
        foreach (var item in separateEnharmonicProgression.Skip(1))
        {
            var itemN = Math.Abs(item.Alteration);
            if (itemN < cN)
            {
                c = item;
                cN = itemN;
            }
            else
            {
                return c;
            }
        }
        throw new Exception("Should never happen.");
    }


    public IPitchClass<TEdo> GetNext(params IPitchClass<TEdo>[] pitchClasses) => GetNext(pitchClasses.AsEnumerable());

    /// <summary>
    /// Each candidate's distance is its rank minus this rank, modulo 7; the group with the smallest
    /// distance wins, and within it the lowest alteration. A candidate of equal rank has distance 0
    /// and is therefore preferred. Example: with this at rank 2 and candidates at ranks 2 and 4,
    /// the distances are 0 and 2, so the rank-2 candidate is returned.
    /// </summary>
    public IPitchClass<TEdo> GetNext(IEnumerable<IPitchClass<TEdo>> pitchClasses)
    {
        if (pitchClasses.Count() == 0)
            throw new ArgumentException("Pitch class list can't be empty.");

        int genericValue = this.Rank;

        return pitchClasses.Select(p => new { ConformedPitch = p, GenericDistance = (p.Rank - genericValue).Modulo(7) })
            .GroupBy(o => o.GenericDistance)
            .OrderBy(g => g.Key)
            .First()
            .Select(o => o.ConformedPitch)
            .OrderBy(p => p.Alteration)
            .First();
    }

    public IPitchClass<TEdo> GetPrevious(params IPitchClass<TEdo>[] pitchClasses) => GetPrevious(pitchClasses.AsEnumerable());

    /// <summary>
    /// Same selection with the distance measured the other way (this rank minus candidate rank,
    /// modulo 7), and ties go to the highest alteration instead.
    /// </summary>
    public IPitchClass<TEdo> GetPrevious(IEnumerable<IPitchClass<TEdo>> pitchClasses)
    {
        if (pitchClasses.Count() == 0)
            throw new ArgumentException("Pitch class list can't be empty.");

        int genericValue = this.Rank;

        return pitchClasses.Select(p => new { ConformedPitch = p, GenericDistance = (genericValue - p.Rank).Modulo(7) })
            .GroupBy(o => o.GenericDistance)
            .OrderBy(g => g.Key)
            .First()
            .Select(o => o.ConformedPitch)
            .OrderByDescending(p => p.Alteration)
            .First();
    }

    int IComparable<IPitchClass<TEdo>>.CompareTo(IPitchClass<TEdo>? other) => PitchClassComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IPitchClass<TEdo>>.Equals(IPitchClass<TEdo>? other) => PitchClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}
