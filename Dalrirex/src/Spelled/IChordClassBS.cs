/*
 * Gives default behavior to spelled chord classes that carry both a bass and a soprano, extending
 * the bass-only version. Each operation keeps both voices in step with the tones and returns a new
 * chord class from ChordClassBS.New.
 */
using Dalrirex.Common;
using Dalrirex.Continuous;

namespace Dalrirex.Spelled;

public interface IChordClassBS<TEdo>:
	Enharmonic.IChordClassBS<TEdo>,
	Spelling.IChordClassBS,
	IChordClassB<TEdo>,
	IChordClassS<TEdo>,
	Common.IChordClassBS<IPitchClass<TEdo>>,
	ITransposable<IIntervalClass<TEdo>, IChordClassBS<TEdo>>,
	IComparable<IChordClassBS<TEdo>>,
	IEquatable<IChordClassBS<TEdo>>
	where TEdo : IEdo<TEdo>
{
	IChordClassBS<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassBS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) =>
		Transpose(interval);

	new IChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
		ChordClassBS<TEdo>.New(
			ToneClasses.Select(p => p.Transpose(interval)),
			BassClass.Transpose(interval),
			SopranoClass.Transpose(interval));

	new IRelativeChordClassBS<TEdo> RelativelyToBass() => RelativelyTo(BassClass);

	new IRelativeChordClassBS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);

	/// <summary>
	/// The reference pitch becomes the origin. Each tone, the bass and the soprano turn into
	/// intervals measured from it, so the relative chord no longer depends on absolute pitch.
	/// </summary>
	new IRelativeChordClassBS<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) =>
		RelativeChordClassBS<TEdo>.New(
			ToneClasses.Select(pitch.GetIntervalTo),
			pitch.GetIntervalTo(BassClass),
			pitch.GetIntervalTo(SopranoClass));

	/// <summary>
	/// SetBass and SetSoprano replace one voice and keep the other voice and the tones as they are.
	/// </summary>
	new IChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass) =>
		ChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);

	new IChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) =>
		ChordClassBS<TEdo>.New(ToneClasses, BassClass, soprano);

	int IComparable<IChordClassBS<TEdo>>.CompareTo(IChordClassBS<TEdo> other) =>
		ChordClassBSComparer<TEdo>.Instance.Compare(this, other);

	bool IEquatable<IChordClassBS<TEdo>>.Equals(IChordClassBS<TEdo> other) =>
		ChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);
}
