/*
 * Defines a spelled, voiced chord prototype as a shape together with a root and a bass pitch
 * class, and gives default implementations for most of its members. The interval to the bass is
 * measured from Root to BassClass. Ordering and equality go to shared comparer instances.
 * Transposing builds a new prototype that keeps the shape.
 */
using System;
using Dalrirex.Enharmonic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordPrototypeB<TEdo>
        : IVoiceChordPrototypeShapeB<TEdo>
        , IVoiceChordPrototype<TEdo>
        , IVoiceChordPrototypeB<IInterval<TEdo>, IPitchClass<TEdo>, IVoiceChordBShape<TEdo>>
        , IHasVoices<IInterval<TEdo>>
        , IVoiceChordClassRB<TEdo>
        , ITransposable<IIntervalClass<TEdo>, IVoiceChordPrototypeB<TEdo>>
        , IEquatable<IVoiceChordPrototypeB<TEdo>>
        , IComparable<IVoiceChordPrototypeB<TEdo>>
        where TEdo : IEdo<TEdo>
    {
		/// <summary>
		/// Both interval-to-bass views return the same calculation, from Root up to BassClass.
		/// </summary>
		Dalrirex.Enharmonic.IIntervalClass<TEdo> IGetIntervalToBass<Dalrirex.Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);

		IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);

		#region Comparable

		int IComparable<IVoiceChordPrototypeB<TEdo>>.CompareTo(IVoiceChordPrototypeB<TEdo> other)
        {
            // Going through the shared comparer keeps this ordering the same as direct comparer
            // use.
            return VoiceChordPrototypeBComparer<TEdo>.Instance.Compare(this, other);
        }

		#endregion

        #region Equatable

        bool IEquatable<IVoiceChordPrototypeB<TEdo>>.Equals(IVoiceChordPrototypeB<TEdo> other)
        {
            return VoiceChordPrototypeBEqualityComparer<TEdo>.Instance.Equals(this, other);
        }

        #endregion

        /// <summary>
        /// The cast picks one base interface's member, so the hiding property resolves without
        /// ambiguity.
        /// </summary>
        new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;
        
        new IVoiceChordBShape<TEdo> Shape => ((IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IVoiceChordBShape<TEdo>>)this).Shape;

		/// <summary>
		/// Forwards to the typed Transpose below.
		/// </summary>
		IVoiceChordPrototypeB<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordPrototypeB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) { return Transpose(interval); }
        new IVoiceChordPrototypeB<TEdo> Transpose(IIntervalClass<TEdo> interval) 
        {
			// Root and bass move by the same interval, which preserves the interval between them.
			return VoiceChordPrototypeB<TEdo>.New(Shape, Root.Transpose(interval), BassClass.Transpose(interval));
		}
	}
}
