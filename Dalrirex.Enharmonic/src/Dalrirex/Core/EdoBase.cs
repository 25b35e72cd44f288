/*
 * Provides the shared arithmetic for an equal division of the octave. Derived types supply the
 * division count, the alteration fraction and the natural step table. This base maps scale degrees
 * to step counts, wraps values into centered ranges and converts alterations between tuning
 * systems. Degree arithmetic works in sevens, so GetEnharmonicValue and Conform index NaturalSteps
 * only with 0 to 6.
 */
using System;
using System.Collections.Generic;

namespace Dalrirex.Core
{
    using Dalrirex.Infra;
    using Enharmonic;
    using Dalrirex.Common;
    using Continuous;

    public abstract class EdoBase<TEdo> : IEdo<TEdo> where TEdo : IEdo<TEdo>
    {
        public abstract int OctaveDivision { get; }
        public abstract int AlterationFraction { get; }
        public abstract IReadOnlyList<int> NaturalSteps { get; }
        public Fraction EquivalenceRatio => _equivalenceRatio;

        private double? _stepRatio = null;
        /// <summary>
        /// Computed on first read and cached, from the ratio of 2 divided into OctaveDivision
        /// steps, taking one step.
        /// </summary>
        public double StepRatio => _stepRatio ??= Enh.GetContinuousValue(EquivalenceRatio, OctaveDivision, 1);

        public int MapDegree(int degree)
        {
            // Degrees outside NaturalSteps throw instead of wrapping.
            if (degree < 0 || degree >= NaturalSteps.Count)
            {
                throw new NotImplementedException($"Invalid degree type [{ degree}].");
            }

            return NaturalSteps[degree];
        }

        public int GetEnharmonicValue(NoteName noteName) => MapDegree((int)noteName);

        public int GetEnharmonicValue(int degreeChange)
        {
            // Example: -9 has magnitude 9, giving one octave plus degree 2, so the result is
            // -(OctaveDivision + NaturalSteps[2]). The sign is restored last so that descending
            // changes mirror ascending ones.
            int degreeMag = Math.Abs(degreeChange);
            int octaves = degreeMag.Quotient(7);
            int naturalSteps = MapDegree(degreeMag.Modulo(7));
            return ((octaves * OctaveDivision) + naturalSteps) * Math.Sign(degreeChange);
        }

        /// <summary>
        /// Gets the conformed result of two enharmonic values separated by a certain degree change.
        /// </summary>
        public (int Degree, int Value) Conform(int degreeChange, int enharmonicValue)
        {
            int degree = degreeChange.Modulo(7);
            int degreeEnharmonic = GetEnharmonicValue(degree);
            int modEnharmonicChange = enharmonicValue.Modulo(OctaveDivision);

            // Get the distance between [modEnharmonicChange] and [degreeEnharmonic], and return the result conformed into the
            // interval [-OctaveDivision/2, OctaveDivision/2].
            int conformBase = OctaveDivision / 2;
            // Shifting by conformBase before the modulo and back after it centers the result. With
            // 12 divisions, 11 against a degree value of 0 gives (11 + 6) mod 12 - 6 = -1, and
            // results fall in -6 to 5.
            int conformedValue = (modEnharmonicChange - degreeEnharmonic + conformBase).Modulo(OctaveDivision) - conformBase;

            return (degree, conformedValue);
        }

        public int ConformedDistance(int fst, int snd)
        {
            // Applies the same centering as Conform to the raw difference snd - fst.
            int diff = snd - fst;
            int conformBase = OctaveDivision / 2;
            return (diff + conformBase).Modulo(OctaveDivision) - conformBase;
        }

        /// <inheritdoc />
        public bool IsReinterpretableIn<TTargetEdo>() where TTargetEdo : IEdo<TTargetEdo> => Edo.GetSingleton<TTargetEdo>().AlterationFraction % AlterationFraction == 0;

        /// <inheritdoc />
        public int GetAlterationScalingTo<TTargetEdo>() where TTargetEdo : IEdo<TTargetEdo> => Edo.GetSingleton<TTargetEdo>().AlterationFraction / AlterationFraction;

        /// <inheritdoc />
        public bool IsInterpretable(IGetAlterationFraction spelling) => AlterationFraction % spelling.AlterationFraction == 0;

        /// <inheritdoc />
        public int ScaleAlteration(int alterationFraction, int alteration)
        {
            // Decimal division keeps fractional steps: a source fraction of 2 against this
            // fraction of 4 gives 0.5, so alteration 1 becomes 2. Math.Round on decimal rounds
            // halves to even.
            var alterationStep = (decimal)alterationFraction / AlterationFraction;
            return (int)Math.Round(alteration / alterationStep);
        }

        protected EdoBase()
        {

        }

        /// <summary>
        /// Static, so there is one value for each closed TEdo type. The value 2 makes the octave
        /// the interval of equivalence.
        /// </summary>
        private static Fraction _equivalenceRatio = 2;
    }
}
