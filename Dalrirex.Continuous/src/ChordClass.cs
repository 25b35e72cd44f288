/*
 * Models chord classes of pitch classes in a continuous pitch space, plus variants that also fix a
 * root (R), a bass (B), a soprano (S) or combinations of these. Interface default methods never
 * change the receiver: each one builds a new instance through a static New factory. Transpose
 * moves every tone and every tagged note by the same interval, RelativelyTo turns each note into
 * its interval from a reference pitch, and the Set methods switch to the richer variant. Each
 * concrete class passes its notes to ChordClassBase, supplies pitch-class comparers and derives
 * EquivalenceRatio from its tones when constructed. Ordering and equality for each variant go
 * through that variant's singleton comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Continuous;

/// <summary>
/// Plain chord class with no root, bass or soprano fixed; the richer interfaces below inherit from
/// it, so its default methods are shared unless a variant redeclares them.
/// </summary>
public interface IChordClass : Common.IChordClass<IPitchClass>, ITransposable<IIntervalClass, IChordClass>, IComparable<IChordClass>, IEquatable<IChordClass>
{
	/// <summary>
	/// In ChordClass this is computed from the tone classes at construction and not passed in.
	/// </summary>
	Fraction EquivalenceRatio { get; }

	/// <summary>
	/// Always produces a plain ChordClass, because only the tone classes are carried over; the R, B
	/// and BS variants declare their own Transpose so their tagged notes move too.
	/// </summary>
	IChordClass ITransposable<IIntervalClass, IChordClass>.Transpose(IIntervalClass interval)
		=> ChordClass.New(ToneClasses.Select(p => p.Transpose(interval)));

	/// <summary>
	/// Returns a relative chord class from this instance.
	/// </summary>
	public IRelativeChordClass RelativelyTo(IPitchClass pitch)
		=> RelativeChordClass.New(ToneClasses.Select(pitch.GetIntervalTo));

	/// <summary>
	/// The tone classes are reused as they are; only the root tag is added.
	/// </summary>
	public IChordClassR SetRoot(IPitchClass root)
		=> ChordClassR.New(this.ToneClasses, root);

	public IChordClassB SetBass(IPitchClass bass)
		=> ChordClassB.New(this.ToneClasses, bass);

	public IChordClassS SetSoprano(IPitchClass soprano)
		=> ChordClassS.New(this.ToneClasses, soprano);

	/// <summary>
	/// Ordering is not computed here but delegated to the shared comparer, so the rule lives in
	/// ChordClassComparerBase.
	/// </summary>
	int IComparable<IChordClass>.CompareTo(IChordClass? other)
		=> ChordClassComparer.Instance.Compare(this, other);

	bool IEquatable<IChordClass>.Equals(IChordClass? other)
		=> ChordClassEqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Concrete plain variant; its constructor is private, so New is the only way to create one.
/// </summary>
public class ChordClass : ChordClassBase<IPitchClass, IIntervalClass>, IChordClass
{
	public static IChordClass New(IEnumerable<IPitchClass> tones)
		=> new ChordClass(tones);

	#region IChordClass<TTone,TInterval,TSelf, TSem, TCls> Members

	/// <summary>
	/// These three comparers are what ChordClassBase uses to match tones, match intervals and order
	/// tones; every variant in this file supplies the same pitch-class instances.
	/// </summary>
	protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

	protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

	protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

	#endregion

	#region IChordClass Members

	public Fraction EquivalenceRatio { get; }

	#endregion

	#region private methods

	/// <summary>
	/// The base receives null in the root, bass and soprano slots, which marks all three as unset
	/// for this variant.
	/// </summary>
	private ChordClass(IEnumerable<IPitchClass> tones)
		: base(tones, null, null, null)
	{
		// Derived from the tones rather than taken as an argument, so every variant computes it
		// the same way; as the Op method's name says, it also validates the tones' ratios.
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}

	#endregion
}

/// <summary>
/// A single shared instance serves every IChordClass comparison; only the pitch ordering is plugged
/// in here.
/// </summary>
public class ChordClassComparer : ChordClassComparerBase<IChordClass, IPitchClass>
{
	public static readonly ChordClassComparer Instance = new ChordClassComparer();
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Equality also receives an ordering comparer, not only an equality comparer, so the base can take
/// tone order into account.
/// </summary>
public class ChordClassEqualityComparer : ChordClassEqualityComparerBase<IChordClass, IPitchClass>
{
	public static readonly ChordClassEqualityComparer Instance = new ChordClassEqualityComparer();
	protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Chord class with a fixed bass note.
/// </summary>
public interface IChordClassB : IChordClass, IChordClassB<IPitchClass>, ITransposable<IIntervalClass, IChordClassB>, IComparable<IChordClassB>, IEquatable<IChordClassB>
{
	/// <summary>
	/// The bass is transposed by the same interval as the tones, so it keeps its relation to them
	/// after the move.
	/// </summary>
	IChordClassB ITransposable<IIntervalClass, IChordClassB>.Transpose(IIntervalClass interval)
		=> ChordClassB.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval));

	public IRelativeChordClassB RelativelyToBass()
		=> RelativelyTo(BassClass);

	/// <summary>
	/// Besides each tone's interval from pitch, the bass's own interval from pitch is passed on, so
	/// the relative chord keeps which note is the bass.
	/// </summary>
	public IRelativeChordClassB RelativelyTo(IPitchClass pitch)
		=> RelativeChordClassB.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass));

	/// <summary>
	/// Keeps the bass and adds a root; ChordClassRB.New expects the bass before the root.
	/// </summary>
	public IChordClassRB SetRoot(IPitchClass root)
		=> ChordClassRB.New(ToneClasses, BassClass, root);

	/// <summary>
	/// Keeps the bass and adds a soprano.
	/// </summary>
	public IChordClassBS SetSoprano(IPitchClass soprano)
		=> ChordClassBS.New(ToneClasses, BassClass, soprano);

	int IComparable<IChordClassB>.CompareTo(IChordClassB? other)
		=> ChordClassBComparer.Instance.Compare(this, other);

	bool IEquatable<IChordClassB>.Equals(IChordClassB? other)
		=> ChordClassBEqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Concrete bass variant; the bass is stored by ChordClassBase.
/// </summary>
public class ChordClassB : ChordClassBase<IPitchClass, IIntervalClass>, IChordClassB
{
	public static IChordClassB New(IEnumerable<IPitchClass> tones, IPitchClass bass)
		=> new ChordClassB(tones, bass);

	#region IChordClass<TTone,TInterval,TSelf, TSem, TCls> Members

	protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

	protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

	protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

	#endregion

	#region IChordClass Members

	public Fraction EquivalenceRatio { get; }

	#endregion

	#region IChordClassB Members

	/// <summary>
	/// Exposes the bass held by the base class through the interface getter.
	/// </summary>
	IPitchClass IGetBassClass<IPitchClass>.BassClass => base.BassClass;

	#endregion

	#region private methods

	/// <summary>
	/// The bass goes in the third base slot; root and soprano stay null.
	/// </summary>
	private ChordClassB(IEnumerable<IPitchClass> tones, IPitchClass bass)
		: base(tones, null, bass, null)
	{
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}

	#endregion
}

/// <summary>
/// Shared ordering instance for bass chord classes.
/// </summary>
public class ChordClassBComparer : ChordClassBComparerBase<IChordClassB, IPitchClass>
{
	public static readonly ChordClassBComparer Instance = new ChordClassBComparer();
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

public class ChordClassBEqualityComparer : ChordClassBEqualityComparerBase<IChordClassB, IPitchClass>
{
	public static readonly ChordClassBEqualityComparer Instance = new ChordClassBEqualityComparer();
	protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Chord class with both bass and soprano fixed; it inherits from the B and S interfaces.
/// </summary>
public interface IChordClassBS : IChordClassB, IChordClassS, IChordClassBS<IPitchClass>, ITransposable<IIntervalClass, IChordClassBS>, IComparable<IChordClassBS>, IEquatable<IChordClassBS>
{
	/// <summary>
	/// Tones, bass and soprano all move by the same interval.
	/// </summary>
	IChordClassBS ITransposable<IIntervalClass, IChordClassBS>.Transpose(IIntervalClass interval)
		=> ChordClassBS.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval), SopranoClass.Transpose(interval));

	public IRelativeChordClassBS RelativelyToBass()
		=> RelativelyTo(BassClass);

	public IRelativeChordClassBS RelativelyToSoprano()
		=> RelativelyTo(SopranoClass);

	/// <summary>
	/// The result carries the intervals of the bass and the soprano from pitch, in that order.
	/// </summary>
	public IRelativeChordClassBS RelativelyTo(IPitchClass pitch)
		=> RelativeChordClassBS.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass), pitch.GetIntervalTo(SopranoClass));

	/// <summary>
	/// Replacing the bass keeps the current soprano, so the result stays a BS variant.
	/// </summary>
	public IChordClassBS SetBass(IPitchClass bass)
		=> ChordClassBS.New(ToneClasses, bass, this.SopranoClass);

	/// <summary>
	/// Replacing the soprano keeps the current bass.
	/// </summary>
	public IChordClassBS SetSoprano(IPitchClass soprano)
		=> ChordClassBS.New(ToneClasses, this.BassClass, soprano);

	int IComparable<IChordClassBS>.CompareTo(IChordClassBS? other)
		=> ChordClassBSComparer.Instance.Compare(this, other);

	bool IEquatable<IChordClassBS>.Equals(IChordClassBS? other)
		=> ChordClassBSEqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Concrete bass-and-soprano variant.
/// </summary>
public class ChordClassBS : ChordClassBase<IPitchClass, IIntervalClass>, IChordClassBS
{
	public static IChordClassBS New(IEnumerable<IPitchClass> tones, IPitchClass bass, IPitchClass soprano)
		=> new ChordClassBS(tones, bass, soprano);

	#region IChordClass<TTone,TInterval,TSelf, TSem, TCls> Members

	protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

	protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

	protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

	#endregion

	#region IChordClass Members

	public Fraction EquivalenceRatio { get; }

	#endregion

	#region IChordClassB Members

	IPitchClass IGetBassClass<IPitchClass>.BassClass => base.BassClass;

	#endregion

	#region IChordClassBS Members

	/// <summary>
	/// Exposes the soprano held by the base class.
	/// </summary>
	IPitchClass IGetSopranoClass<IPitchClass>.SopranoClass => base.SopranoClass;

	#endregion

	#region private methods

	/// <summary>
	/// Bass and soprano fill the third and fourth base slots; the root slot stays null.
	/// </summary>
	private ChordClassBS(IEnumerable<IPitchClass> tones, IPitchClass bass, IPitchClass soprano)
		: base(tones, null, bass, soprano)
	{
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}

	#endregion
}

public class ChordClassBSComparer : ChordClassBSComparerBase<IChordClassBS, IPitchClass>
{
	public static readonly ChordClassBSComparer Instance = new ChordClassBSComparer();
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

public class ChordClassBSEqualityComparer : ChordClassBSEqualityComparerBase<IChordClassBS, IPitchClass>
{
	public static readonly ChordClassBSEqualityComparer Instance = new ChordClassBSEqualityComparer();
	protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Chord class with a fixed root.
/// </summary>
public interface IChordClassR : IChordClass, IChordClassR<IPitchClass>, ITransposable<IIntervalClass, IChordClassR>, IComparable<IChordClassR>, IEquatable<IChordClassR>
{
	/// <summary>
	/// Both the tones and the root are transposed, so the root keeps its place among them.
	/// </summary>
	IChordClassR ITransposable<IIntervalClass, IChordClassR>.Transpose(IIntervalClass interval)
		=> ChordClassR.New(ToneClasses.Select(p => p.Transpose(interval)), Root.Transpose(interval));

	public IRelativeChordClassR RelativelyToRoot()
		=> RelativelyTo(Root);

	/// <summary>
	/// The root's interval from pitch is passed on after the tones' intervals.
	/// </summary>
	public IRelativeChordClassR RelativelyTo(IPitchClass pitch)
		=> RelativeChordClassR.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(Root));

	/// <summary>
	/// Keeps the root and adds a bass; ChordClassRB.New takes the bass before the root, so the
	/// arguments are swapped relative to this type's own order.
	/// </summary>
	public IChordClassRB SetBass(IPitchClass bass)
		=> ChordClassRB.New(this.ToneClasses, bass, this.Root);

	int IComparable<IChordClassR>.CompareTo(IChordClassR? other)
		=> ChordClassRComparer.Instance.Compare(this, other);

	bool IEquatable<IChordClassR>.Equals(IChordClassR? other)
		=> ChordClassREqualityComparer.Instance.Equals(this, other);
}

/// <summary>
/// Concrete root variant.
/// </summary>
public class ChordClassR : ChordClassBase<IPitchClass, IIntervalClass>, IChordClassR
{
	public static IChordClassR New(IEnumerable<IPitchClass> tones, IPitchClass root)
		=> new ChordClassR(tones, root);

	#region IChordClass<TTone,TInterval,TSelf, TSem, TCls> Members

	protected override IEqualityComparer<IPitchClass> ToneEqualityComparer => PitchClassEqualityComparer.Instance;

	protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;

	protected override IComparer<IPitchClass> Comparer => PitchClassComparer.Instance;

	#endregion

	#region IChordClass Members

	public Fraction EquivalenceRatio { get; }

	#endregion

	#region IChordClassR Members

	/// <summary>
	/// Exposes the root held by the base class.
	/// </summary>
	IPitchClass IGetRoot<IPitchClass>.Root => base.Root;

	#endregion

	#region private methods

	/// <summary>
	/// The root fills the second base slot; bass and soprano stay null.
	/// </summary>
	private ChordClassR(IEnumerable<IPitchClass> tones, IPitchClass root)
		: base(tones, root, null, null)
	{
		this.EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
	}

	#endregion
}

/// <summary>
/// Shared ordering instance for root chord classes.
/// </summary>
public class ChordClassRComparer : ChordClassRComparerBase<IChordClassR, IPitchClass>
{
	public static readonly ChordClassRComparer Instance = new ChordClassRComparer();
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Shared equality instance for root chord classes; like the others, it gets both a pitch equality
/// comparer and a pitch ordering comparer.
/// </summary>
public class ChordClassREqualityComparer : ChordClassREqualityComparerBase<IChordClassR, IPitchClass>
{
	public static readonly ChordClassREqualityComparer Instance = new ChordClassREqualityComparer();
	protected override IEqualityComparer<IPitchClass> _pitchEqualityComparer => PitchClassEqualityComparer.Instance;
	protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
}

/// <summary>
/// Chord class with both root and bass fixed; it inherits from the R and B interfaces and
/// redeclares their methods so they return RB types.
/// </summary>
public interface IChordClassRB : IChordClassR, IChordClassB, IChordClassRB<IPitchClass>, ITransposable<IIntervalClass, IChordClassRB>, IComparable<IChordClassRB>, IEquatable<IChordClassRB>
{
	/// <summary>
	/// Tones, bass and root move together; the argument order is bass first, then root, matching
	/// ChordClassRB.New.
	/// </summary>
	IChordClassRB ITransposable<IIntervalClass, IChordClassRB>.Transpose(IIntervalClass interval)
		=> ChordClassRB.New(ToneClasses.Select(p => p.Transpose(interval)), BassClass.Transpose(interval), Root.Transpose(interval));

	public IRelativeChordClassRB RelativelyToRoot()
		=> RelativelyTo(Root);

	public IRelativeChordClassRB RelativelyToBass()
		=> RelativelyTo(BassClass);

	/// <summary>
	/// The bass interval comes before the root interval, following the same order as
	/// ChordClassRB.New.
	/// </summary>
	public IRelativeChordClassRB RelativelyTo(IPitchClass pitch)
		=> RelativeChordClassRB.New(ToneClasses.Select(pitch.GetIntervalTo), pitch.GetIntervalTo(BassClass), pitch.GetIntervalTo(Root));

	/// <summary>
	/// Replacing the root keeps the current bass.
	/// </summary>
	public IChordClassRB SetRoot(IPitchClass root)
		=> ChordClassRB.New(ToneClasses, BassClass, root);

	/// <summary>
	/// Replacing the bass keeps the current root.
	/// </summary>
	public IChordClassRB SetBass(IPitchClass bass)
		=> ChordClassRB.New(ToneClasses, bass, Root);

	int IComparable<IChordClassRB>.CompareTo(IChordClassRB? other)
		=> ChordClassRBComparer.Instance.Compare(this, other);

	bool IEquatable<IChordClassRB>.Equals(IChordClassRB? other)
		=> ChordClassRBEqualityComparer.Instance.Equals(this, other);
}
