/*
 * Models a spelled prototype chord: a voice-chord shape paired with a bass interval class. The
 * interface's default members hand comparison and equality to the singleton comparers declared
 * alongside it. The class keeps the shape and passes the shape's voices and the bass to its base.
 * It supplies the base with interval and interval-class comparers.
 */
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordPrototypeShapeB<TEdo> : IVoiceChordPrototypeShape<TEdo>, IVoiceChordClassRShapeB<TEdo>, Common.IVoiceChordPrototypeShapeB<IInterval<TEdo>, IIntervalClass<TEdo>, IVoiceChordBShape<TEdo>>, IComparable<IVoiceChordPrototypeShapeB<TEdo>>, IEquatable<IVoiceChordPrototypeShapeB<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Ordering is delegated to the shared singleton comparer, so every instance sorts by the
        /// same rules.
        /// </summary>
        int IComparable<IVoiceChordPrototypeShapeB<TEdo>>.CompareTo(IVoiceChordPrototypeShapeB<TEdo> other)
        {
            return VoiceChordPrototypeShapeBComparer<TEdo>.Instance.Compare(this, other);
        }

        /// <summary>
        /// Equality goes through the shared equality comparer, so it matches the rules the comparer
        /// types use.
        /// </summary>
        bool IEquatable<IVoiceChordPrototypeShapeB<TEdo>>.Equals(IVoiceChordPrototypeShapeB<TEdo> other)
        {
            return VoiceChordPrototypeShapeBEqualityComparer<TEdo>.Instance.Equals(this, other);
        }

        /// <summary>
        /// The Enharmonic interval-to-bass view reads the same value as the IVoiceChordClassRShapeB
        /// view.
        /// </summary>
        Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => ((IVoiceChordClassRShapeB<TEdo>)this).IntervalToBass;
    }

    public class VoiceChordPrototypeShapeB<TEdo> : VoiceChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IVoiceChordPrototypeShapeB<TEdo>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// These comparers let the base compare tones and tone classes without knowing they are
        /// spelled intervals.
        /// </summary>
        protected override IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

        protected override IComparer<IInterval<TEdo>> ToneComparer => IntervalComparer<TEdo>.Instance;
        protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
        public override IVoiceChordBShape<TEdo> Shape => _shape;
        private readonly IVoiceChordBShape<TEdo> _shape;

        /// <summary>
        /// The constructor is private, so this factory is the only way to build an instance.
        /// </summary>
        public static IVoiceChordPrototypeShapeB<TEdo> New(IVoiceChordBShape<TEdo> shape, IIntervalClass<TEdo> bass)
        {
            return new VoiceChordPrototypeShapeB<TEdo>(shape, bass);
        }

        /// <summary>
        /// Reading shape.Voices means a null shape throws before the base constructor runs.
        /// </summary>
        private VoiceChordPrototypeShapeB(IVoiceChordBShape<TEdo> shape, IIntervalClass<TEdo> bass) : base(shape.Voices, bass)
        {
            _shape = shape;
        }

        /// <summary>
        /// Both explicit interface members return the inherited IntervalToBass, so every view
        /// reports one value.
        /// </summary>
        IIntervalClass<TEdo> IVoiceChordClassRShapeB<TEdo>.IntervalToBass => IntervalToBass;
        IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => IntervalToBass;
    }
}
