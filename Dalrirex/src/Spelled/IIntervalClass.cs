/*
 * Gives spelled interval classes in an equal division of the octave (TEdo) their arithmetic as
 * default interface members: addition, reversal, distances, octave placement and enharmonic
 * respelling. Each operation works on a degree change taken modulo 7 and an enharmonic value taken
 * modulo TuningSystem.OctaveDivision, and turns the result back into a degree change and
 * alteration through TuningSystem before building a new IntervalClass<TEdo>. Transposition, the
 * distance methods and identity are built from Add, Reverse and IsConformedUnison. The two endless
 * orbits feed MinimizeAlterationEnharmonically. Ordering and equality come from shared comparer
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Continuous;
using Dalrirex.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
    public interface IIntervalClass<TEdo>
        : Dalrirex.Spelling.IIntervalClass,
        Dalrirex.Enharmonic.IIntervalClass<TEdo>,
        IConformedIntervalGroup<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IConformedIntervalGSpace<IInterval<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
        IIntervalGroup<IIntervalClass<TEdo>>,
        IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>,
        IAbstractlyConformed<IInterval<TEdo>, IIntervalClass<TEdo>>,
        IComparable<IIntervalClass<TEdo>>,
        IEquatable<IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        Fraction IGetEquivalenceRatio.EquivalenceRatio => TuningSystem.EquivalenceRatio;
        int IGetAlterationFraction.AlterationFraction => TuningSystem.AlterationFraction;

        /// <summary>
        /// The continuous value is derived from the equivalence ratio, the octave division and the
        /// conformed enharmonic value, so it depends only on the pitch and not on how it is
        /// spelled.
        /// </summary>
        double IGetConformedContinuousValue.ConformedContinuousValue =>
            Enh.GetContinuousValue(
                EquivalenceRatio,
                TuningSystem.OctaveDivision,
                ConformedEnharmonicValue
            );
        double IGetConformedContinuousValue.ConformedRoundedValue => Dalrirex.Continuous.Op.Round(ConformedContinuousValue);

        /// <summary>
        /// The degree is one-based: a degree change of 0 is degree 1 (unison), and a degree change
        /// of 4 is degree 5.
        /// </summary>
        [Obsolete]
        new int ConformedDegree => ConformedDegreeChange + 1;
        new bool IsConformedUnison => ((Dalrirex.Spelling.IIntervalClass)this).IsConformedUnison;
        bool IHasIdentityElement.IsIdentity => IsConformedUnison;

        /// <summary>
        /// The result is rebuilt from the summed degree and the summed pitch, with the alteration
        /// measured against that degree's unaltered enharmonic value, rather than by adding
        /// alterations directly.
        /// </summary>
        IIntervalClass<TEdo> IIntervalGroup<IIntervalClass<TEdo>>.Add(IIntervalClass<TEdo> other)
        {
            // Scalar components add independently
            int degreeChange = (ConformedDegreeChange + other.ConformedDegreeChange).Modulo(7);
            int baseEnharmonicValue = TuningSystem.GetEnharmonicValue(degreeChange);
            int enharmonicValue = (ConformedEnharmonicValue + other.ConformedEnharmonicValue).Modulo(TuningSystem.OctaveDivision);
            int alteration = TuningSystem.ConformedDistance(baseEnharmonicValue, enharmonicValue) * (degreeChange >= 0 ? 1 : -1);
            return new IntervalClass<TEdo>(degreeChange, alteration);
        }
        IIntervalClass<TEdo> IIntervalGroup<IIntervalClass<TEdo>>.Reverse() => Reverse();
        new IIntervalClass<TEdo> Reverse()
        {
            // Reversal negates both the degree change and the pitch, and Conform brings the pair
            // back into range as a degree change and alteration.
            var (degreeChange, alteration) = TuningSystem.Conform(-ConformedDegreeChange, -ConformedEnharmonicValue);
            return new IntervalClass<TEdo>(degreeChange, alteration);
        }
        IIntervalClass<TEdo> ITransposable<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
            this.Add(interval);

        IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetUnison() =>
            IntervalClass<TEdo>.Unison;
        /// <summary>
        /// Computes other + (−this), the step that leads from this class to other; GetIntervalFrom
        /// below is the mirror, this + (−other).
        /// </summary>
        IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalTo(IIntervalClass<TEdo> other) =>
            other.Add(Reverse());
        IIntervalClass<TEdo> IIntervalGSpace<IIntervalClass<TEdo>, IIntervalClass<TEdo>>.GetIntervalFrom(IIntervalClass<TEdo> other) =>
            this.Add(other.Reverse());

        IInterval<TEdo> IAbstractlyConformed<IInterval<TEdo>, IIntervalClass<TEdo>>.SetRange(int octaves) =>
            SetRange(octaves);
        /// <summary>
        /// Each octave adds 7 to the degree change, so a degree change of 2 with octave 1 gives 9.
        /// For negative octaves, the alteration is taken from the reversed class.
        /// </summary>
        new IInterval<TEdo> SetRange(int octave) =>
            new Interval<TEdo>(
                ConformedDegreeChange + octave * 7,
                (octave >= 0 ? this : Reverse()).ConformedAlteration
                );


        /// <summary>
        /// The sequence never ends, so callers must bound it. Each step lowers the degree by one
        /// while keeping the same pitch, so the alteration grows sharpwards.
        /// </summary>
        IEnumerable<IIntervalClass<TEdo>> OrbitEnharmonicallySharpwise()
        {
            var next = this;
            while (true)
            {
                yield return next;
                var (degreeChange, alteration) = TuningSystem.Conform(next.ConformedDegreeChange - 1, next.ConformedEnharmonicValue);
                next = new IntervalClass<TEdo>(degreeChange, alteration);
            }
        }
        /// <summary>
        /// The mirror of the sharpwise orbit: each step raises the degree by one at the same pitch,
        /// and it is just as endless.
        /// </summary>
        IEnumerable<IIntervalClass<TEdo>> OrbitEnharmonicallyFlatwise()
        {
            var next = this;
            while (true)
            {
                yield return next;
                var (degreeChange, alteration) = TuningSystem.Conform(next.ConformedDegreeChange + 1, next.ConformedEnharmonicValue);
                next = new IntervalClass<TEdo>(degreeChange, alteration);
            }
        }
        new IIntervalClass<TEdo> MinimizeAlterationEnharmonically()
        {
            if (ConformedAlteration == 0)
                return this;

            IEnumerable<IIntervalClass<TEdo>> orbit;
            // A flat spelling is walked sharpwise, and a sharp one flatwise, so that the
            // alteration moves toward zero.
            if (ConformedAlteration < 0)
                orbit = OrbitEnharmonicallySharpwise();
            else
                orbit = OrbitEnharmonicallyFlatwise();

            var prev = this;
            var prevAlter = Math.Abs(prev.ConformedAlteration);
            // Skip(1) drops this class, which is the first element each orbit yields. Because the
            // orbit is endless, the loop is left only through the return.
            foreach (var next in orbit.Skip(1))
            {
                var nextAlter = Math.Abs(next.ConformedAlteration);
                // The comparison is strict, so a tie ends the walk and keeps the earlier spelling.
                if (nextAlter < prevAlter)
                {
                    prev = next;
                    prevAlter = nextAlter;
                    continue;
                }
                return prev;
            }
            throw new Exception("Should never happen.");
        }

        new IIntervalClass<TEdo> GetNext(params IIntervalClass<TEdo>[] intervalClasses) =>
            GetNext(intervalClasses.AsEnumerable());
        /// <summary>
        /// Picks the candidate reached by the smallest upward step modulo the octave division. A
        /// candidate at the same pitch has distance 0 and wins. For example, from value 3 with
        /// candidates at 5 and 9, the distances are 2 and 6, so 5 is chosen.
        /// </summary>
        new IIntervalClass<TEdo> GetNext(IEnumerable<IIntervalClass<TEdo>> intervalClasses)
        {
            // Count() enumerates the sequence once and ArgMin enumerates it again, so a lazy
            // source is walked twice.
            if (intervalClasses.Count() == 0)
                throw new ArgumentException("Interval class list can't be empty.");

            var enharmonicValue = ConformedEnharmonicValue;
            var edo = TuningSystem;
            return intervalClasses.ArgMin(i => (i.ConformedEnharmonicValue - enharmonicValue).Modulo(edo.OctaveDivision));
        }
        new IIntervalClass<TEdo> GetPrevious(params IIntervalClass<TEdo>[] intervalClasses) =>
            GetPrevious(intervalClasses.AsEnumerable());
        new IIntervalClass<TEdo> GetPrevious(IEnumerable<IIntervalClass<TEdo>> intervalClasses)
        {
            if (intervalClasses.Count() == 0)
                throw new ArgumentException("Interval class list can't be empty.");

            var enharmonicValue = ConformedEnharmonicValue;
            var edo = TuningSystem;
            // ArgMax of the same upward distance yields the nearest candidate below. In the
            // example above, it would pick 9.
            return intervalClasses.ArgMax(i => (i.ConformedEnharmonicValue - enharmonicValue).Modulo(edo.OctaveDivision));
        }

        int IComparable<IIntervalClass<TEdo>>.CompareTo(IIntervalClass<TEdo> other) =>
            IntervalClassComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IIntervalClass<TEdo>>.Equals(IIntervalClass<TEdo> other) =>
            IntervalClassEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
