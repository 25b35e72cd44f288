/*
 * Checks spelled values whose alteration can be fractional, with range changes, Max and Min,
 * comparers, and the interval, degree and pitch formatters.
 */
using Dalrirex.Common;
using Dalrirex.Spelling;
using Xunit;

namespace Dalrirex.Tests;

public class SpellingTests
{
    [Fact]
    public void Values_SetRangeMaxMinAndComparers()
    {
        // Degree -2 folds to 5. The alteration 2 over a fraction of 4 comes back reduced as 1 over
        // 2.
        IIntervalClass sixth = new IntervalClass(-2, 2, 4);
        Assert.Equal((5, 1, 2), (sixth.ConformedDegreeChange, sixth.ConformedAlteration, sixth.AlterationFraction));
        // Range 1 adds 7 steps: 5 + 7 = 12.
        var tenth = sixth.SetRange(1);
        Assert.Equal((12, 1, 2), (tenth.DegreeChange, tenth.Alteration, tenth.AlterationFraction));
        Assert.True(IntervalEqualityComparer.Instance.Equals(Interval.Unison, new Interval(0, 0)));
        Assert.False(IntervalEqualityComparer.Instance.Equals(new Interval(2, 0), new Interval(2, -1)));
        // For the same degree, Min picks the lower alteration, -1.
        Assert.Equal(-1, Interval.Min(new Interval(2, 0), new Interval(2, -1), new Interval(4, 0)).Alteration);

        IPitchClass cSharp = new PitchClass(NoteName.C, 1);
        var cSharp4 = cSharp.SetRange(4);
        Assert.Equal((4, NoteName.C, 1), (cSharp4.Range, cSharp4.NoteName, cSharp4.Alteration));
        // Max returns the winning instance itself, not a copy: C#4 is above C4 and B#3.
        Assert.Same(cSharp4, Pitch.Max(new Pitch(4, NoteName.C, 0), cSharp4, new Pitch(3, NoteName.B, 1)));
        // Next to MaxValue, the lowest pitch is B#3.
        Assert.Equal(NoteName.B, Pitch.Min(Pitch.MaxValue, new Pitch(3, NoteName.B, 1), cSharp4).NoteName);
        Assert.True(PitchEqualityComparer.Instance.Equals(Pitch.C0, Pitch.MinValue));
        Assert.False(PitchEqualityComparer.Instance.Equals(Pitch.C0, new Pitch(1, NoteName.C, 0)));
        Assert.False(PitchClassEqualityComparer.Instance.Equals(PitchClass.C, cSharp));
        Assert.True(PitchClassComparer.Instance.Compare(PitchClass.C, cSharp) < 0);

        // the alteration fraction counts: D half-sharp is below D#, and a third lowered by half is not minor
        var dSharp4 = new Pitch(4, NoteName.D, 1);
        // A half sharp is not a sharp, and Max prefers the full D#.
        Assert.False(PitchClassEqualityComparer.Instance.Equals(new PitchClass(NoteName.D, 1, 2), new PitchClass(NoteName.D, 1)));
        Assert.Same(dSharp4, Pitch.Max(new Pitch(4, NoteName.D, 1, 2), dSharp4));
        Assert.False(IntervalClassEqualityComparer.Instance.Equals(new IntervalClass(2, -1, 2), new IntervalClass(2, -1)));
    }

    [Fact]
    public void Text_IntervalAndPitchFormatters()
    {
        var f = IntervalFormatters.Instance;
        Assert.Equal("M3↑", f.IntervalFormatter.Format(new Interval(2, 0)));
        Assert.Equal("m3↓", new Interval(-2, -1).Format(f.IntervalFormatter));
        Assert.Equal("p5↑", f.IntervalFormatter.Format(new Interval(4, 0)));
        // Class 9 folds to 2 and prints as M3 without an arrow.
        Assert.Equal("M3", new IntervalClass(9, 0).Format(f.ConformIntervalFormatter));
        Assert.Equal("b7", f.ArabicDegreeFormatter.Format(new IntervalClass(6, -1)));
        // Degree change 10 names the eleventh, raised one semitone.
        Assert.Equal("#11", f.IntervalDegreeFormatter.Format(new Interval(10, 1)));
        Assert.Equal("bVII", f.RomanDegreeFormatter.Format(new IntervalClass(6, -1)));
        // A plain seventh prints as maj7, and a lowered one as b7.
        Assert.Equal("maj7", f.ChordSymbolModifierFormatter.Format(new Interval(6, 0)));
        Assert.Equal("b7", f.ChordSymbolModifierFormatter.Format(new Interval(6, -1)));

        Assert.Equal("C#4", new Pitch(4, NoteName.C, 1).ToString());
        Assert.Equal("Eb", new PitchClass(NoteName.E, -1).ToString());
        // The half-sharp alteration prints as h.
        Assert.Equal("Dh", PitchFormatter.Instance.Format(new PitchClass(NoteName.D, 1, 2)));

        // The plain Format numbers steps from 1 and keeps the sign of descending intervals.
        Assert.Equal(("1", "-3+", "1-"),
            (Interval.Unison.Format(), new Interval(-2, 1).Format(), new IntervalClass(0, -1).Format()));
    }
}
