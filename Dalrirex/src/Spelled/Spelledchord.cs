/*
 * The spelled chord interface joins the continuous, enharmonic and spelling chord views by sending
 * each explicitly implemented Tones, Bass, Soprano and class accessor to the IPitch<TEdo>
 * versions, which read from the Common.IChord<IPitch<TEdo>> implementation. Its default methods
 * map over Tones and build new objects through static factories, so none of them change the chord.
 * Chord supplies the comparers its base needs and derives an equivalence ratio from the tone
 * classes when it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
  public interface IChord<TEdo> :
      Enharmonic.IChord<TEdo>,
      Spelling.IChord,
      IChordClassBxSx<TEdo>,
      Common.IChord<IPitch<TEdo>>,
      ITransposable<IInterval<TEdo>, IChord<TEdo>>,
      IComparable<IChord<TEdo>>, IEquatable<IChord<TEdo>>
    where TEdo : IEdo<TEdo>
  {
    Enharmonic.IPitch<TEdo> IGetSoprano<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Soprano => Soprano;
    Enharmonic.IPitch<TEdo> IGetBass<Enharmonic.IPitch<TEdo>, Enharmonic.IPitchClass<TEdo>>.Bass => Bass;

    // Nominal Members
    IReadOnlyList<Continuous.IPitch> Common.IChord<Continuous.IPitch>.Tones => Tones;
    IReadOnlyList<Enharmonic.IPitch<TEdo>> Common.IChord<Enharmonic.IPitch<TEdo>>.Tones => Tones;
    IReadOnlyList<Spelling.IPitch> Common.IChord<Spelling.IPitch>.Tones => Tones;
    /// <summary>
    /// The cast makes the value come from the Common.IChord&lt;IPitch&lt;TEdo&gt;&gt;
    /// implementation; a bare Tones here would refer to this member itself.
    /// </summary>
    new IReadOnlyList<IPitch<TEdo>> Tones => ((Common.IChord<IPitch<TEdo>>)this).Tones;

    // Bass Chord Class Members
    Continuous.IPitchClass IGetBassClass<Continuous.IPitchClass>.BassClass => Bass;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => Bass;
    Enharmonic.IPitchClass<TEdo> IGetBassClass<Enharmonic.IPitchClass<TEdo>>.BassClass => Bass;
    Spelling.IPitchClass IGetBassClass<Spelling.IPitchClass>.BassClass => Bass;
    Continuous.IPitch Common.IChord<Continuous.IPitch>.Bass => Bass;
    Enharmonic.IPitch<TEdo> Common.IChord<Enharmonic.IPitch<TEdo>>.Bass => Bass;
    Spelling.IPitch Common.IChord<Spelling.IPitch>.Bass => Bass;
    new IPitch<TEdo> Bass => ((Common.IChord<IPitch<TEdo>>)this).Bass;

    // Soprano Chord Class Members
    Continuous.IPitchClass IGetSopranoClass<Continuous.IPitchClass>.SopranoClass => Soprano;
    IPitchClass<TEdo> IGetSopranoClass<IPitchClass<TEdo>>.SopranoClass => Soprano;
    Enharmonic.IPitchClass<TEdo> IGetSopranoClass<Enharmonic.IPitchClass<TEdo>>.SopranoClass => Soprano;
    Spelling.IPitchClass IGetSopranoClass<Spelling.IPitchClass>.SopranoClass => Soprano;
    Continuous.IPitch Common.IChord<Continuous.IPitch>.Soprano => Soprano;
    Enharmonic.IPitch<TEdo> Common.IChord<Enharmonic.IPitch<TEdo>>.Soprano => Soprano;
    Spelling.IPitch Common.IChord<Spelling.IPitch>.Soprano => Soprano;
    new IPitch<TEdo> Soprano => ((Common.IChord<IPitch<TEdo>>)this).Soprano;

    // Implemented Functionality
    bool Contains(IPitch<TEdo> tone) => Tones.Any(t => PitchEqualityComparer<TEdo>.Instance.Equals(t, tone));

    IChord<TEdo> ITransposable<IInterval<TEdo>, IChord<TEdo>>.Transpose(IInterval<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Each tone is transposed on its own and the result goes through Chord.New, so the equivalence
    /// ratio is computed again for the new tones.
    /// </summary>
    IChord<TEdo> Transpose(IInterval<TEdo> interval) => Spelled.Chord<TEdo>.New(Tones.Select(p => p.Transpose(interval)));

    /// <summary>
    /// One interval is measured from the given pitch to each tone, keeping the order of Tones.
    /// </summary>
    IRelativeChord<TEdo> RelativelyTo(IPitch<TEdo> pitch) => RelativeChord<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(pitch)));

    /// <summary>
    /// The bass's own entry in the shape is its interval to itself.
    /// </summary>
    IChordBShape<TEdo> GetShapeFromBass() => GetShapeFrom(Bass);
    IChordBShape<TEdo> GetShapeFrom(IPitch<TEdo> pitch) => ChordBShape<TEdo>.New(Tones.Select(p => p.GetIntervalFrom(pitch)));

    /// <summary>
    /// The comparison and the equality below both go to shared comparer instances and pass a null
    /// other straight on to them.
    /// </summary>
    int IComparable<IChord<TEdo>>.CompareTo(IChord<TEdo>? other) => ChordComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChord<TEdo>>.Equals(IChord<TEdo>? other) => ChordEqualityComparer<TEdo>.Instance.Equals(this, other);
  }

  public class Chord<TEdo> : ConformableChordBase<IPitch<TEdo>, IPitchClass<TEdo>>, IChord<TEdo>
    where TEdo : IEdo<TEdo>
  {
    protected override IEqualityComparer<IPitchClass<TEdo>> ClassEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IEqualityComparer<IPitch<TEdo>> ToneEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitch<TEdo>> ToneComparer => PitchComparer<TEdo>.Instance;
    public Fraction EquivalenceRatio { get; }
    /// <summary>
    /// The constructor is private, so New is the only way to build a Chord, and callers get back
    /// the interface type.
    /// </summary>
    public static IChord<TEdo> New(IEnumerable<IPitch<TEdo>> pitches) => new Chord<TEdo>(pitches);
    private Chord(IEnumerable<IPitch<TEdo>> pitches) : base(pitches)
    {
      // This runs after the base constructor, so ToneClasses is already filled; a ratio that fails
      // validation makes construction fail.
      EquivalenceRatio = Continuous.Op.GetAndValidateEquivalenceRatio(ToneClasses);
    }
  }
}
