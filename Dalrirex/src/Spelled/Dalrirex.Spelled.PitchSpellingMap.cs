/*
 * Maps each enharmonic pitch class to one chosen spelling and applies that choice to pitch
 * classes, pitches and chords. Create builds the dictionary once. Every Spell overload for larger
 * values reduces to the pitch-class lookup and throws when a class has no entry, while the
 * TrySpell overloads report failure instead.
 */
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

public class PitchSpellingMap<TEdo> : IPitchSpellingMap<TEdo> where TEdo : IEdo<TEdo>
{
    public static PitchSpellingMap<TEdo> Create(IEnumerable<IPitchClass<TEdo>> pitches)
    {
        Enharmonic.PitchClassEqualityComparer<TEdo> comparer = new Enharmonic.PitchClassEqualityComparer<TEdo>();
        // Grouping and the dictionary use the same enharmonic comparer, so a lookup matches any
        // pitch class that is enharmonically equal to a key. Single() throws if two supplied
        // spellings are enharmonically equal.
        return new PitchSpellingMap<TEdo>(pitches.GroupBy(p => (Enharmonic.IPitchClass<TEdo>)p, comparer).ToDictionary(g => g.Key!, g => g.Single(), comparer));
    }

    private PitchSpellingMap(Dictionary<Dalrirex.Enharmonic.IPitchClass<TEdo>, IPitchClass<TEdo>> map)
    {
        _map = map;
    }
    Dictionary<Dalrirex.Enharmonic.IPitchClass<TEdo>, IPitchClass<TEdo>> _map;

    /// <summary>
    /// Each tone goes through Spell(pitch), so a single unmapped tone makes the whole chord throw.
    /// </summary>
    public IKeyboardChord<TEdo> Spell(Enharmonic.IKeyboardChord<TEdo> chord)
        => KeyboardChord<TEdo>.New(chord.LeftHand.Select(Spell), chord.RightHand.Select(Spell));
    public IChord<TEdo> Spell(Enharmonic.IChord<TEdo> chord) => Chord<TEdo>.New(chord.Tones.Select(Spell));
    public IVoiceChord<TEdo> Spell(Enharmonic.IVoiceChord<TEdo> chord) => VoiceChord<TEdo>.New(chord.Voices.Select(Spell));

    /// <summary>
    /// Stops at the first tone that cannot be spelled and returns false with a null result, so no
    /// partial chord is built.
    /// </summary>
    public bool TrySpell(Enharmonic.IChord<TEdo> chord, [NotNullWhen(true)] out IChord<TEdo>? result)
    {
        List<IPitch<TEdo>> l = new List<IPitch<TEdo>>();
        foreach (var tone in chord.Tones)
        {
            if (TrySpell(tone, out var trySpell))
            {
                l.Add(trySpell);
            }
            else
            {
                result = null;
                return false;
            }
        }
        result = Chord<TEdo>.New(l);
        return true;
    }
    /// <summary>
    /// Placed in the pitch's range, the spelled class can land one range off from the original. The
    /// sign of the enharmonic difference corrects this by one range: if the placed spelling sits
    /// below the original the shift is +1, and if the values match it is 0.
    /// </summary>
    public IPitch<TEdo> Spell(Enharmonic.IPitch<TEdo> pitch)
    {
        var spelledInRange = Spell(pitch.Conform()).SetRange(pitch.Range);
        var rangeShift = Math.Sign(pitch.EnharmonicValue - spelledInRange.EnharmonicValue);
        return spelledInRange.AddRange(rangeShift);
    }
    public bool TrySpell(Enharmonic.IPitch<TEdo> pitch, [NotNullWhen(true)] out IPitch<TEdo>? result)
    {
        if (TrySpell(pitch.Conform(), out var trySpell))
        {
            var spelledInRange = trySpell.SetRange(pitch.Range);
            var rangeShift = Math.Sign(pitch.EnharmonicValue - spelledInRange.EnharmonicValue);
            result = spelledInRange.AddRange(rangeShift);
            return true;
        }
        else
        {
            result = null;
            return false;
        }
    }
    public IPitchClass<TEdo> Spell(Enharmonic.IPitchClass<TEdo> pitch)
    {
        // The indexer throws KeyNotFoundException when the class was not given to Create.
        return _map[pitch];
    }
    public bool TrySpell(Enharmonic.IPitchClass<TEdo> pitch, [NotNullWhen(true)] out IPitchClass<TEdo>? spelled)
    {
        if (_map.TryGetValue(pitch, out var spelled2))
        {
            spelled = spelled2;
            return true;
        }
        else
        {
            spelled = null;
            return false;
        }
    }
}
