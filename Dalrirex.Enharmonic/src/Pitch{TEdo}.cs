/*
 * A pitch stored as a step count in TEdo, with its continuous value computed at construction.
 * Range gives the octave it lies in, and ToString shows both values as value|range.
 */
using System.Diagnostics;

namespace Dalrirex.Enharmonic
{
    using Common;
    using Continuous;
    using Dalrirex.Core;
    using Dalrirex.Infra;

    [DebuggerDisplay("{ToString()}")]
    public partial class Pitch<TEdo> : PitchClass<TEdo>, IPitch<TEdo>, IGetEnharmonicValue, IGetRange
        where TEdo : IEdo<TEdo>
    {
        public int EnharmonicValue { get; }
        public double ContinuousValue { get; }

        public Pitch(int value) : base(value)
        {
            EnharmonicValue = value;
            ContinuousValue = Enh.GetContinuousValue(EquivalenceRatio, TuningSystem.OctaveDivision, EnharmonicValue);
        }

        /// <summary>
        /// The octave index is the step count divided by OctaveDivision.
        /// </summary>
        public int Range => (EnharmonicValue).Quotient(TuningSystem.OctaveDivision);

        public override string ToString() => $"{EnharmonicValue}|{Range}";
    }
}
