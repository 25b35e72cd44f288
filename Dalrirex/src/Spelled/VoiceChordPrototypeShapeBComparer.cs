/*
 * Orders spelled prototype chords by plugging interval-class and voice-chord-shape comparers into
 * a generic base comparer.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public class VoiceChordPrototypeShapeBComparer<TEdo> : VoiceChordPrototypeShapeBComparerBase<IVoiceChordPrototypeShapeB<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// One shared, stateless instance serves the interface's default CompareTo.
        /// </summary>
        public static readonly VoiceChordPrototypeShapeBComparer<TEdo> Instance = new();

        protected override IComparer<IIntervalClass<TEdo>> _classComparer => IntervalClassComparer<TEdo>.Instance;
        protected override IComparer<IVoiceChordBShape<TEdo>> _shapeComparer => VoiceChordShapeComparer<TEdo>.Instance;
    }
}
