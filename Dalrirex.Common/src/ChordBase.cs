/*
 * Stores a chord as a sorted, duplicate-free pitch array whose first and last entries are its bass
 * and soprano; subclasses supply the comparers that set that order and decide what counts as a
 * duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Infra;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordBase<TPtch> : IChord<TPtch> {
    protected abstract IEqualityComparer<TPtch> ToneEqualityComparer { get; }
    protected abstract IComparer<TPtch> ToneComparer { get; }

    public IReadOnlyList<TPtch> Tones { get; }
    public TPtch Bass => Tones[0];
    public TPtch Soprano => Tones.Last();

    public ChordBase(IEnumerable<TPtch> tones) {
        // Sorting comes before Distinct, so if ToneComparer puts C before E, input {E, C, E}
        // becomes [C, E]; input that is empty, or becomes empty here, throws below.
        Tones = tones.Order(ToneComparer).Distinct(ToneEqualityComparer).ToArray();
        if (Tones.Count == 0) {
            throw new ArgumentException("Chord can't be empty");
        }
    }

    public override string ToString() => "[ " + string.Join(" ", Tones.Select(t => t.ToString())) + " ]";
}
