/*
 * Pitch classes are identified by NoteName alone, and pitches add a Range that counts whole sevens
 * of note names. Intervals and transposition are delegated to Op, with GetIntervalFrom passing the
 * same pair in swapped order. Conform drops the range to give a PitchClass, and SetRange restores
 * one to give a Pitch. On a pitch, GetNext and GetPrevious place a given class in the nearest
 * range above or below that pitch.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

public interface IPitchClass :
    IAbstractlyConformedPitchSpace<IPitch, IInterval, IPitchClass, IIntervalClass> {
    NoteName NoteName { get; }

    /// <summary>
    /// Ignores range, unlike IPitch.Rank, so every pitch with the same note name shares this value.
    /// </summary>
    [Obsolete("Compare and sort directy on NoteName enum.")]
    public int Rank => (int)NoteName;

    // IIntervalGSpace<IPitchClass, IIntervalClass> Interface Implementation
    IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetUnison() => IntervalClass.Unison;
    IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetIntervalTo(IPitchClass other) => Op.GetIntervalBetween(this, other);
    IIntervalClass IIntervalGSpace<IPitchClass, IIntervalClass>.GetIntervalFrom(IPitchClass other) => Op.GetIntervalBetween(other, this);

    // ITransposable<IIntervalClass, IPitchClass> Interface Implementation
    IPitchClass ITransposable<IIntervalClass, IPitchClass>.Transpose(IIntervalClass interval) => Op.Transpose(this, interval);

    // IAbstractlyConformed<IPitch, IPitchClass> Interface Implementation
    IPitch IAbstractlyConformed<IPitch, IPitchClass>.SetRange(int range) =>
        new Pitch(this.NoteName, range);

    // IComparable Interface Implementation
    int IComparable<IPitchClass>.CompareTo(IPitchClass? other) => 
        PitchClassComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IPitchClass>.Equals(IPitchClass? other) =>
        PitchClassEqualityComparer.Instance.Equals(this, other);
}

public class PitchClassFormatter : IFormatter<IPitchClass> {
    public string Format(IPitchClass value) => value.NoteName.ToString();
}

public interface IPitch : IPitchClass,
    IAbstractlyConformablePitchSpace<IPitch, IInterval, IPitchClass, IIntervalClass>,
    IAbstractlyConformableIntervalGSpace<IPitch, IInterval, IPitchClass, IIntervalClass>,
    IGetRange
{
    /// <summary>
    /// Hides the class-level Rank by folding in the range: enum value 2 in range 4 gives 2 + 4*7 =
    /// 30.
    /// </summary>
    public new int Rank => (int)NoteName + Range * 7;

    // IIntervalGSpace Interface Implementation
    IInterval IIntervalGSpace<IPitch, IInterval>.GetUnison() => Interval.Unison;
    IInterval IIntervalGSpace<IPitch, IInterval>.GetIntervalTo(IPitch other) => Op.GetIntervalBetween(this, other);
    IInterval IIntervalGSpace<IPitch, IInterval>.GetIntervalFrom(IPitch other) => Op.GetIntervalBetween(other, this);

    // ITransposable Interface Implementation
    IPitch ITransposable<IInterval, IPitch>.Transpose(IInterval interval) => Op.Transpose(this, interval);

    // IConformable Interface Implementation
    IPitchClass IAbstractlyConformable<IPitch, IPitchClass>.Conform() => new PitchClass(this.NoteName);

    public IPitch GetNext(IPitchClass pitchClass) {
        // A higher NoteName stays in this range, and an equal or lower one moves up a range. So
        // the same note name yields the pitch one range above, never this pitch itself.
        var range = (pitchClass.NoteName > NoteName) ? this.Range : this.Range + 1;
        return new Pitch(pitchClass.NoteName, range);
    }

    public IPitch GetPrevious(IPitchClass pitchClass) {
        // Mirror of GetNext: an equal or higher NoteName drops a range, so the same note name
        // yields the pitch one range below.
        var range = (pitchClass.NoteName < NoteName) ? this.Range : this.Range - 1;
        return new Pitch(pitchClass.NoteName, range);
    }

    // IComparable Interface Implementation
    int IComparable<IPitch>.CompareTo(IPitch? other) => PitchComparer.Instance.Compare(this, other);

    // IEquatable Interface Implementation
    bool IEquatable<IPitch>.Equals(IPitch? other) =>
        PitchEqualityComparer.Instance.Equals(this, other);
}


public class PitchStandardFormatter : IFormatter<IPitch> {
    /// <summary>
    /// Writes the pitch-class text and then the range number, so a pitch in range 4 ends in the
    /// digit 4.
    /// </summary>
    public string Format(IPitch pitch) =>
        _pitchClassFormatter.Format(pitch.Conform()) +
        pitch.Range.ToString();

    private readonly IFormatter<IPitchClass> _pitchClassFormatter = new PitchClassFormatter();
}
