/*
 * Describes a spelled chord class that fixes both a full bass pitch and a full soprano pitch, and
 * joins the enharmonic, spelled, spelling and generic chord views. Default members let the
 * enharmonic views read the spelled pitches directly. Transposing the chord, or replacing its bass
 * or soprano, builds a new chord through ChordClassBxSx.New from the current tone classes.
 * Ordering and equality go to the shared comparer singletons.
 */
namespace Dalrirex.Spelled;

public interface IChordClassBxSx<TEdo> :
	Enharmonic.IChordClassBxSx<TEdo>,
	Spelled.IChordClassBSx<TEdo>,
	Spelling.IChordClassBS,
	Generic.IChordClassBS,
	Common.IChordClassBxSx<IPitch<TEdo>, IPitchClass<TEdo>>,
	ITransposable<IInterval<TEdo>, IChordClassBxSx<TEdo>>, IComparable<IChordClassBxSx<TEdo>>, IEquatable<IChordClassBxSx<TEdo>>
	where TEdo : IEdo<TEdo>
{
	IPitch<TEdo> Soprano { get; }
	IPitch<TEdo> Bass { get; }

	#region IGetSoprano

	Enharmonic.IPitch<TEdo> IGetSoprano<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Soprano => Soprano;

	#endregion

	#region IGetSopranoClass

	/// <summary>
	/// The soprano pitch itself serves as the enharmonic soprano class, so no separate class value
	/// is kept.
	/// </summary>
	Enharmonic.IPitchClass<TEdo> IGetSopranoClass<Enharmonic.IPitchClass<TEdo>>.SopranoClass => Soprano;

	#endregion

	#region IGetBass

	Enharmonic.IPitch<TEdo> IGetBass<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Bass => Bass;

	#endregion

	#region IGetBassClass

	Enharmonic.IPitchClass<TEdo> IGetBassClass<Enharmonic.IPitchClass<TEdo>>.BassClass => Bass;

	#endregion

	#region ITransposable

	IChordClassBxSx<TEdo> ITransposable<IInterval<TEdo>, IChordClassBxSx<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
	/// <summary>
	/// Every tone class, the bass and the soprano move by the same interval, so the chord keeps its
	/// shape.
	/// </summary>
	new IChordClassBxSx<TEdo> Transpose(IInterval<TEdo> interval) =>
		ChordClassBxSx<TEdo>.New(
			((IChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
			Bass.Transpose(interval),
			Soprano.Transpose(interval));

	#endregion

	#region ISetBass

	IChordClassBxSx<TEdo> SetBass(IPitch<TEdo> bass) => ChordClassBxSx<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, bass, Soprano);

	#endregion

	#region ISetSoprano

	IChordClassBxSx<TEdo> SetSoprano(IPitch<TEdo> soprano) => ChordClassBxSx<TEdo>.New(((IChordClass<TEdo>)this).ToneClasses, Bass, soprano);

	#endregion

	#region IComparable<IChordClassBxSx<TEdo>>

	int IComparable<IChordClassBxSx<TEdo>>.CompareTo(IChordClassBxSx<TEdo>? other) => ChordClassBxSxComparer<TEdo>.Instance.Compare(this, other);

	#endregion

	#region IEquatable<IChordClassBxSx<TEdo>>

	bool IEquatable<IChordClassBxSx<TEdo>>.Equals(IChordClassBxSx<TEdo>? other) => ChordClassBxSxEqualityComparer<TEdo>.Instance.Equals(this, other);

	#endregion
}
