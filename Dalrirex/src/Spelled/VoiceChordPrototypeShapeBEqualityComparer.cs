/*
 * Tests spelled prototype chords for equality by giving a generic base its interval-class and
 * shape equality comparers.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public class VoiceChordPrototypeShapeBEqualityComparer<TEdo> : VoiceChordPrototypeShapeBEqualityComparerBase<IVoiceChordPrototypeShapeB<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared instance serves the interface's default Equals, so equality matches direct
        /// comparer calls.
        /// </summary>
        public static readonly VoiceChordPrototypeShapeBEqualityComparer<TEdo> Instance = new();

        protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IVoiceChordBShape<TEdo>> _shapeEqualityComparer => VoiceChordShapeEqualityComparer<TEdo>.Instance;
    }
}
