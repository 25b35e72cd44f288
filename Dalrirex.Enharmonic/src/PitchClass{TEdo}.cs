/*
 * Represents a pitch class in one equal division. The constructor takes the TEdo singleton, folds
 * the given step value modulo its OctaveDivision and derives the continuous value from the folded
 * count, and nothing changes after construction.
 */
using System.Diagnostics;

namespace Dalrirex.Enharmonic
{
    using Common;
    using Continuous;
    using Dalrirex.Core;
    using Dalrirex.Infra;

    [DebuggerDisplay("{ToString()}")]
    public partial class PitchClass<TEdo> : IPitchClass<TEdo>, IGetConformedEnharmonicValue where TEdo : IEdo<TEdo>
    {
        public Fraction EquivalenceRatio => TuningSystem.EquivalenceRatio;
        public TEdo TuningSystem { get; }
        public int ConformedEnharmonicValue { get; }
        public double ConformedContinuousValue { get; }

        /// <summary>
        /// Negative values are folded too, so with 12 steps -1 becomes 11.
        /// </summary>
        public PitchClass(int value)
        {
            // Read first because both the folding and the continuous value need its
            // OctaveDivision.
            TuningSystem = Edo.GetSingleton<TEdo>();
            ConformedEnharmonicValue = value.Modulo(TuningSystem.OctaveDivision);
            ConformedContinuousValue = Enh.GetContinuousValue(EquivalenceRatio, TuningSystem.OctaveDivision, ConformedEnharmonicValue);
        }

        public override string ToString() => ConformedEnharmonicValue.ToString();
    }
}
