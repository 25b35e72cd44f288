/*
 * Defines the spelled chord prototype: a chord shape placed on a concrete root. The same shape is
 * also exposed through its enharmonic and shared generic views. Transposing, setting a bass and
 * re-expressing the chord relative to a pitch all build new objects from the current Shape and
 * Root, so the prototype itself is never changed. Ordering and equality are handed to shared
 * singleton comparers, so every implementing type sorts and matches the same way.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IChordPrototype<TEdo> :
	Dalrirex.Enharmonic.IChordPrototype<TEdo>,
	IChordPrototypeShape<TEdo>,
	IChordClassR<TEdo>,
	Dalrirex.Common.IChordPrototype<IInterval<TEdo>, IPitchClass<TEdo>, IChordBShape<TEdo>>,
	ITransposable<IIntervalClass<TEdo>, IChordPrototype<TEdo>>,
	IComparable<IChordPrototype<TEdo>>,
	IEquatable<IChordPrototype<TEdo>>
	where TEdo : IEdo<TEdo> {
	/// <summary>
	/// The enharmonic view of Shape returns the spelled Shape below, so every view of the prototype
	/// reports one shape.
	/// </summary>
	Dalrirex.Enharmonic.IChordBShape<TEdo> Dalrirex.Common.IChordPrototypeShape<Dalrirex.Enharmonic.IInterval<TEdo>,
		Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IChordBShape<TEdo>>.Shape => Shape;

	Dalrirex.Enharmonic.IChordBShape<TEdo> Dalrirex.Common.IChordPrototype<Dalrirex.Enharmonic.IInterval<TEdo>,
		Dalrirex.Enharmonic.IPitchClass<TEdo>, Dalrirex.Enharmonic.IChordBShape<TEdo>>.Shape => Shape;

	/// <summary>
	/// The actual value comes from the implementing type's generic-interface Shape; the cast only
	/// picks that member.
	/// </summary>
	new IChordBShape<TEdo> Shape =>
		((Dalrirex.Common.IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IChordBShape<TEdo>>)this).Shape;

	IChordPrototype<TEdo> ITransposable<IIntervalClass<TEdo>, IChordPrototype<TEdo>>.Transpose(
		IIntervalClass<TEdo> interval) => Transpose(interval);

	/// <summary>
	/// The shape is kept and only the root moves by the interval class, so every chord tone shifts
	/// by the same amount.
	/// </summary>
	new IChordPrototype<TEdo> Transpose(IIntervalClass<TEdo> interval) {
		return ChordPrototype<TEdo>.New(Shape, Root.Transpose(interval));
	}

	/// <summary>
	/// Shape and Root are kept as they are; the given bass is stored alongside them.
	/// </summary>
	IChordPrototypeB<TEdo> SetBass(IPitchClass<TEdo> bass) {
		return ChordPrototypeB<TEdo>.New(Shape, Root, bass);
	}

	/// <summary>
	/// The stored offset is taken from the given pitch to the root, so AbsolutelyFrom that pitch
	/// gives this prototype back.
	/// </summary>
	IRelativeChordPrototype<TEdo> RelativelyTo(IPitch<TEdo> pitch) {
		return RelativeChordPrototype<TEdo>.New(Shape, pitch.GetIntervalTo(Root));
	}

	/// <summary>
	/// Delegating to the singleton comparer keeps CompareTo consistent with sorting done through
	/// that comparer directly.
	/// </summary>
	int IComparable<IChordPrototype<TEdo>>.CompareTo(IChordPrototype<TEdo> other) =>
		ChordPrototypeComparer<TEdo>.Instance.Compare(this, other);

	bool IEquatable<IChordPrototype<TEdo>>.Equals(IChordPrototype<TEdo> other) =>
		ChordPrototypeEqualityComparer<TEdo>.Instance.Equals(this, other);
}
