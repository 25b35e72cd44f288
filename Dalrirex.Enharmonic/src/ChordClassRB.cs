/*
 * Extends the rooted chord class with a bass pitch class, so a chord here carries both a root and
 * a bass. Transposing, re-expressing against a pitch, taking the shape, or replacing the root or
 * bass each builds a new ChordClassRB from the current tones, bass and root. The shape records the
 * tones and the bass as intervals from the root. The class maps the several inherited Root,
 * BassClass and Intervals members onto the ChordClassBase ones, and the comparers plug
 * TEdo-specific pitch-class comparers into shared base logic.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;


namespace Dalrirex.Enharmonic;

public interface IChordClassRB<TEdo> : IChordClassR<TEdo>, IChordClassB<TEdo>, IChordClassRShapeB<TEdo>, Continuous.IChordClassRB, Common.IChordClassRB<IPitchClass<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IChordClassRB<TEdo>>, IComparable<IChordClassRB<TEdo>>, IEquatable<IChordClassRB<TEdo>> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The bass is measured from the root, not from the lowest tone, so it stays the same under
    /// transposition.
    /// </summary>
    IIntervalClass<TEdo> IGetIntervalToBass<IIntervalClass<TEdo>>.IntervalToBass
        => Root.GetIntervalTo(BassClass);
    /// <summary>
    /// Resolves through IGetBassClass&lt;IPitchClass&lt;TEdo&gt;&gt;, which the class implements
    /// with the base-class BassClass.
    /// </summary>
    public new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;
    IChordClassRB<TEdo> ITransposable<IIntervalClass<TEdo>, IChordClassRB<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
        => Transpose(interval);
    /// <summary>
    /// Tones, bass and root all shift by one interval, so the shape, including the root-to-bass
    /// interval, is kept.
    /// </summary>
    public new IChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval) => ChordClassRB<TEdo>.New(
        ToneClasses.Select(p => p.Transpose(interval)),
        BassClass.Transpose(interval),
        Root.Transpose(interval)
    );
    /// <summary>
    /// Tones, bass and root are each given as the interval from pitch.
    /// </summary>
    public new IRelativeChordClassRB<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) => RelativeChordClassRB<TEdo>.New(
        this.ToneClasses.Select(pitch.GetIntervalTo),
        pitch.GetIntervalTo(BassClass),
        pitch.GetIntervalTo(Root)
    );
    /// <summary>
    /// The tone intervals and the bass interval are both measured from the root. For example, root
    /// C with bass E stores the interval from C to E as the bass entry.
    /// </summary>
    public new IChordClassRShapeB<TEdo> GetShape() => ChordClassRShapeB<TEdo>.New(
        this.ToneClasses.Select(Root.GetIntervalTo),
        Root.GetIntervalTo(BassClass)
    );
    /// <summary>
    /// The factory takes the bass before the root, the reverse of the base constructor's order, so
    /// these arguments must be kept in this sequence.
    /// </summary>
    public new IChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root) => ChordClassRB<TEdo>.New(ToneClasses, BassClass, root);
    public new IChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass) => ChordClassRB<TEdo>.New(ToneClasses, bass, Root);

    int IComparable<IChordClassRB<TEdo>>.CompareTo(IChordClassRB<TEdo>? other) => ChordClassRBComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordClassRB<TEdo>>.Equals(IChordClassRB<TEdo>? other) => ChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public partial class ChordClassRB<TEdo> : ChordClassBase<IPitchClass<TEdo>, IIntervalClass<TEdo>>, IChordClassRB<TEdo> where TEdo : IEdo<TEdo>
{
    protected override System.Collections.Generic.IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override System.Collections.Generic.IEqualityComparer<IIntervalClass<TEdo>> IntervalEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
    protected override System.Collections.Generic.IComparer<IPitchClass<TEdo>> Comparer => PitchClassComparer<TEdo>.Instance;
    public Dalrirex.Infra.Fraction EquivalenceRatio { get; }
    public static IChordClassRB<TEdo> New(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
        => new ChordClassRB<TEdo>(tones, bassClass, root);
    /// <summary>
    /// The base constructor receives root then bass, and the fourth slot is left null here as well.
    /// </summary>
    private ChordClassRB(IEnumerable<IPitchClass<TEdo>> tones, IPitchClass<TEdo> bassClass, IPitchClass<TEdo> root)
        : base(tones, root, bassClass, null) => EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(tones);
    IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass => BassClass;
    IPitchClass<TEdo> IChordClassR<TEdo>.Root => Root;
    IPitchClass<TEdo> IChordClassB<TEdo>.BassClass => BassClass;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassRShape<TEdo>.Intervals => Intervals;
    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals => Intervals;
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) => base.ContainsInterval(intervalClass);
    IPitchClass<TEdo> IGetRoot<IPitchClass<TEdo>>.Root => Root;
    IPitchClass<TEdo> IGetBassClass<IPitchClass<TEdo>>.BassClass => BassClass;
}

public class ChordClassRBComparer<TEdo> : ChordClassRBComparerBase<IChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordClassRBComparer<TEdo> Instance = new();
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}
public class ChordClassRBEqualityComparer<TEdo> : ChordClassRBEqualityComparerBase<IChordClassRB<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Exposed as the interface type, unlike the concrete-typed Instance fields of the other
    /// comparers.
    /// </summary>
    public static readonly IEqualityComparer<IChordClassRB<TEdo>> Instance = new ChordClassRBEqualityComparer<TEdo>();
    protected override IEqualityComparer<IPitchClass<TEdo>> _pitchEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
    protected override IComparer<IPitchClass<TEdo>> _pitchComparer => PitchClassComparer<TEdo>.Instance;
}
