/*
 * Describes a spelled chord class whose tones and soprano are interval classes measured from an
 * unstated reference. Operations on it either shift every member together or move the reference to
 * a new point. Transposing adds the same interval to each tone and to the soprano. AbsolutelyFrom
 * anchors the chord at a pitch class. RelativelyTo and RelativelyToSoprano restate every member as
 * the interval from a new reference. The soprano is exposed under its continuous, enharmonic and
 * spelling interval-class types, and each of these returns the spelled value.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface IRelativeChordClassS<TEdo> :
	Dalrirex.Enharmonic.IRelativeChordClassS<TEdo>,
	Dalrirex.Spelling.IRelativeChordClassS,
	IRelativeChordClass<TEdo>,
	Dalrirex.Common.IChordClassS<IIntervalClass<TEdo>>,
	IGetSopranoClass<IIntervalClass<TEdo>>,
	ITransposable<IIntervalClass<TEdo>, IRelativeChordClassS<TEdo>>,
	IComparable<IRelativeChordClassS<TEdo>>,
	IEquatable<IRelativeChordClassS<TEdo>>
	where TEdo : IEdo<TEdo> {
	Dalrirex.Continuous.IIntervalClass IGetSopranoClass<Dalrirex.Continuous.IIntervalClass>.SopranoClass => SopranoClass;

	Dalrirex.Enharmonic.IIntervalClass<TEdo> IGetSopranoClass<Dalrirex.Enharmonic.IIntervalClass<TEdo>>.SopranoClass =>
		SopranoClass;

	Dalrirex.Spelling.IIntervalClass IGetSopranoClass<Dalrirex.Spelling.IIntervalClass>.SopranoClass => SopranoClass;

	new IIntervalClass<TEdo> SopranoClass => ((IGetSopranoClass<IIntervalClass<TEdo>>)this).SopranoClass;

	IRelativeChordClassS<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassS<TEdo>>.Transpose(
		IIntervalClass<TEdo> interval) => Transpose(interval);

	/// <summary>
	/// The soprano is shifted together with the tones so that its position within the chord is
	/// kept.
	/// </summary>
	new IRelativeChordClassS<TEdo> Transpose(IIntervalClass<TEdo> interval) {
		return new RelativeChordClassS<TEdo>(
			ToneClasses.Select(p => p.Transpose(interval)),
			SopranoClass.Transpose(interval));
	}

	/// <summary>
	/// Each stored interval is added onto the given pitch class, which turns the relative chord
	/// into an absolute one.
	/// </summary>
	IChordClassS<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) {
		return new ChordClassS<TEdo>(
			ToneClasses.Select(pitch.Transpose),
			pitch.Transpose(SopranoClass));
	}

	/// <summary>
	/// Afterwards the soprano is held as its own interval to itself, and every tone is measured
	/// from the soprano.
	/// </summary>
	IRelativeChordClassS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);

	IRelativeChordClassS<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) {
		return RelativeChordClassS<TEdo>.New(
			ToneClasses.Select(interval.GetIntervalTo),
			interval.GetIntervalTo(SopranoClass));
	}

	/// <summary>
	/// The tones and soprano are reused as they are; only the bass interval is added.
	/// </summary>
	IRelativeChordClassBS<TEdo> SetBass(IIntervalClass<TEdo> bass) {
		return RelativeChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);
	}

	int IComparable<IRelativeChordClassS<TEdo>>.CompareTo(IRelativeChordClassS<TEdo> other) =>
		RelativeChordClassSComparer<TEdo>.Instance.Compare(this, other);

	bool IEquatable<IRelativeChordClassS<TEdo>>.Equals(IRelativeChordClassS<TEdo> other) =>
		RelativeChordClassSEqualityComparer<TEdo>.Instance.Equals(this, other);
}
