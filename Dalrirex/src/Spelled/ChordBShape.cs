/*
 * Models a spelled chord shape: an ordered set of intervals that can be placed on a pitch or added
 * to another interval. The interface's explicit members route the enharmonic views of the shape to
 * the spelled intervals, so a single list serves both. Comparison and equality go to the shared
 * shape comparers. The concrete class only supplies the interval comparers its base needs, and it
 * is built through New.
 */
using System.Linq;
using Dalrirex.Common;

using Dalrirex.Core;
using Dalrirex.Enharmonic;


namespace Dalrirex.Spelled;

public interface IChordBShape<TEdo> : Enharmonic.IChordBShape<TEdo>, IChordShape<IInterval<TEdo>>, IComparable<Enharmonic.IChordBShape<TEdo>>, IEquatable<Enharmonic.IChordBShape<TEdo>>, IComparable<IChordBShape<TEdo>>, IEquatable<IChordBShape<TEdo>> where TEdo : IEdo<TEdo> {
    /// <summary>
    /// IReadOnlyList is covariant, so reading the shape as enharmonic returns the spelled list as
    /// it is.
    /// </summary>
    IReadOnlyList<Enharmonic.IInterval<TEdo>> IChordShape<Enharmonic.IInterval<TEdo>>.Intervals => Intervals;
    new IReadOnlyList<IInterval<TEdo>> Intervals => ((IChordShape<IInterval<TEdo>>)this).Intervals;
    Enharmonic.IInterval<TEdo> IChordShape<Enharmonic.IInterval<TEdo>>.SopranoInterval => SopranoInterval;
    new IInterval<TEdo> SopranoInterval => ((IChordShape<IInterval<TEdo>>)this).SopranoInterval;
    public bool Contains(IInterval<TEdo> tone) =>
        Intervals.Any(t => IntervalEqualityComparer<TEdo>.Instance.Equals(t, tone));
    /// <summary>
    /// Works like the test above, but matches through the interval-class comparer instead of exact
    /// interval equality.
    /// </summary>
    public bool Contains(IIntervalClass<TEdo> tone) =>
        Intervals.Any(t => IntervalClassEqualityComparer<TEdo>.Instance.Equals(t, tone));
    /// <summary>
    /// Each interval transposes the given pitch, which gives one pitch per chord tone in the same
    /// order.
    /// </summary>
    public IChord<TEdo> AbsolutelyFrom(IPitch<TEdo> pitch) =>
        Chord<TEdo>.New(Intervals.Select(pitch.Transpose));
    public IRelativeChord<TEdo> RelativelyTo(IInterval<TEdo> interval) =>
        RelativeChord<TEdo>.New(Intervals.Select(interval.Add));
    int IComparable<IChordBShape<TEdo>>.CompareTo(IChordBShape<TEdo>? other) =>
        ChordShapeComparer<TEdo>.Instance.Compare(this, other);
    bool IEquatable<IChordBShape<TEdo>>.Equals(IChordBShape<TEdo>? other) =>
        ChordShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}
public class ChordBShape<TEdo> : ChordShapeBase<IInterval<TEdo>>, IChordBShape<TEdo> where TEdo : IEdo<TEdo> {
    protected override IEqualityComparer<IInterval<TEdo>> EqualityComparer =>
        IntervalEqualityComparer<TEdo>.Instance;
    protected override IComparer<IInterval<TEdo>> Comparer =>
        IntervalComparer<TEdo>.Instance;
    public static IChordBShape<TEdo> New(IEnumerable<IInterval<TEdo>> intervals) =>
        new ChordBShape<TEdo>(intervals);
    private ChordBShape(IEnumerable<IInterval<TEdo>> tones) : base(tones) { }
}
