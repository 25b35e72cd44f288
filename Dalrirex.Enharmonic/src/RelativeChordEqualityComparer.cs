/*
 * Tests relative chords for equality by passing IntervalEqualityComparer to the shared chord
 * equality base.
 */
#region Using Directives

using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

#endregion

namespace Dalrirex.Enharmonic;

public class RelativeChordEqualityComparer<TEdo> : 
    ChordEqualityComparerBase<IRelativeChord<TEdo>, IInterval<TEdo>> 
    where TEdo : IEdo<TEdo> {
    
    /// <summary>
    /// Shared instance used by IRelativeChord.Equals.
    /// </summary>
    public static readonly RelativeChordEqualityComparer<TEdo> Instance = new();
    
    /// <summary>
    /// The base checks each tone for equality with this comparer.
    /// </summary>
    protected override IEqualityComparer<IInterval<TEdo>> _pitchEqualityComparer =>
    IntervalEqualityComparer<TEdo>.Instance;
}
