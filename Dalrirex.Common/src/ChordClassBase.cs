/*
 * Holds a chord class as a hash set of tone classes plus optional root, bass and soprano classes,
 * and derives the set of intervals from the root to each tone. Subclasses supply the comparers
 * that decide tone and interval equality and the display order. The three-parameter variant also
 * keeps bass and soprano as full pitches and fills a missing bass or soprano class from them.
 * ToString writes only the parts that are set and leaves bass and soprano out of the middle list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ChordClassBase<TPtchCls, TIntvCls> : IChordClass<TPtchCls> where TPtchCls : class, IIntervalGSpace<TPtchCls, TIntvCls> where TIntvCls : IIntervalGroup<TIntvCls> {
    protected HashSet<TPtchCls> _tones;
    protected HashSet<TIntvCls> _intervals;
    protected TPtchCls _root;
    protected TPtchCls _bassClass;
    protected TPtchCls _sopranoClass;

    protected abstract IEqualityComparer<TPtchCls> ToneEqualityComparer { get; }
    protected abstract IEqualityComparer<TIntvCls> IntervalEqualityComparer { get; }
    protected abstract IComparer<TPtchCls> Comparer { get; }

    public IReadOnlyCollection<TPtchCls> ToneClasses => _tones;
    public IReadOnlyCollection<TIntvCls> Intervals => _intervals;
    /// <summary>
    /// Root, BassClass and SopranoClass throw when their field was never set, so code that may meet
    /// an absent value should test the field itself, as ToString does.
    /// </summary>
    public TPtchCls Root => (_root == null ? throw new Exception("Should not happend") : _root);
    public TPtchCls BassClass => (_bassClass == null ? throw new Exception("Should not happend") : _bassClass);
    public TPtchCls SopranoClass => (_sopranoClass == null ? throw new Exception("Should not happend") : _sopranoClass);

    /// <summary>
    /// Root, bass and soprano are optional. Intervals run from the root to each tone, so they stay
    /// empty when no root is given.
    /// </summary>
    protected ChordClassBase(IEnumerable<TPtchCls> tones, TPtchCls? root = null, TPtchCls? bass = null, TPtchCls? soprano = null) {
        // Tones that ToneEqualityComparer treats as equal collapse into one entry.
        _tones = tones.ToHashSet(ToneEqualityComparer);
        // Intervals are taken from the raw tones rather than the deduplicated set, and the hash
        // set then drops intervals that IntervalEqualityComparer treats as equal.
        _intervals = root == null ? new(IntervalEqualityComparer) : tones.Select(root.GetIntervalTo).ToHashSet(IntervalEqualityComparer);
        _root = root;
        _bassClass = bass;
        _sopranoClass = soprano;
    }

    public bool Contains(TPtchCls tone) => _tones.Contains(tone);
    public bool ContainsInterval(TIntvCls interval) => _intervals.Contains(interval);

    /// <summary>
    /// The format is { [root] bass | middle tones | soprano }, where each marked part appears
    /// only when its field is set.
    /// </summary>
    public override string ToString() {
        StringBuilder builder = new();
        builder.Append("{ ");
        if (_root != null) {
            builder.Append($"[{Root}] ");
        }
        if (_bassClass != null) {
            builder.Append($"{BassClass} | ");
        }
        // With bass C, soprano G and tones {C, E, G}, only E is left here, so the result is "{ C |
        // E | G }", or "{ [C] C | E | G }" when the root is C.
        var msg = ToneClasses
                .Where(t => _bassClass == null || !ToneEqualityComparer.Equals(t, BassClass))
                .Where(t => _sopranoClass == null || !ToneEqualityComparer.Equals(t, SopranoClass))
                .Order(Comparer)
                .Select(t => t.ToString());
        builder.Append(string.Join(" ", msg));
        if (_sopranoClass != null) {
            builder.Append($" | {SopranoClass}");
        }
        builder.Append(" }");
        return builder.ToString();
    }
}

[DebuggerDisplay("{ToString()}")]
public abstract class ChordClassBase<TPtch, TPtchCls, TIntvCls> : ChordClassBase<TPtchCls, TIntvCls>, IChordClass<TPtchCls>
    where TPtch : class, TPtchCls
    where TPtchCls : class, IIntervalGSpace<TPtchCls, TIntvCls>
    where TIntvCls : IIntervalGroup<TIntvCls> {
    /// <summary>
    /// These keep the full bass and soprano pitches, while the base fields hold only their classes.
    /// </summary>
    protected TPtch _bass;
    protected TPtch _soprano;

    /// <summary>
    /// A bass or soprano class left null is taken from the bass or soprano pitch.
    /// </summary>
    protected ChordClassBase(IEnumerable<TPtchCls> tones, TPtchCls? root = null, TPtchCls? bassClass = null, TPtchCls? sopranoClass = null, TPtch? bass = null, TPtch? soprano = null)
        : base(tones, root, bassClass ?? bass, sopranoClass ?? soprano) {
        _bass = bass;
        _soprano = soprano;
    }

    /// <summary>
    /// Bass and Soprano throw when no pitch was given, even if a bass or soprano class was
    /// supplied.
    /// </summary>
    public TPtch Bass => (_bass == null ? throw new Exception("Should not happend") : _bass);
    public TPtch Soprano => (_soprano == null ? throw new Exception("Should not happend") : _soprano);
}
