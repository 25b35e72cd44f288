/*
 * Represents an interval modulo OctaveDivision in one equal division. The constructor fetches the
 * TEdo singleton, folds the step count into that range and derives the continuous value from the
 * folded count. Both values are fixed once the object is built, and ToString shows only the folded
 * count.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic
{
    [DebuggerDisplay("{ToString()}")]
    public partial class IntervalClass<TEdo> : IIntervalClass<TEdo>, IGetConformedEnharmonicValue where TEdo : IEdo<TEdo>
    {
        public Fraction EquivalenceRatio => TuningSystem.EquivalenceRatio;
        public TEdo TuningSystem { get; }
        public int ConformedEnharmonicValue { get; }
        public double ConformedContinuousValue { get; }

        /// <summary>
        /// The value is folded into 0 to OctaveDivision-1, so intervals an octave apart compare
        /// equal.
        /// </summary>
        public IntervalClass(int valueChange)
        {
            TuningSystem = Edo.GetSingleton<TEdo>();
            ConformedEnharmonicValue = valueChange.Modulo(TuningSystem.OctaveDivision);
            // Uses the folded count, so with 12 steps the inputs 14 and 2 give the same continuous
            // value.
            ConformedContinuousValue = Enh.GetContinuousValue(EquivalenceRatio, TuningSystem.OctaveDivision, ConformedEnharmonicValue);
        }

        public override string ToString() => ConformedEnharmonicValue.ToString();
    }
}
