/*
 * Describes a relative chord with both a bass and a soprano marked, combining the bass and soprano
 * interfaces. Each operation is redeclared so the two marked voices are mapped exactly like the
 * tones and the result keeps the bass-and-soprano type. Results are rebuilt through
 * RelativeChordClassBS.New, which takes tones, then bass, then soprano in that order. Singleton
 * comparers for this shape follow the interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordClassBS<TEdo> : Continuous.IRelativeChordClassBS, IRelativeChordClassB<TEdo>, IRelativeChordClassS<TEdo>, Common.IChordClassBS<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClassBS<TEdo>>, IComparable<IRelativeChordClassBS<TEdo>>, IEquatable<IRelativeChordClassBS<TEdo>> where TEdo : IEdo<TEdo> {
	IRelativeChordClassBS<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassBS<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
	/// <summary>
	/// Tones, bass and soprano all move by the same interval, so their relationships to one another
	/// are unchanged.
	/// </summary>
	new IRelativeChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordClassBS<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval), SopranoClass.Transpose(interval));
	new IChordClassBS<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordClassBS<TEdo>.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass), pitch.Transpose(SopranoClass));
	new IRelativeChordClassBS<TEdo> RelativelyToBass() => RelativelyTo(BassClass);
	/// <summary>
	/// Measures every tone and the bass from the soprano, which itself becomes the interval from
	/// the soprano to itself.
	/// </summary>
	new IRelativeChordClassBS<TEdo> RelativelyToSoprano() => RelativelyTo(SopranoClass);
	new IRelativeChordClassBS<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordClassBS<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo), interval.GetIntervalTo(BassClass), interval.GetIntervalTo(SopranoClass));
	/// <summary>
	/// Replacing one marked voice carries the other one over unchanged.
	/// </summary>
	new IRelativeChordClassBS<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);
	new IRelativeChordClassBS<TEdo> SetSoprano(IIntervalClass<TEdo> soprano) => RelativeChordClassBS<TEdo>.New(ToneClasses, BassClass, soprano);
	/// <summary>
	/// Ordering and equality delegate to the IntervalChordClassBS comparer singletons.
	/// </summary>
	int IComparable<IRelativeChordClassBS<TEdo>>.CompareTo(IRelativeChordClassBS<TEdo> other) => IntervalChordClassBSComparer<TEdo>.Instance.Compare(this, other);
	bool IEquatable<IRelativeChordClassBS<TEdo>>.Equals(IRelativeChordClassBS<TEdo> other) => IntervalChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);
}

/// <inheritdoc/>
public class RelativeChordClassBSComparer<TEdo> : ChordClassBSComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {
	/// <summary>
	/// The base compares chords using _pitchComparer for the tones and for both marked voices.
	/// </summary>
	public static readonly RelativeChordClassBSComparer<TEdo> Instance = new();
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
/// <inheritdoc/>
public class RelativeChordClassBSEqualityComparer<TEdo> : ChordClassBSEqualityComparerBase<IRelativeChordClassBS<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {
	public static readonly RelativeChordClassBSEqualityComparer<TEdo> Instance = new();
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
