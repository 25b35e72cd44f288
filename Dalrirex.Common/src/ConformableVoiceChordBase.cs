/*
 * Keeps a chord as a list of voices, sorted by ToneComparer with doubled pitches kept, and rejects
 * an empty list. It also counts how many voices share each pitch under ToneEqualityComparer.
 * GetVoiceCount and GetVoiceCounts read that count table, and ToString prints each distinct pitch
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class ConformableVoiceChordBase<TPtch, TPtchCls> : ConformableChordBase<TPtch, TPtchCls>, IVoiceChord<TPtch>
    where TPtch : IAbstractlyConformable<TPtch, TPtchCls>
    where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
{
    protected Dictionary<TPtch, int> _voiceCounts;
    public IReadOnlyList<TPtch> Voices { get; }

    public ConformableVoiceChordBase(IEnumerable<TPtch> voices) : base(voices)
    {
        Voices = voices.Order(ToneComparer).ToArray();
        // The empty check runs only after base(voices) has already received the sequence.
        if (Voices.Count == 0)
        {
            throw new ArgumentException("Chord can't be empty");
        }
        // Each equal group becomes one key, the first voice in that group, mapped to its size. For
        // example, voices C, E, C give C→2 and E→1.
        _voiceCounts = Voices.GroupBy(p => p, ToneEqualityComparer).ToDictionary(g => g.Key, g => g.Count(), ToneEqualityComparer);
    }


    public int GetVoiceCount(TPtch pitch)
    {
        if (_voiceCounts.TryGetValue(pitch, out int count))
        {
            return count;
        }
        // A pitch that is not in the chord has a count of 0, not an error.
        return 0;
    }

    public IEnumerable<(TPtch Voice, int Count)> GetVoiceCounts()
    {
        // The dictionary's order is not defined, so the pairs are sorted again by ToneComparer.
        return _voiceCounts.Select(kv => (kv.Key, kv.Value)).OrderBy(o => o.Item1, ToneComparer);
    }


    public override string ToString()
    {
        // A pitch sounded by more than one voice gets an "xN" suffix, so C→2 and E→1 print as "[
        // Cx2 E ]".
        string voices = string.Join(" ", GetVoiceCounts().Select(t => t.Count > 1 ? $"{t.Voice}x{t.Count}" : t.Voice.ToString()));
        return "[ " + voices + " ]";
    }
}
