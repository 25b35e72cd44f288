/*
 * Checks the text parsers: pitch classes with sharps, flats and quarter-tone signs, pitches with a
 * range, chord classes and chords, spelled intervals with direction arrows, altered and Roman
 * degrees, tonal keys, the named intervals of several EDOs, and the ParseException raised for text
 * outside the grammar.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Harmony;
using Dalrirex.Spelled;
using Xunit;

namespace Dalrirex.Tests;

public class ParserTests
{
    static readonly ISpellingParser<Edo12> P = SpellingParser<Edo12>.Semitone();

    /// <summary>
    /// Reduces a pitch class to its note name and alteration for comparison.
    /// </summary>
    static (NoteName, int) Pc(IPitchClass<Edo12> p) => (p.NoteName, p.Alteration);

    [Fact]
    public void PitchClassesPitchesAndLists()
    {
        Assert.Equal((NoteName.C, 1), Pc(P.ParsePitchClass("C#")));
        // Each flat lowers by one, so Bbb is -2. In "Bb-1" the trailing -1 is the range.
        Assert.Equal((NoteName.B, -2), Pc(P.ParsePitchClass("Bbb")));
        var p = P.ParsePitch("Bb-1");
        Assert.Equal((NoteName.B, -1, -1), (p.NoteName, p.Alteration, p.Range));
        Assert.Equal(4, P.ParsePitch("C#4").Range);
        // In 24-EDO, alterations count quarter steps: d lowers by one, h raises by one, and #
        // raises by two.
        var q = SpellingParser<Edo24>.Quartertone();
        Assert.Equal(-1, q.ParsePitchClass("Cd").Alteration);
        Assert.Equal(1, q.ParsePitchClass("Eh").Alteration);
        Assert.Equal(2, q.ParsePitchClass("F#").Alteration);
        // Tones are read with or without spaces between them.
        Assert.Equal([NoteName.C, NoteName.E, NoteName.G], P.ParseChordClass("C E G").ToneClasses.Select(t => t.NoteName).Order());
        Assert.Equal(3, P.ParseChordClass("CEG").ToneClasses.Count());
        Assert.Equal([4, 4, 4], P.ParseChord("C4 E4 G4").Tones.Select(t => t.Range));
    }

    [Fact]
    public void IntervalsAndDegrees()
    {
        var m3up = P.ParseInterval("M3↑");
        // M3 spans 2 steps and 4 semitones, and the down arrow negates the semitones. +4 is the
        // augmented fourth, 6 semitones.
        Assert.Equal((2, 4), (m3up.DegreeChange, m3up.EnharmonicValue));
        Assert.Equal(-4, P.ParseInterval("M3↓").EnharmonicValue);
        Assert.Equal(3, P.ParseIntervalClass("m3").ConformedEnharmonicValue);
        Assert.Equal(6, P.ParseIntervalClass("+4").ConformedEnharmonicValue);
        Assert.Equal(7, P.ParseAscendingInterval("p5").EnharmonicValue);
        // Degrees above an octave add 12: b9 is 12 + 1 = 13, and #11 is 12 + 5 + 1 = 18.
        Assert.Equal(13, P.ParseAlteredDegree("b9").EnharmonicValue);
        Assert.Equal(18, P.ParseAlteredDegree("#11").EnharmonicValue);
        Assert.Equal(11, P.ParseAlteredDegree("maj7").EnharmonicValue);
        var bVII = P.ParseRomanDegree("bVII");
        // bVII is 6 steps up and lowered by one semitone, giving 10.
        Assert.Equal((6, 10), (bVII.ConformedDegreeChange, bVII.ConformedEnharmonicValue));
        Assert.Equal(0, P.ParseRomanDegree("I").ConformedEnharmonicValue);
    }

    [Fact]
    public void ChordsAndKeys()
    {
        var chord = P.ParseChord("E4 G4 C5");
        // The bass is the lowest tone, E4.
        Assert.Equal((NoteName.E, 4), (chord.Bass.NoteName, chord.Bass.Range));
        Assert.Equal([0, 4, 7], ((Common.IChord<IInterval<Edo12>>)P.ParseChordShape("p1 M3 p5")).Tones.Select(i => i.EnharmonicValue));
        var cls = P.ParseChordClass("A C E");
        Assert.Equal(NoteName.A, cls.BassClass.NoteName);
        var am = P.ParseTonalKey("Am");
        Assert.Equal((NoteName.A, Tonality.Minor), (am.Tonic.NoteName, am.Tonality));
        var bb = P.ParseTonalKey("Bb");
        Assert.Equal(((NoteName.B, -1), Tonality.Major), (Pc(bb.Tonic), bb.Tonality));
    }

    [Fact]
    public void NamedIntervalsPerEdo()
    {
        // The same named major third takes 4, 8 and 10 steps in 12, 24 and 31 EDO.
        Assert.Equal(4, NamedIntervals.Get<Edo12>().Major3rd.EnharmonicValue);
        Assert.Equal(8, NamedIntervals.Get<Edo24>().Major3rd.EnharmonicValue);
        Assert.Equal(10, NamedIntervals.Get<Edo31>().Major3rd.EnharmonicValue);
        Assert.Equal(7, NamedIntervals.Get<Edo12>().Perfect5th.EnharmonicValue);
    }

    [Fact]
    public void TextOffTheGrammarThrowsParseException()
    {
        // H is not a note name, the trailing x is not accepted, Am7 is not a key, and VIII is not
        // a Roman degree.
        Assert.Throws<ParseException>(() => P.ParsePitchClass("H"));
        Assert.Throws<ParseException>(() => P.ParsePitchClass("C#x"));
        Assert.Throws<ParseException>(() => P.ParseTonalKey("Am7"));
        Assert.Throws<ParseException>(() => P.ParseRomanDegree("bVIII"));
    }
}
