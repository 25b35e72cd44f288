/*
 * Interval classes, intervals with the octave factored out, are handled through
 * ConformedEnharmonicValue and the tuning's OctaveDivision. Add and Reverse build new
 * IntervalClass values from summed or negated conformed steps, and SetRange turns a class back
 * into a full interval. GetNext and GetPrevious search a list of candidates cyclically around the
 * octave, and IInterval's octave-aware stepping is built on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Common;
using Dalrirex.Continuous;

namespace Dalrirex.Enharmonic;

public interface IIntervalClass<TEdo> :
    Continuous.IIntervalClass, 
    IConformedIntervalGroup<IInterval<TEdo>, IIntervalClass<TEdo>>,
    IConformedIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
    IGetConformedEnharmonicValue,
    IGetTuningSystem<TEdo>
    where TEdo : IEdo<TEdo> 
{

    bool IsConformedUnison => ConformedEnharmonicValue == 0;

    IIntervalClass<TEdo> IIntervalGroup<IIntervalClass<TEdo>>.Add(IIntervalClass<TEdo> other) => new IntervalClass<TEdo>(ConformedEnharmonicValue + other.ConformedEnharmonicValue);
    IIntervalClass<TEdo> IIntervalGroup<IIntervalClass<TEdo>>.Reverse() => Reverse();
    public IIntervalClass<TEdo> Reverse() => new IntervalClass<TEdo>(-ConformedEnharmonicValue);

    IIntervalClass<TEdo> ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Add(interval);
    IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetUnison() => Enharmonic.IntervalClass.Unison<TEdo>();
    IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalTo(IIntervalClass<TEdo> other) => Reverse().Add(other);
    IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalFrom(IIntervalClass<TEdo> other) => Add(other.Reverse());

    IInterval<TEdo> IAbstractlyConformed<IInterval<TEdo>, IIntervalClass<TEdo>>.SetRange(int octaves) => SetRange(octaves);
    /// <summary>
    /// The result is the class value plus whole octaves: conformed 4 with 2 octaves in 12-EDO
    /// yields the interval 28.
    /// </summary>
    public IInterval<TEdo> SetRange(int octaves) => Enharmonic.Interval.New<TEdo>(ConformedEnharmonicValue + octaves * ((IGetTuningSystem<TEdo>)this).TuningSystem.OctaveDivision);

    public IIntervalClass<TEdo> GetNext(params IIntervalClass<TEdo>[] intervalClasses) => GetNext(intervalClasses.AsEnumerable());
    public IIntervalClass<TEdo> GetNext(IEnumerable<IIntervalClass<TEdo>> intervalClasses) {
        if (intervalClasses.Count() == 0) throw new ArgumentException("Interval class list can't be empty.");
        var enharmonicValue = ConformedEnharmonicValue;
        var edoSystem = ((IGetTuningSystem<TEdo>)this).TuningSystem;
        // Each candidate scores its upward distance from this class minus one, taken modulo the
        // octave, and the lowest score wins. In 12-EDO, starting from 4, candidates 7 and 9 score
        // 2 and 4, so 7 is chosen. A candidate equal to this class scores 11, so it wins only when
        // no other candidate lies ahead.
        return intervalClasses.ArgMin(i => (i.ConformedEnharmonicValue - enharmonicValue - 1).Modulo(edoSystem.OctaveDivision));
    }

    public IIntervalClass<TEdo> GetPrevious(params IIntervalClass<TEdo>[] intervalClasses) => GetPrevious(intervalClasses.AsEnumerable());
    public IIntervalClass<TEdo> GetPrevious(IEnumerable<IIntervalClass<TEdo>> intervalClasses) {
        if (intervalClasses.Count() == 0) throw new ArgumentException("Interval class list can't be empty.");
        var enharmonicValue = ConformedEnharmonicValue;
        var edoSystem = ((IGetTuningSystem<TEdo>)this).TuningSystem;
        // The largest upward distance wins, which is the nearest class below. From 0 in 12-EDO,
        // candidates 7 and 9 score 7 and 9, so 9 is chosen, and a candidate equal to this class
        // scores 0.
        return intervalClasses.ArgMax(i => (i.ConformedEnharmonicValue - enharmonicValue).Modulo(edoSystem.OctaveDivision));
    }

    int IComparable<IIntervalClass<TEdo>>.CompareTo(IIntervalClass<TEdo>? other) => IntervalClassComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IIntervalClass<TEdo>>.Equals(IIntervalClass<TEdo>? other) => IntervalClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public static class IntervalClass {
    public static IIntervalClass<TEdo> New<TEdo>(int value) where TEdo : IEdo<TEdo> => new IntervalClass<TEdo>(value);
    public static IIntervalClass<TEdo> Unison<TEdo>() where TEdo : IEdo<TEdo> => new IntervalClass<TEdo>(0);
    /// <summary>
    /// Classes are yielded lazily, one for each step from 0 up to the singleton's OctaveDivision
    /// minus 1.
    /// </summary>
    public static IEnumerable<IIntervalClass<TEdo>> All<TEdo>() where TEdo : IEdo<TEdo> {
        var edo = Edo.GetSingleton<TEdo>();
        for (int i = 0; i < edo.OctaveDivision; i++) {
            yield return New<TEdo>(i);
        }
    }
}
