/*
 * Concrete chord of intervals. It hands ChordBase the interval comparers for tone equality and
 * ordering, and is built only through New, which returns the IRelativeChord interface.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeChord :
    ChordBase<IInterval>,
    IRelativeChord
{
    protected override IEqualityComparer<IInterval> ToneEqualityComparer => IntervalEqualityComparer.Instance;
    protected override IComparer<IInterval> ToneComparer => IntervalComparer.Instance;

    
    public static IRelativeChord New(IEnumerable<IInterval> intervals) => new RelativeChord(intervals);
    
    private RelativeChord(IEnumerable<IInterval> intervals) : base(intervals) {}
}
