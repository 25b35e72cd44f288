/*
 * Models a chord as an unordered set of edo-typed interval classes with no root, bass or soprano
 * marked, together with an immutable implementation and singleton comparers for ordering and
 * equality. Every operation returns a new chord built through a factory and leaves the current one
 * unchanged. The interface's explicit implementations of the Continuous and generic Common views
 * forward to its typed members, so a caller sees the same tones through any view. Ordering and
 * equality on the interface go through the comparer singletons declared below, which compare tones
 * with the interval-class comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordClass<TEdo> : Continuous.IRelativeChordClass, Common.IChordClass<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClass<TEdo>>, IComparable<IRelativeChordClass<TEdo>>, IEquatable<IRelativeChordClass<TEdo>> where TEdo : IEdo<TEdo> {
	IReadOnlyCollection<Continuous.IIntervalClass> Common.IChordClass<Continuous.IIntervalClass>.ToneClasses => ToneClasses;
	new IReadOnlyCollection<IIntervalClass<TEdo>> ToneClasses => ((Common.IChordClass<IIntervalClass<TEdo>>)this).ToneClasses;
	/// <summary>
	/// Membership through the Continuous view is tested with the Continuous interval-class
	/// comparer, so a tone counts as contained when that comparer equates it with some tone here.
	/// </summary>
	bool Common.IChordClass<Continuous.IIntervalClass>.Contains(Continuous.IIntervalClass pitchClass) => ToneClasses.Any(t => Continuous.IntervalClassEqualityComparer.Instance.Equals(t, pitchClass));
	IRelativeChordClass<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClass<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
	/// <summary>
	/// Shifts every tone by the same interval and rebuilds through New, so the equivalence ratio is
	/// recomputed for the shifted tones.
	/// </summary>
	new IRelativeChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordClass<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)));
	/// <summary>
	/// Turns the relative chord into an absolute one by applying each interval class to the given
	/// pitch class.
	/// </summary>
	IChordClass<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordClass<TEdo>.New(ToneClasses.Select(pitch.Transpose));
	/// <summary>
	/// Re-expresses the chord against a new reference: each tone t becomes
	/// interval.GetIntervalTo(t).
	/// </summary>
	IRelativeChordClass<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordClass<TEdo>.New(ToneClasses.Select(interval.GetIntervalTo));
	/// <summary>
	/// Root, bass and soprano are attached to an unchanged tone set, each returning the richer
	/// chord type for that marking.
	/// </summary>
	IRelativeChordClassR<TEdo> SetRoot(IIntervalClass<TEdo> root) => RelativeChordClassR<TEdo>.New(ToneClasses, root);
	IRelativeChordClassB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordClassB<TEdo>.New(ToneClasses, bass);
	IRelativeChordClassS<TEdo> SetSoprano(IIntervalClass<TEdo> soprano) => new RelativeChordClassS<TEdo>(ToneClasses, soprano);
	int IComparable<IRelativeChordClass<TEdo>>.CompareTo(IRelativeChordClass<TEdo> other) => RelativeChordClassComparer<TEdo>.Instance.Compare(this, other);
	bool IEquatable<IRelativeChordClass<TEdo>>.Equals(IRelativeChordClass<TEdo> other) => RelativeChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class RelativeChordClass<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClass<TEdo> where TEdo : IEdo<TEdo> {
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
	public Infra.Fraction EquivalenceRatio { get; }
	public static IRelativeChordClass<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones) => new RelativeChordClass<TEdo>(tones);
	/// <summary>
	/// The root, bass and soprano slots of the base are passed as null. The same tones sequence
	/// goes to both the base constructor and the ratio helper, so a deferred sequence such as a
	/// Select result may be enumerated more than once.
	/// </summary>
	private RelativeChordClass(IEnumerable<IIntervalClass<TEdo>> tones) : base(tones, null, null, null) => EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio<IIntervalClass<TEdo>>(tones);
}

/// <inheritdoc/>
public class RelativeChordClassComparer<TEdo> : ChordClassComparerBase<IRelativeChordClass<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo> {
	/// <summary>
	/// A single shared instance serves every IComparable call on the interface.
	/// </summary>
	public static readonly RelativeChordClassComparer<TEdo> Instance = new();
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
/// <inheritdoc/>
public class RelativeChordClassEqualityComparer<TEdo> : ChordClassEqualityComparerBase<IRelativeChordClass<TEdo>, IIntervalClass<TEdo>> where TEdo : Core.IEdo<TEdo> {
	public static readonly RelativeChordClassEqualityComparer<TEdo> Instance = new();

	/// <summary>
	/// Tones are equated with the interval-class equality comparer, and _pitchComparer supplies the
	/// ordering the base may need when matching tone sets.
	/// </summary>
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;

	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
