/*
 * Holds an interval-class shape as a voice list sorted by Comparer plus a count of how often each
 * voice repeats, both built once in the constructor. GetVoiceCount and GetVoiceCounts read those
 * counts, and ToString prints each interval with its count, bass first when one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordClassShapeBase<TIntvCls> : ChordClassShapeBase<TIntvCls>, IVoiceChordClassShape<TIntvCls>
    where TIntvCls : class
{
    /// <summary>
    /// Keyed with EqualityComparer, so a lookup finds any tone that comparer deems equal, not only
    /// the same instance.
    /// </summary>
    protected readonly IDictionary<TIntvCls, int> _voiceCounts;
    public IReadOnlyList<TIntvCls> Voices { get; }

    public VoiceChordClassShapeBase(IEnumerable<TIntvCls> tones, TIntvCls bass = null)
        : base(tones, bass)
    {
        Voices = [.. tones.Order(Comparer)];

        if (Voices.Count is 0)
            throw new ArgumentException("Voice chord class can't be empty");

        // Groups equal voices; for voices a, a, b the map holds a to 2 and b to 1.
        _voiceCounts = Voices
            .GroupBy(t => t, EqualityComparer)
            .ToDictionary(
                g => g.Key,
                g => g.Count(),
                EqualityComparer);
    }

    public int GetVoiceCount(TIntvCls tone)
    {
        if (_voiceCounts.TryGetValue(tone, out int result))
            return result;

        return 0;
    }

    public IEnumerable<(TIntvCls Voice, int Count)> GetVoiceCounts()
    {
        return _voiceCounts
            .Select(kv => (kv.Key, kv.Value))
            .OrderBy(o => o.Key, Comparer);
    }

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("{ ");

        if (_bassClass is not null)
        {
            stringBuilder.Append($"{IntervalToBass}x{GetVoiceCount(IntervalToBass)} | ");
        }

        // Skips the bass interval when a bass is set, since it was printed before the bar; bass X
        // once and Y twice gives "{ Xx1 | Yx2 }".
        var chordTones = Intervals
            .Where(t => _bassClass is null || !EqualityComparer.Equals(t, IntervalToBass))
            .Order(Comparer)
            .Select(t => $"{t}x{GetVoiceCount(t)}");

        stringBuilder.Append(string.Join(" ", chordTones));
        stringBuilder.Append(" }");

        return stringBuilder.ToString();
    }
}
