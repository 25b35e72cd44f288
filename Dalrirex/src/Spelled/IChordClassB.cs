/*
 * Gives default behavior to spelled chord classes with a bass. It transposes them, re-expresses
 * them as intervals from a reference, and adds a root or a soprano. Each of these builds a new
 * object through a factory and leaves this one unchanged. Comparison and equality go through the
 * singleton comparers.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;

namespace Dalrirex.Spelled;

public interface IChordClassB<TEdo>:
	Enharmonic.IChordClassB<TEdo>,
	Spelling.IChordClassB,
	IChordClass<TEdo>,
	Common.IChordClassB<IPitchClass<TEdo>>,
	IGetBassClass<IPitchClass<TEdo>>,
	ITransposable<IIntervalClass<TEdo>, IChordClassB<TEdo>>,
	IComparable<IChordClassB<TEdo>>,
	IEquatable<IChordClassB<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Reads the bass through the IGetBassClass view that the class implements. The Continuous,
	/// Enharmonic and Spelling views below therefore all return this same pitch class.
	/// </summary>
	new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

	Continuous.IPitchClass IGetBassClass<Continuous.IPitchClass>.BassClass => BassClass;
	Enharmonic.IPitchClass<TEdo> IGetBassClass<Enharmonic.IPitchClass<TEdo>>.BassClass => BassClass;
	Spelling.IPitchClass IGetBassClass<Spelling.IPitchClass>.BassClass => BassClass;

	IChordClassB<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
		Transpose(interval);

	/// <summary>
	/// Moves each tone and the bass by the same interval, so the bass keeps its place among the
	/// tones.
	/// </summary>
	new IChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
		ChordClassB<TEdo>.New(
			ToneClasses.Select(p => p.Transpose(interval)),
			BassClass.Transpose(interval));

	new IRelativeChordClassB<TEdo> RelativelyToBass() => RelativelyTo(BassClass);

	IRelativeChordClassB<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) =>
		RelativeChordClassB<TEdo>.New(
			ToneClasses.Select(pitch.GetIntervalTo),
			pitch.GetIntervalTo(BassClass));

	IChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root) =>
		ChordClassRB<TEdo>.New(ToneClasses, BassClass, root);

	IChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) =>
		ChordClassBS<TEdo>.New(ToneClasses, BassClass, soprano);

	int IComparable<IChordClassB<TEdo>>.CompareTo(IChordClassB<TEdo> other) =>
		ChordClassBComparer<TEdo>.Instance.Compare(this, other);

	bool IEquatable<IChordClassB<TEdo>>.Equals(IChordClassB<TEdo> other) =>
		ChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
}
