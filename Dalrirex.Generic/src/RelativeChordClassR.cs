/*
 * Holds a rooted chord class whose tones and root are interval classes, together with its ordering
 * and equality comparers. The chord type only plugs interval-class comparers into the shared base
 * and exposes the base root through both root interfaces. The two comparers name the per-tone
 * comparer their bases need and share one static instance each.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic;

public class RelativeChordClassR : ChordClassBase<IIntervalClass, IIntervalClass>, IRelativeChordClassR
{
    protected override IEqualityComparer<IIntervalClass> ToneEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IEqualityComparer<IIntervalClass> IntervalEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> Comparer => IntervalClassComparer.Instance;

    public static new IRelativeChordClassR New(IEnumerable<IIntervalClass> tones,
        IIntervalClass root)
    {
        return new RelativeChordClassR(tones, root);
    }

    /// <summary>
    /// The constructor is private, so instances come only from New, which passes tones and root
    /// straight to the base.
    /// </summary>
    private RelativeChordClassR(IEnumerable<IIntervalClass> tones, IIntervalClass root) : base(tones, root) { }

    /// <summary>
    /// Both explicit Root implementations return the same base value, so either interface view
    /// yields one root.
    /// </summary>
    IIntervalClass IRelativeChordClassR.Root => base.Root;
    IIntervalClass IGetRoot<IIntervalClass>.Root => base.Root;
}

public class IntervalChordClassRComparer : ChordClassRComparerBase<IRelativeChordClassR, IIntervalClass>
{
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly IntervalChordClassRComparer Instance = new IntervalChordClassRComparer();
}

public class IntervalChordClassREqualityComparer : ChordClassREqualityComparerBase<IRelativeChordClassR, IIntervalClass>
{
    protected override IEqualityComparer<IIntervalClass> _pitchEqualityComparer => IntervalClassEqualityComparer.Instance;
    protected override IComparer<IIntervalClass> _pitchComparer => IntervalClassComparer.Instance;

    public static readonly IntervalChordClassREqualityComparer Instance = new IntervalChordClassREqualityComparer();
}
