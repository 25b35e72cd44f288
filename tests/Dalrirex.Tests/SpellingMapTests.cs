/*
 * Checks spelling maps, which turn enharmonic step counts into spelled intervals (degree change
 * and alteration). Sharp and flat preference maps spell single classes and intervals. Rooting a
 * map at a pitch class lets it spell pitch classes and whole chords. The tertian services choose
 * spellings for chord shapes and other distances in 12, 24 and 31 EDO.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelled;
using Xunit;
using Enh = Dalrirex.Enharmonic;

namespace Dalrirex.Tests;

public class SpellingMapTests
{
    /// <summary>
    /// Projects a spelled interval onto a comparable (degree change, alteration) tuple.
    /// </summary>
    static (int, int) Spelling(IIntervalClass<Edo12> i) => (i.ConformedDegreeChange, i.ConformedAlteration);
    static (int, int) Spelling(IInterval<Edo12> i) => (i.DegreeChange, i.Alteration);

    [Fact]
    public void IntervalSpellingMaps_SpellStepsPitchesAndChords()
    {
        var sharps = IntervalSpellingMap.PreferSharps<Edo12>();
        var flats = IntervalSpellingMap.PreferFlats<Edo12>();
        // 3 steps: an augmented second with sharps (a minor third with flats, below); 15 steps: a minor tenth
        Assert.Equal((1, 1), Spelling(sharps.Spell(Enh.IntervalClass.New<Edo12>(3))));
        // 15 steps is an octave plus 3, spelled with flats as degree 7 + 2 = 9 lowered by one, a
        // minor tenth.
        Assert.Equal((9, -1), Spelling(flats.Spell(Enh.Interval.New<Edo12>(15))));
        // The full flat table uses no sharps; 6 steps is spelled as a lowered fifth, (4, -1).
        Assert.Equal([(0, 0), (1, -1), (1, 0), (2, -1), (2, 0), (3, 0), (4, -1), (4, 0), (5, -1), (5, 0), (6, -1), (6, 0)],
            Enumerable.Range(0, 12).Select(i => Spelling(flats.Spell(Enh.IntervalClass.New<Edo12>(i)))));

        var c = PitchClass.New<Edo12>(NoteName.C, 0);
        // Rooted at C, one step up reads as C# with sharps and Db with flats.
        var sharp = sharps.SetRoot(c).Spell(Enh.PitchClass.New<Edo12>(1));
        var flat = flats.SetRoot(c).Spell(Enh.PitchClass.New<Edo12>(1));
        Assert.Equal(((NoteName.C, 1), (NoteName.D, -1)), ((sharp.NoteName, sharp.Alteration), (flat.NoteName, flat.Alteration)));
        // Steps 48, 51 and 58 are C4 (48 / 12 = 4), a minor third above it and a minor seventh
        // above it, spelled with flats.
        var chord = flats.SetRoot(c).Spell(Enh.Chord<Edo12>.New([Enh.Pitch.New<Edo12>(48), Enh.Pitch.New<Edo12>(51), Enh.Pitch.New<Edo12>(58)]));
        Assert.Equal([(NoteName.C, 0, 4), (NoteName.E, -1, 4), (NoteName.B, -1, 4)], chord.Tones.Select(p => (p.NoteName, p.Alteration, p.Range)));
        // quarter tones: the flat map walks down from the octave
        var q = IntervalSpellingMap.PreferFlats<Edo24>().Spell(Enh.IntervalClass.New<Edo24>(3));
        Assert.Equal((1, -1), (q.ConformedDegreeChange, q.ConformedAlteration));
    }

    [Fact]
    public void TertianSpellingMaps_SpellChordDegreesAndTheOtherDistances()
    {
        var service = new Edo12TertianSpellingMapService();
        var dominant = Enh.ChordClassRShape<Edo12>.New(new[] { 0, 4, 7, 10 }.Select(Enh.IntervalClass.New<Edo12>));
        // The first map for 0 4 7 10 spells root, third, fifth and a lowered seventh.
        var map = service.GetSpellingMaps(dominant).First();
        Assert.Equal([(0, 0), (2, 0), (4, 0), (6, -1)], map.Spell(dominant).Shape.Intervals.Select(Spelling).Order());
        // a ninth and an eleventh above the third
        Assert.Equal(((8, 0), (10, 0)), (Spelling(map.Spell(Enh.IntervalClass.New<Edo12>(2))), Spelling(map.Spell(Enh.IntervalClass.New<Edo12>(5)))));
        // The prototype keeps the spelling of the minor triad it was given.
        var prototype = service.GetPrototype(ChordClassRShape<Edo12>.New([IntervalClass.New<Edo12>(0, 0), IntervalClass.New<Edo12>(2, -1), IntervalClass.New<Edo12>(4, 0)]));
        Assert.Equal([(0, 0), (2, -1), (4, 0)], prototype.Shape.Intervals.Select(Spelling).Order());
        // 7 steps missing from the spelled intervals is still a fifth in 12-EDO
        var fromThird = service.GetSpellingMap([IntervalClass.New<Edo12>(0, 0), IntervalClass.New<Edo12>(2, 0)]);
        Assert.Equal((4, 0), Spelling(fromThird.Spell(Enh.IntervalClass.New<Edo12>(7))));

        // In 24 and 31 EDO, a shape holding only the unison yields no maps.
        Assert.Empty(new Edo24TertianSpellingMapService().GetSpellingMaps(Enh.ChordClassRShape<Edo24>.New([Enh.IntervalClass.New<Edo24>(0)])));
        Assert.Empty(new Edo31TertianSpellingMapService().GetSpellingMaps(Enh.ChordClassRShape<Edo31>.New([Enh.IntervalClass.New<Edo31>(0)])));
        var fifth31 = new Edo31TertianSpellingMapService()
            .GetSpellingMap([IntervalClass.New<Edo31>(0, 0), IntervalClass.New<Edo31>(2, 0)])
            .Spell(Enh.IntervalClass.New<Edo31>(18));
        // In 31 EDO, 18 steps is spelled as a plain fifth by a map built from a root and a third.
        Assert.Equal((4, 0), (fifth31.DegreeChange, fifth31.Alteration));
    }
}
