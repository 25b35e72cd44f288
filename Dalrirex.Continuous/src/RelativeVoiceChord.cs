/*
 * Concrete voice chord of intervals. VoiceChordBase gets the interval comparers for tone equality
 * and ordering, and instances come only from New, which returns IRelativeVoiceChord.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeVoiceChord :
    VoiceChordBase<IInterval>,
    IRelativeVoiceChord
{
    protected override IEqualityComparer<IInterval> ToneEqualityComparer => IntervalEqualityComparer.Instance;
    protected override IComparer<IInterval> ToneComparer => IntervalComparer.Instance;


    public static IRelativeVoiceChord New(IEnumerable<IInterval> intervals) => 
        new RelativeVoiceChord(intervals);
    
    private RelativeVoiceChord(IEnumerable<IInterval> intervals) : base(intervals) {}
}
