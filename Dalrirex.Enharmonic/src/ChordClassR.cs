/*
 * Models a chord class in an equal division of the octave that has a designated root and no bass.
 * Most behavior lives in default interface members, which build new instances through the
 * ChordClassR and ChordClassRB factories. The class wires TEdo-specific comparers into
 * ChordClassBase and maps the inherited Root and Intervals members onto the base ones. Ordering
 * and equality go to shared singleton comparers.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IChordClassR<TEdo> : IChordClass<TEdo>, IChordClassRShape<TEdo>, Continuous.IChordClassR, Common.IChordClassR<IPitchClass<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IChordClassR<TEdo>>, IComparable<IChordClassR<TEdo>>, IEquatable<IChordClassR<TEdo>> where TEdo : IEdo<TEdo>
{
    IPitchClass IGetRoot<IPitchClass>.Root => Root;
    /// <summary>
    /// Reads through IGetRoot&lt;IPitchClass&lt;TEdo&gt;&gt;, which ChordClassR implements with the
    /// base-class Root, so the chain ends in stored data instead of calling this property again.
    /// </summary>
    new public IPitchClass<TEdo> Root => ((IGetRoot<IPitchClass<TEdo>>)this).Root;
    IChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassR<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);
    /// <summary>
    /// Every tone and the root move by the same interval, so the intervals measured from the root
    /// are unchanged.
    /// </summary>
    new public IChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval) => ChordClassR<TEdo>.New(
        ToneClasses.Select(p => p.Transpose(interval)),
        Root.Transpose(interval)
    );
    /// <summary>
    /// Each tone and the root become the interval from pitch to it, which anchors the chord at
    /// pitch instead of at absolute pitch classes.
    /// </summary>
    public IRelativeChordClassR<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) => RelativeChordClassR<TEdo>.New(
        this.ToneClasses.Select(pitch.GetIntervalTo),
        pitch.GetIntervalTo(Root)
    );
    /// <summary>
    /// Only intervals from the root are kept. For example, root C with tones C, E, G gives the
    /// intervals from C to C, E and G, and these are the same after any transposition.
    /// </summary>
    public IChordClassRShape<TEdo> GetShape() => ChordClassRShape<TEdo>.New(this.ToneClasses.Select(Root.GetIntervalTo));
    /// <summary>
    /// Keeps the tones and root and adds a bass.
    /// </summary>
    public IChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass) => ChordClassRB<TEdo>.New(ToneClasses, bass, Root);

    /// <summary>
    /// Uses the shared comparer, so CompareTo orders chords exactly as the comparer does when it is
    /// used directly.
    /// </summary>
    int IComparable<IChordClassR<TEdo>>.CompareTo(IChordClassR<TEdo>? other) => ChordClassRComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordClassR<TEdo>>.Equals(IChordClassR<TEdo>? other) => ChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ChordClassR<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassR<TEdo> where TEdo : IEdo<TEdo>
{
    protected override System.Collections.Generic.IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override System.Collections.Generic.IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
    public Dalrirex.Infra.Fraction EquivalenceRatio { get; }
    public static IChordClassR<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
        => new ChordClassR<TEdo>(tones, root);
    private ChordClassR(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> root)
        : base(tones, root, null, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);
    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => Root;
}

public class ChordClassRComparer<TEdo>
    : ChordClassRComparerBase<IChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Single shared instance; it holds no per-call state.
    /// </summary>
    public static readonly ChordClassRComparer<TEdo> Instance = new();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}

public class ChordClassREqualityComparer<TEdo>
    : ChordClassREqualityComparerBase<IChordClassR<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordClassREqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer
        => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer
        => PitchClassComparer<TEdo>.Instance;
}
