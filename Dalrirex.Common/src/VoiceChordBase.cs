/*
 * Keeps a chord as a list of voices, sorted by ToneComparer with doubled pitches kept, and rejects
 * an empty list. A table counts how many voices share each pitch under ToneEqualityComparer.
 * GetVoiceCount, GetVoiceCounts and ToString all read that table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordBase<TPtch> : ChordBase<TPtch>, IVoiceChord<TPtch>
{
    protected readonly IDictionary<TPtch, int> _voiceCounts;
    public IReadOnlyList<TPtch> Voices { get; }

    /// <summary>
    /// The voices sequence is enumerated by the base and again here, so it must give the same items
    /// each time.
    /// </summary>
    public VoiceChordBase(IEnumerable<TPtch> voices) : base(voices)
    {
        Voices = voices.Order(ToneComparer).ToArray();
        if (Voices.Count == 0)
        {
            throw new ArgumentException("Chord can't be empty");
        }
        // One entry per equal group, keyed by its first voice, so voices G, G, B give G→2 and B→1.
        _voiceCounts = Voices.GroupBy(p => p, ToneEqualityComparer).ToDictionary(g => g.Key, g => g.Count(), ToneEqualityComparer);
    }


    public int GetVoiceCount(TPtch pitch)
    {
        if (_voiceCounts.TryGetValue(pitch, out int count))
        {
            return count;
        }
        return 0;
    }

    public IEnumerable<(TPtch Voice, int Count)> GetVoiceCounts()
    {
        // The dictionary's order is not defined, so the result is sorted again by ToneComparer.
        return _voiceCounts.Select(kv => (kv.Key, kv.Value)).OrderBy(o => o.Item1, ToneComparer);
    }


    public override string ToString()
    {
        // Only pitches with more than one voice show "xN", as in "[ Gx2 B ]".
        string voices = string.Join(" ", GetVoiceCounts().Select(t => t.Count > 1 ? $"{t.Voice}x{t.Count}" : t.Voice.ToString()));
        return "[ " + voices + " ]";
    }
}
