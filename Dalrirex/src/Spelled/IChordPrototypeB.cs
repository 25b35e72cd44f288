/*
 * Adds a bass class to a spelled chord prototype and supplies its behavior through default
 * interface members. The bass interval is measured from the root. Transposing moves root and bass
 * together, and RelativelyTo restates both as intervals from a given pitch. Ordering and equality
 * defer to the static ChordPrototypeB comparers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public interface IChordPrototypeB<TEdo>
	: Enharmonic.IChordPrototypeB<TEdo>,
		IChordPrototypeShapeB<TEdo>,
		IChordPrototype<TEdo>,
		IChordClassRB<TEdo>,
		Common.IChordPrototypeB<IInterval<TEdo>, IPitchClass<TEdo>, IChordBShape<TEdo>>,
		ITransposable<IIntervalClass<TEdo>, IChordPrototypeB<TEdo>>,
		IComparable<IChordPrototypeB<TEdo>>,
		IEquatable<IChordPrototypeB<TEdo>>
	where TEdo : IEdo<TEdo>
{
	Enharmonic.IIntervalClass<TEdo> Common.IGetIntervalToBass<Enharmonic.IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);
	IIntervalClass<TEdo> Common.IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass => Root.GetIntervalTo(BassClass);
	/// <summary>
	/// These rebind names inherited from several parent interfaces to one chosen parent's member,
	/// so BassClass and Shape resolve unambiguously.
	/// </summary>
	new IPitchClass<TEdo> BassClass => ((Common.IGetBassClass<IPitchClass<TEdo>>)this).BassClass;
	new IChordBShape<TEdo> Shape => ((Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;

	new IChordPrototypeB<TEdo> Transpose(IIntervalClass<TEdo> interval)
	{
		// Builds a new prototype rather than changing this one, and the root-to-bass interval
		// stays the same because both move by the same amount.
		return ChordPrototypeB<TEdo>.New(Shape, Root.Transpose(interval), BassClass.Transpose(interval));
	}

	IChordPrototypeB<TEdo> ITransposable<IIntervalClass<TEdo>, IChordPrototypeB<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
	{
		return Transpose(interval);
	}

	/// <summary>
	/// The root and bass intervals are both measured from the pitch, so AbsolutelyFrom that pitch
	/// gives this prototype back.
	/// </summary>
	IRelativeChordPrototypeB<TEdo> RelativelyTo(IPitch<TEdo> pitch)
	{
		return RelativeChordPrototypeB<TEdo>.New(Shape, pitch.GetIntervalTo(Root), pitch.GetIntervalTo(BassClass));
	}

	int IComparable<IChordPrototypeB<TEdo>>.CompareTo(IChordPrototypeB<TEdo>? other)
	{
		return ChordPrototypeBComparer<TEdo>.Instance.Compare(this, other);
	}

	bool IEquatable<IChordPrototypeB<TEdo>>.Equals(IChordPrototypeB<TEdo>? other)
	{
		return ChordPrototypeBEqualityComparer<TEdo>.Instance.Equals(this, other);
	}
}
