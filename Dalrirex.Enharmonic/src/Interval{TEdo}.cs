/*
 * An interval measured in steps of TEdo. It keeps its step count together with a continuous value
 * computed once at construction, and Range counts the whole octaves it spans.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic
{
    [DebuggerDisplay("{ToString()}")]
    public partial class Interval<TEdo> : IntervalClass<TEdo>, IInterval<TEdo>, IGetEnharmonicValue, IGetRange
        where TEdo : IEdo<TEdo>
    {
        public int EnharmonicValue { get; }
        public double ContinuousValue { get; }

        // IGetRange
        public int Range => (EnharmonicValue).Quotient(TuningSystem.OctaveDivision);

        /// <summary>
        /// Internal, so intervals are created only within this assembly. The step count goes to the
        /// interval-class base and is also stored here as given.
        /// </summary>
        internal Interval(int valueChange) : base(valueChange)
        {
            EnharmonicValue = valueChange;
            ContinuousValue = Enh.GetContinuousValue(EquivalenceRatio, TuningSystem.OctaveDivision, EnharmonicValue);
        }

        public override string ToString() => EnharmonicValue.ToString();
    }
}
