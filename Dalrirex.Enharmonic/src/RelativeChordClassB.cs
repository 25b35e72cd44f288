/*
 * Adds a marked bass to the relative chord class, with an immutable implementation and singleton
 * comparers. Each inherited operation is redeclared so that the bass undergoes the same mapping as
 * the tones and the result keeps the bass-marked type. The bass is stored in the base class's bass
 * slot and exposed through both the typed and the Continuous views. Ordering and equality use the
 * bass-aware comparer singletons declared at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IRelativeChordClassB<TEdo> : Continuous.IRelativeChordClassB, IRelativeChordClass<TEdo>, Common.IChordClassB<IIntervalClass<TEdo>>, IGetBassClass<IIntervalClass<TEdo>>, ITransposable<IIntervalClass<TEdo>, IRelativeChordClassB<TEdo>>, IComparable<IRelativeChordClassB<TEdo>>, IEquatable<IRelativeChordClassB<TEdo>> where TEdo : IEdo<TEdo> {
	/// <summary>
	/// The Continuous view reads the same stored bass as the typed view, so both report one value.
	/// </summary>
	Continuous.IIntervalClass IGetBassClass<Continuous.IIntervalClass>.BassClass => BassClass;
	new IIntervalClass<TEdo> BassClass => ((IGetBassClass<IIntervalClass<TEdo>>)this).BassClass;
	IRelativeChordClassB<TEdo> ITransposable<IIntervalClass<TEdo>, IRelativeChordClassB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
	/// <summary>
	/// The bass is transposed by the same interval as the tones, so its position relative to them
	/// is preserved.
	/// </summary>
	new IRelativeChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval) => RelativeChordClassB<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval));
	/// <summary>
	/// The bass is placed on the absolute chord by the same pitch.Transpose used for the tones.
	/// </summary>
	new IChordClassB<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordClassB<TEdo>.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass));
	/// <summary>
	/// The bass becomes the interval from the bass to itself, and every other tone is measured from
	/// the old bass.
	/// </summary>
	new IRelativeChordClassB<TEdo> RelativelyToBass() => RelativelyTo(BassClass);
	/// <summary>
	/// Applies GetIntervalTo from the given reference to the tones and to the bass alike, so the
	/// new bass is pitch.GetIntervalTo(BassClass).
	/// </summary>
	new IRelativeChordClassB<TEdo> RelativelyTo(IIntervalClass<TEdo> pitch) => RelativeChordClassB<TEdo>.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass));
	/// <summary>
	/// Adds a root while keeping the current bass, producing a chord with both marked.
	/// </summary>
	new IRelativeChordClassRB<TEdo> SetRoot(IIntervalClass<TEdo> root) => RelativeChordClassRB<TEdo>.New(ToneClasses, BassClass, root);
	/// <summary>
	/// Replaces the bass and keeps the tone set as it is.
	/// </summary>
	new IRelativeChordClassB<TEdo> SetBass(IIntervalClass<TEdo> bass) => RelativeChordClassB<TEdo>.New(ToneClasses, bass);
	int IComparable<IRelativeChordClassB<TEdo>>.CompareTo(IRelativeChordClassB<TEdo> other) => RelativeChordClassBComparer<TEdo>.Instance.Compare(this, other);
	bool IEquatable<IRelativeChordClassB<TEdo>>.Equals(IRelativeChordClassB<TEdo> other) => RelativeChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class RelativeChordClassB<TEdo> : ChordClassBase<IIntervalClass<TEdo>, IIntervalClass<TEdo>>, IRelativeChordClassB<TEdo> where TEdo : IEdo<TEdo> {
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> ToneEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> Comparer => IntervalClassComparer<TEdo>.Instance;
	public Infra.Fraction EquivalenceRatio { get; }
	public static IRelativeChordClassB<TEdo> New(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass) => new RelativeChordClassB<TEdo>(tones, bass);
	/// <summary>
	/// The bass is passed in the base's third slot, and the root and soprano slots stay null.
	/// </summary>
	private RelativeChordClassB(IEnumerable<IIntervalClass<TEdo>> tones, IIntervalClass<TEdo> bass) : base(tones, null, bass, null) => EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio<IIntervalClass<TEdo>>(tones);
	/// <summary>
	/// The null-forgiving operator reflects that this type always fills the base's bass slot from
	/// its constructor argument.
	/// </summary>
	IIntervalClass<TEdo> IRelativeChordClassB<TEdo>.BassClass => BassClass!;
	IIntervalClass<TEdo> IGetBassClass<IIntervalClass<TEdo>>.BassClass => BassClass!;
}

/// <inheritdoc/>
public class RelativeChordClassBComparer<TEdo> : ChordClassBComparerBase<IRelativeChordClassB<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {
	public static readonly RelativeChordClassBComparer<TEdo> Instance = new();
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
/// <inheritdoc/>
public class RelativeChordClassBEqualityComparer<TEdo> : ChordClassBEqualityComparerBase<IRelativeChordClassB<TEdo>, IIntervalClass<TEdo>> where TEdo : IEdo<TEdo> {
	/// <summary>
	/// One shared instance backs IEquatable on the interface, comparing tone sets and bass together
	/// through the bass-aware base.
	/// </summary>
	public static readonly RelativeChordClassBEqualityComparer<TEdo> Instance = new();
	protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> _pitchEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
	protected override System.Collections.Generic.IComparer<IIntervalClass<TEdo>> _pitchComparer => IntervalClassComparer<TEdo>.Instance;
}
