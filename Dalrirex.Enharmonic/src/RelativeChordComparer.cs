/*
 * Orders relative chords by passing IntervalComparer to the shared chord comparer base.
 */
#region Using Directives

using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

#endregion

namespace Dalrirex.Enharmonic;

public class RelativeChordComparer<TEdo> : 
    ChordComparerBase<IRelativeChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo> {
    
    /// <summary>
    /// Shared instance used by IRelativeChord.CompareTo.
    /// </summary>
    public static readonly RelativeChordComparer<TEdo> Instance = new(); 
    
    /// <summary>
    /// The base compares chords tone by tone with this comparer.
    /// </summary>
    protected override IComparer<IInterval<TEdo>> _pitchComparer => 
    IntervalComparer<TEdo>.Instance;

    public RelativeChordComparer() {
    }
}
