using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelled;
using Xunit;
using Enh = Dalrirex.Enharmonic;

namespace Dalrirex.Tests;

public class SpellingMapTests
{
    static (int, int) Spelling(IIntervalClass<Edo12> i) => (i.ConformedDegreeChange, i.ConformedAlteration);
    static (int, int) Spelling(IInterval<Edo12> i) => (i.DegreeChange, i.Alteration);

    [Fact]
    public void IntervalSpellingMaps_SpellStepsPitchesAndChords()
    {
        var sharps = IntervalSpellingMap.PreferSharps<Edo12>();
        var flats = IntervalSpellingMap.PreferFlats<Edo12>();
        // 3 steps: a minor third with flats, an augmented second with sharps; 15 steps: a minor tenth
        Assert.Equal((2, -1), Spelling(flats.Spell(Enh.IntervalClass.New<Edo12>(3))));
        Assert.Equal((1, 1), Spelling(sharps.Spell(Enh.IntervalClass.New<Edo12>(3))));
        Assert.Equal((9, -1), Spelling(flats.Spell(Enh.Interval.New<Edo12>(15))));
        Assert.Equal([(0, 0), (1, -1), (1, 0), (2, -1), (2, 0), (3, 0), (4, -1), (4, 0), (5, -1), (5, 0), (6, -1), (6, 0)],
            Enumerable.Range(0, 12).Select(i => Spelling(flats.Spell(Enh.IntervalClass.New<Edo12>(i)))));

        var c = PitchClass.New<Edo12>(NoteName.C, 0);
        var sharp = sharps.SetRoot(c).Spell(Enh.PitchClass.New<Edo12>(1));
        var flat = flats.SetRoot(c).Spell(Enh.PitchClass.New<Edo12>(1));
        Assert.Equal(((NoteName.C, 1), (NoteName.D, -1)), ((sharp.NoteName, sharp.Alteration), (flat.NoteName, flat.Alteration)));
        var chord = flats.SetRoot(c).Spell(Enh.Chord<Edo12>.New([Enh.Pitch.New<Edo12>(48), Enh.Pitch.New<Edo12>(51), Enh.Pitch.New<Edo12>(58)]));
        Assert.Equal([(NoteName.C, 0, 4), (NoteName.E, -1, 4), (NoteName.B, -1, 4)], chord.Tones.Select(p => (p.NoteName, p.Alteration, p.Range)));
        // quarter tones: the flat map walks down from the octave
        var q = IntervalSpellingMap.PreferFlats<Edo24>().Spell(Enh.IntervalClass.New<Edo24>(3));
        Assert.Equal((1, -1), (q.ConformedDegreeChange, q.ConformedAlteration));
    }
}
