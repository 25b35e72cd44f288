/*
 * Tests general spelled prototype-chord shapes for equality, using the same interval-class and
 * shape equality comparers as the B variant.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public class VoiceChordPrototypeShapeEqualityComparer<TEdo> : VoiceChordPrototypeShapeEqualityComparerBase<IVoiceChordPrototypeShape<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Shared, stateless singleton used instead of creating new comparer instances.
        /// </summary>
        public static readonly VoiceChordPrototypeShapeEqualityComparer<TEdo> Instance = new();

        protected override IEqualityComparer<IIntervalClass<TEdo>> _classEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
        protected override IEqualityComparer<IVoiceChordBShape<TEdo>> _shapeEqualityComparer => VoiceChordShapeEqualityComparer<TEdo>.Instance;
    }
}
