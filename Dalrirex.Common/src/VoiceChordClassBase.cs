/*
 * Describes a chord made of pitch classes, where each entry in tones is one voice. The constructor
 * passes the tones and the optional root, bass class and soprano class to ChordClassBase, stores
 * the voices sorted by Comparer, and counts voices per class with ToneEqualityComparer.
 * GetVoiceCount and GetVoiceCounts read the count table. ToString combines that table with the
 * base's ToneClasses and markers: an optional root, the bass class before a bar, the other
 * classes, and the soprano class after a bar. The three-parameter class repeats the same logic and
 * also passes a bass and a soprano pitch to its base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordClassBase<TPtchCls, TIntvCls> : ChordClassBase<TPtchCls, TIntvCls>, IVoiceChordClass<TPtchCls>
    where TPtchCls : class, IIntervalGSpace<TPtchCls, TIntvCls>
    where TIntvCls : IIntervalGroup<TIntvCls>
{
    protected readonly IDictionary<TPtchCls, int> _voiceCounts;
    public IReadOnlyList<TPtchCls> Voices { get; }

    public VoiceChordClassBase(IEnumerable<TPtchCls> tones, TPtchCls? root = null, TPtchCls? bassClass = null, TPtchCls? sopranoClass = null)
        : base(tones, root, bassClass, sopranoClass)
    {
        // Voices keeps duplicates, so a class held by two voices appears twice, next to each other
        // after sorting.
        Voices = tones.Order(Comparer).ToArray();
        if (Voices.Count == 0)
        {
            // This check runs after the base constructor has already taken the tones.
            throw new ArgumentException("Voice chord class can't be empty");
        }
        // One key per equal group of classes, mapped to the number of voices in it. For example,
        // tones C, E, G, C give C→2, E→1 and G→1.
        _voiceCounts = Voices.GroupBy(t => t, ToneEqualityComparer).ToDictionary(g => g.Key, g => g.Count(), ToneEqualityComparer);
    }


    public int GetVoiceCount(TPtchCls tone)
    {
        if (_voiceCounts.TryGetValue(tone, out int count))
        {
            return count;
        }
        // A class that no voice holds reports 0, so asking about a bass or soprano class that is
        // not among the tones still works.
        return 0;
    }

    public IEnumerable<(TPtchCls Voice, int Count)> GetVoiceCounts()
    {
        // Dictionary order is not defined, so the pairs are sorted by Comparer, the same order as
        // Voices.
        return _voiceCounts.Select(kv => (kv.Key, kv.Value)).OrderBy(o => o.Item1, Comparer);
    }


    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append("{ ");
        // The root, when present, goes first in brackets, as in "[C] ".
        if (_root is not null)
        {
            stringBuilder.Append($"[{Root}] ");
        }
        // When _bassClass is set, BassClass is printed with its voice count, followed by a bar
        // that closes the bass section.
        if (_bassClass is not null)
        {
            stringBuilder.Append($"{BassClass}x{GetVoiceCount(BassClass)} | ");
        }
        // The middle section drops any class equal to the bass or soprano class, so a class that
        // is both bass and soprano shows only at the two ends. Each remaining class is printed
        // with its count, including counts of 1.
        var middleTones = ToneClasses.Where(t => _bassClass is null || !ToneEqualityComparer.Equals(t, BassClass))
                               .Where(t => _sopranoClass is null || !ToneEqualityComparer.Equals(t, SopranoClass))
                               .Order(Comparer).Select(t => $"{t}x{GetVoiceCount(t)}");
        stringBuilder.Append(string.Join(" ", middleTones));
        if (_sopranoClass is not null)
        {
            // The soprano comes last after a bar, for example "{ [C] Ex1 | Cx2 Gx1 | Ex1 }" when
            // E is both bass and soprano.
            stringBuilder.Append($" | {SopranoClass}x{GetVoiceCount(SopranoClass)}");
        }
        // When a marker is absent, its bar is also left out, so a chord with none of the three
        // prints as "{ Cx2 Ex1 Gx1 }".
        stringBuilder.Append(" }");
        return stringBuilder.ToString();
    }
}






/// <summary>
/// Behaves like the two-parameter class: voices are pitch classes sorted by Comparer, counted per
/// class, and printed the same way. The extra bass and soprano pitches are only passed on to
/// ChordClassBase.
/// </summary>
[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordClassBase<TPtch, TPtchCls, TIntvCls> : ChordClassBase<TPtch, TPtchCls, TIntvCls>, IVoiceChordClass<TPtchCls>
    where TPtch : class, TPtchCls
    where TPtchCls : class, IIntervalGSpace<TPtchCls, TIntvCls>
    where TIntvCls : IIntervalGroup<TIntvCls>
{
    protected readonly IDictionary<TPtchCls, int> _voiceCounts;
    public IReadOnlyList<TPtchCls> Voices { get; }

    /// <summary>
    /// Voices and counts are kept as in the two-parameter class; the voices are pitch classes.
    /// </summary>
    public VoiceChordClassBase(IEnumerable<TPtchCls> tones, TPtchCls? root = null, TPtchCls? bassClass = null, TPtchCls? sopranoClass = null, TPtch? bass = null, TPtch? soprano = null)
        : base(tones, root, bassClass, sopranoClass, bass, soprano)
    {
        // Duplicates stay in Voices, and the empty check runs only after the base constructor has
        // already run.
        Voices = tones.Order(Comparer).ToArray();
        if (Voices.Count == 0)
        {
            throw new ArgumentException("Voice chord class can't be empty");
        }
        // Counts voices per class under ToneEqualityComparer. For example, tones A, A, E give A→2
        // and E→1.
        _voiceCounts = Voices.GroupBy(t => t, ToneEqualityComparer).ToDictionary(g => g.Key, g => g.Count(), ToneEqualityComparer);
    }


    /// <summary>
    /// Gives 0 for a class that is not among the voices.
    /// </summary>
    public int GetVoiceCount(TPtchCls tone)
    {
        if (_voiceCounts.TryGetValue(tone, out int count))
        {
            return count;
        }
        return 0;
    }

    public IEnumerable<(TPtchCls Voice, int Count)> GetVoiceCounts()
    {
        // The pairs are re-sorted by Comparer because the dictionary's order is not defined.
        return _voiceCounts.Select(kv => (kv.Key, kv.Value)).OrderBy(o => o.Item1, Comparer);
    }


    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append("{ ");
        if (_root is not null)
        {
            stringBuilder.Append($"[{Root}] ");
        }
        if (_bassClass is not null)
        {
            stringBuilder.Append($"{BassClass}x{GetVoiceCount(BassClass)} | ");
        }
        // Removes the bass and soprano classes from the middle section, then sorts the rest and
        // prints each with an "xN" count.
        var middleTones = ToneClasses.Where(t => _bassClass is null || !ToneEqualityComparer.Equals(t, BassClass))
                               .Where(t => _sopranoClass is null || !ToneEqualityComparer.Equals(t, SopranoClass))
                               .Order(Comparer).Select(t => $"{t}x{GetVoiceCount(t)}");
        stringBuilder.Append(string.Join(" ", middleTones));
        if (_sopranoClass is not null)
        {
            // The soprano class goes last, after a bar, with its voice count.
            stringBuilder.Append($" | {SopranoClass}x{GetVoiceCount(SopranoClass)}");
        }
        stringBuilder.Append(" }");
        return stringBuilder.ToString();
    }
}
