/*
 * Extension methods that carry chord shapes and prototypes from one TEdo type to another by
 * reinterpreting their intervals, rebuild a chord so each tone is placed from the one before it,
 * and swap the third of a prototype shape for suspended seconds or fourths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Generic;

namespace Dalrirex.Spelled;

public static class ChordsExtensions
{
    /// <summary>
    /// The shape and the interval to the bass are reinterpreted separately, then paired again in
    /// the target prototype.
    /// </summary>
    public static IChordPrototypeShapeB<TTargetEdo> ReinterpretIn<TEdo, TTargetEdo>(
        this IChordPrototypeShapeB<TEdo> prototype) where TEdo : IEdo<TEdo> where TTargetEdo : IEdo<TTargetEdo> =>
        ChordPrototypeShapeB<TTargetEdo>.New(prototype.Shape.ReinterpretIn<TEdo, TTargetEdo>(),
            IntervalClass.InterpretIn<TTargetEdo>(prototype.IntervalToBass));

    public static IChordPrototypeShape<TTargetEdo> ReinterpretIn<TEdo, TTargetEdo>(
        this IChordPrototypeShape<TEdo> prototype) where TEdo : IEdo<TEdo> where TTargetEdo : IEdo<TTargetEdo> =>
        ChordPrototypeShape<TTargetEdo>.New(prototype.Shape.ReinterpretIn<TEdo, TTargetEdo>());

    public static IChordBShape<TTargetEdo> ReinterpretIn<TEdo, TTargetEdo>(this IChordBShape<TEdo> chord)
        where TEdo : IEdo<TEdo>
        where TTargetEdo : IEdo<TTargetEdo> =>
        ChordBShape<TTargetEdo>.New(chord.Intervals.Select(Interval.InterpretIn<TTargetEdo>));

    /// <summary>
    /// Each later tone is placed with GetNext from the tone placed just before it, so the result
    /// depends on the order of Tones. The first entry of Tones is skipped because the bass already
    /// fills that slot.
    /// </summary>
    public static IChord<TEdo> Compactify<TEdo>(this IChord<TEdo> chord) where TEdo : IEdo<TEdo>
    {
        List<IPitch<TEdo>> tones = [chord.Bass,];
        IPitch<TEdo> current = chord.Bass;

        foreach (IPitch<TEdo> tone in chord.Tones.Skip(1))
        {
            current = current.GetNext(tone);
            tones.Add(current);
        }

        return Chord<TEdo>.New(tones);
    }

    public static IChordPrototypeShape<TEdo> Suspend<TEdo>(this IChordPrototypeShape<TEdo> chord,
        SecondSuspension? secondSuspension = SecondSuspension.None,
        FourthSuspension? fourthSuspension = FourthSuspension.None) where TEdo : IEdo<TEdo>
    {
        // A null argument does not equal None, so it skips this early return, and the intervals
        // with a DegreeChange of 2 or -2 are still dropped.
        if (secondSuspension == SecondSuspension.None && fourthSuspension == FourthSuspension.None)
        {
            return chord;
        }

        List<IInterval<TEdo>> intervals = chord.Shape.Intervals
            .Where(i => Math.Abs(i.DegreeChange) != 2)
            .ToList();
        INamedIntervals<TEdo> ivls = NamedIntervals.Get<TEdo>();

        if (secondSuspension == SecondSuspension.Sus2)
        {
            // Remove does nothing when the ninth is absent, and the second is appended anyway.
            intervals.Remove(ivls.Major9th);
            intervals.Add(ivls.Major2nd);
        }
        else if (secondSuspension == SecondSuspension.SusFlat2)
        {
            intervals.Remove(ivls.Minor9th);
            intervals.Add(ivls.Minor2nd);
        }

        if (fourthSuspension == FourthSuspension.Sus4)
        {
            intervals.Remove(ivls.Perfect11th);
            intervals.Add(ivls.Perfect4th);
        }

        if (fourthSuspension == FourthSuspension.SusSharp4)
        {
            intervals.Remove(ivls.Augmented11th);
            intervals.Add(ivls.Augmented4th);
        }

        return ChordPrototypeShape<TEdo>.New(ChordBShape<TEdo>.New(intervals));
    }
}
