/*
 * Defines a spelled relative chord class that carries both a bass and a soprano interval class.
 * Its default methods never change the instance: each builds a new one through
 * RelativeChordClassBS<TEdo>.New or ChordClassBS<TEdo>.New. Transpose shifts every tone, the bass
 * and the soprano by the same interval. AbsolutelyFrom anchors them on a pitch to give an absolute
 * chord class, and RelativelyTo re-expresses them as intervals from a given interval. Ordering and
 * equality go to shared singleton comparers.
 */
using System;
using System.Linq;

namespace Dalrirex.Spelled
{
	/// <summary>
	/// Immutable bass and soprano class.
	/// </summary>
    public interface IRelativeChordClassBS<TEdo>
		: Continuous.IRelativeChordClassBS
		, Enharmonic.IRelativeChordClassBS<TEdo>
		, Spelling.IRelativeChordClassBS
		, IRelativeChordClassB<TEdo>
		, IRelativeChordClassS<TEdo>
		, Common.IChordClassBS<IIntervalClass<TEdo>>
		, Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordClassBS<TEdo>>
		, IComparable<IRelativeChordClassBS<TEdo>>
		, IEquatable<IRelativeChordClassBS<TEdo>>
		where TEdo : Core.IEdo<TEdo>
	{	
		/// <summary>
		/// Forwards the generic ITransposable call to the new Transpose, so callers holding the
		/// generic interface still get a bass-and-soprano result.
		/// </summary>
		IRelativeChordClassBS<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IRelativeChordClassBS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
		new IRelativeChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval)
			=> RelativeChordClassBS<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval), SopranoClass.Transpose(interval));
		new IChordClassBS<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch)
			=> ChordClassBS<TEdo>.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass), pitch.Transpose(SopranoClass));
		new IRelativeChordClassBS<TEdo> RelativelyToBass() => RelativelyTo(BassClass);
		new IRelativeChordClassBS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);
		/// <summary>
		/// Every member becomes interval.GetIntervalTo(member), so in RelativelyToBass the bass
		/// becomes its interval to itself.
		/// </summary>
		new IRelativeChordClassBS<TEdo> RelativelyTo(IIntervalClass<TEdo> interval)
			=> RelativeChordClassBS<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(BassClass), interval.GetIntervalTo(SopranoClass));

		/// <summary>
		/// Only the bass is replaced; the tones and the soprano are carried over unchanged.
		/// </summary>
		new IRelativeChordClassBS<TEdo> SetBass(IIntervalClass<TEdo> bass)
			=> RelativeChordClassBS<TEdo>.New(this.ToneClasses, bass, this.SopranoClass);

		new IRelativeChordClassBS<TEdo> SetSoprano(IIntervalClass<TEdo> soprano)
			=> RelativeChordClassBS<TEdo>.New(this.ToneClasses, this.BassClass, soprano);

		int IComparable<IRelativeChordClassBS<TEdo>>.CompareTo(IRelativeChordClassBS<TEdo> other)
			=> RelativeChordClassBSComparer<TEdo>.Instance.Compare(this, other);

		bool IEquatable<IRelativeChordClassBS<TEdo>>.Equals(IRelativeChordClassBS<TEdo> other)
			=> RelativeChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);
	}
}
