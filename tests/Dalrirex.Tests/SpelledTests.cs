/*
 * Unit tests for the spelled pitch model in 12-step and 24-step equal division, built up from
 * single pitches and intervals to chords, chord classes, chord prototypes and scales. Each test
 * builds values through the static factories and turns the results into note-name or spelling
 * tuples, so tests compare spellings rather than objects. Tests share no state and can run in any
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelled;
using Xunit;

namespace Dalrirex.Tests;

public class SpelledTests
{
    /// <summary>
    /// Shorthand factories fixed to Edo12. Interval degree changes count from zero (0 is a unison,
    /// 2 a third), and alteration is the offset from the natural interval of that degree, so (2,
    /// -1) is a minor third.
    /// </summary>
    static IPitchClass<Edo12> Pc(NoteName n, int alt = 0) => PitchClass.New<Edo12>(n, alt);
    static IPitch<Edo12> P(int range, NoteName n, int alt = 0) => Pitch.New<Edo12>(range, n, alt);
    static IIntervalClass<Edo12> Ic(int degreeChange, int alt = 0) => IntervalClass.New<Edo12>(degreeChange, alt);
    static IInterval<Edo12> I(int degreeChange, int alt = 0) => Interval.New<Edo12>(degreeChange, alt);
    /// <summary>
    /// Tuple projections let Assert.Equal compare spellings by value. Interval classes are read
    /// through their conformed values, so a class built with any degree change reports its folded
    /// spelling.
    /// </summary>
    static (NoteName, int) Name(IPitchClass<Edo12> pc) => (pc.NoteName, pc.Alteration);
    static (NoteName, int, int) Name(IPitch<Edo12> p) => (p.NoteName, p.Alteration, p.Range);
    static (int, int) Spelling(IInterval<Edo12> i) => (i.DegreeChange, i.Alteration);
    static (int, int) Spelling(IIntervalClass<Edo12> i) => (i.ConformedDegreeChange, i.ConformedAlteration);

    [Fact]
    public void Values_TransposeMeasureConformCompareAndRespell()
    {
        // C# up a major third is E#, not F
        Assert.Equal((NoteName.E, 1), Name(Pc(NoteName.C, 1).Transpose(Ic(2))));
        // C4 to Eb4 is a minor third up, C4 to A3 a minor third down
        var c4 = P(4, NoteName.C);
        var eb4 = P(4, NoteName.E, -1);
        // E is two letters above C and lowered once from the major third, which gives (2, -1).
        Assert.Equal((2, -1), Spelling(c4.GetIntervalTo(eb4)));
        // Downward intervals carry a negative degree change but the same alteration sign as the
        // matching upward quality.
        Assert.Equal((-2, -1), Spelling(c4.GetIntervalTo(P(3, NoteName.A))));
        Assert.Equal((NoteName.E, -1, 4), Name(c4.Transpose(I(2, -1))));
        Assert.Equal((NoteName.A, 0, 3), Name(c4.Transpose(I(-2, -1))));
        // letters up and sound down: E#4 to Fb4 is a minor second lowered twice, and leads back to Fb4
        var eSharp4 = P(4, NoteName.E, 1);
        var toFb4 = eSharp4.GetIntervalTo(P(4, NoteName.F, -1));
        // E to F is already a minor second (1, -1), and raising the start and lowering the end
        // takes two more steps off, so the result is (1, -3).
        Assert.Equal((1, -3), Spelling(toFb4));
        Assert.Equal((NoteName.F, -1, 4), Name(eSharp4.Transpose(toFb4)));
        // Adding a lowered unison (0, -2) to a minor second gives the same spelling, which shows
        // that alterations add along with degrees.
        Assert.Equal((1, -3), Spelling(I(1, -1).Add(I(0, -2))));
        // conform and back, compare
        Assert.Equal((NoteName.E, -1, 5), Name(eb4.Conform().SetRange(5)));
        // Assert.Same shows that Max returns one of its arguments.
        Assert.Same(eb4, Pitch.Max(c4, eb4));
        // GetNext finds the nearest G above C4 and keeps the range, so the result is G4.
        Assert.Equal((NoteName.G, 0, 4), Name(c4.GetNext(Pc(NoteName.G))));
        // fewer accidentals: B#3 is C4, Fbb is Eb
        Assert.Equal((NoteName.C, 0, 4), Name(P(3, NoteName.B, 1).MinimizeAlterationEnharmonically()));
        // Fbb and Eb sound the same, and the single flat has fewer accidentals, so
        // MinimizeAlterationEnharmonically picks it.
        Assert.Equal((NoteName.E, -1), Name(Pc(NoteName.F, -2).MinimizeAlterationEnharmonically()));
        // interval classes: a minor third and a major sixth make an octave, a fourth reverses to a fifth
        Assert.Equal((0, 0), Spelling(Ic(2, -1).Add(Ic(5))));
        Assert.Equal((4, 0), Spelling(Ic(3).Reverse()));
        // SetRange(1) adds one span of seven degrees, so the minor third (2, -1) becomes the minor
        // tenth (9, -1).
        Assert.Equal((9, -1), Spelling(Ic(2, -1).SetRange(1)));
        // quarter tones: C half-sharp up a major third is E half-sharp
        var cq = PitchClass.New<Edo24>(NoteName.C, 1).Transpose(IntervalClass.New<Edo24>(2, 0));
        // In Edo24 an alteration of 1 is one step of the finer division, so the spelling still
        // moves by letter.
        Assert.Equal((NoteName.E, 1), (cq.NoteName, cq.Alteration));
        Assert.Equal(9, PitchClass.New<Edo24>(NoteName.E, 1).ConformedEnharmonicValue);
    }

    [Fact]
    public void Chords_TransposeRelativelyToAndAbsolutelyFrom()
    {
        var c4 = P(4, NoteName.C);
        var chord = Chord<Edo12>.New([c4, P(4, NoteName.E), P(4, NoteName.G)]);
        Assert.Equal([(NoteName.E, -1, 4), (NoteName.G, 0, 4), (NoteName.B, -1, 4)], chord.Transpose(I(2, -1)).Tones.Select(Name));
        var shape = chord.RelativelyTo(c4);
        // Each tone becomes its interval from C4, so the shape no longer depends on the starting
        // pitch.
        Assert.Equal([(0, 0), (2, 0), (4, 0)], shape.Tones.Select(Spelling));
        Assert.Equal([(NoteName.D, 0, 4), (NoteName.F, 1, 4), (NoteName.A, 0, 4)], shape.AbsolutelyFrom(P(4, NoteName.D)).Tones.Select(Name));
        // A major third is taken from each interval: the fifth (4, 0) minus (2, 0) leaves the
        // minor third (2, -1).
        Assert.Equal([(-2, 0), (0, 0), (2, -1)], shape.RelativelyTo(I(2)).Tones.Select(Spelling));

        // voice chords keep doubled voices through Transpose, RelativelyTo and back
        var voiced = VoiceChord<Edo12>.New([c4, P(4, NoteName.G), P(5, NoteName.C), P(5, NoteName.C)]);
        // The doubled C5 stays as two separate voices, so Voices.Count counts it twice.
        var relative = voiced.RelativelyTo(c4);
        Assert.Equal(4, relative.Voices.Count);
        Assert.Equal(4, relative.Transpose(I(1)).Voices.Count);
        // Moving the relative shape up a major second and placing it on C4 gives the same result
        // as placing it on D4.
        Assert.Equal([(NoteName.D, 0, 4), (NoteName.A, 0, 4), (NoteName.D, 0, 5), (NoteName.D, 0, 5)],
            relative.Transpose(I(1)).AbsolutelyFrom(c4).Voices.Select(Name));
        Assert.Equal(4, voiced.Transpose(I(1)).Voices.Count);

        // keyboard chords keep each hand apart
        var keys = KeyboardChord<Edo12>.New([P(3, NoteName.C)], [c4, P(4, NoteName.E)]);
        // I(4) is a perfect fifth, and each hand is moved on its own.
        var up = keys.Transpose(I(4));
        Assert.Equal([(NoteName.G, 0, 3)], up.LeftHand.Select(Name));
        Assert.Equal([(NoteName.G, 0, 4), (NoteName.B, 0, 4)], up.RightHand.Select(Name));
        var relKeys = keys.RelativelyTo(c4);
        // C3 is seven degrees below C4 with no alteration, so the left hand keeps a separate
        // octave-down interval.
        Assert.Equal([(-7, 0)], relKeys.LeftHand.Select(Spelling));
        Assert.Equal([(NoteName.C, 0, 3)], relKeys.AbsolutelyFrom(c4).LeftHand.Select(Name));
    }

    [Fact]
    public void ChordClasses_SetRootBassSopranoAndGetShape()
    {
        var cmaj7 = ChordClass<Edo12>.New([Pc(NoteName.C), Pc(NoteName.E), Pc(NoteName.G), Pc(NoteName.B)]);
        var rb = cmaj7.SetRoot(Pc(NoteName.C)).SetBass(Pc(NoteName.E));
        var shape = rb.GetShape();
        Assert.Equal([(0, 0), (2, 0), (4, 0), (6, 0)], shape.Intervals.Select(Spelling).Order());
        Assert.Equal((2, 0), Spelling(shape.IntervalToBass));
        // the same first inversion placed on D: F# in the bass
        var d = shape.AbsolutelyFrom(Pc(NoteName.D));
        // The bass keeps its interval to the root, so a major third above D gives F#.
        Assert.Equal(((NoteName.D, 0), (NoteName.F, 1)), (Name(d.Root), Name(d.BassClass)));
        Assert.Equal([(NoteName.C, 1), (NoteName.D, 0), (NoteName.F, 1), (NoteName.A, 0)], d.ToneClasses.Select(Name).Order());
        // RelativelyTo a root places the shape there: C7 on D is D F# A C, the inversion's bass F#
        var c7OnD = ChordClassRShape<Edo12>.New([Ic(0), Ic(2), Ic(4), Ic(6, -1)]).RelativelyTo(Ic(1)).AbsolutelyFrom(Pc(NoteName.C));
        Assert.Equal((NoteName.D, 0), Name(c7OnD.Root));
        Assert.Equal([(NoteName.C, 0), (NoteName.D, 0), (NoteName.F, 1), (NoteName.A, 0)], c7OnD.ToneClasses.Select(Name).Order());
        Assert.Equal((NoteName.F, 1), Name(shape.RelativelyTo(Ic(1)).AbsolutelyFrom(Pc(NoteName.C)).BassClass));
        var voiceC7 = VoiceChordClassRShape<Edo12>.New([Ic(0), Ic(2), Ic(4), Ic(6, -1)]);
        // Each interval gains a major second: the third becomes the augmented fourth (3, 1), and
        // the minor seventh becomes an octave, which folds to (0, 0).
        Assert.Equal([(0, 0), (1, 0), (3, 1), (5, 0)], voiceC7.RelativelyTo(Ic(1)).ToneClasses.Select(Spelling).Order());
        var voiceOnD = voiceC7.SetBass(Ic(2)).RelativelyTo(Ic(1));
        Assert.Equal([(0, 0), (1, 0), (3, 1), (5, 0)], voiceOnD.ToneClasses.Select(Spelling).Order());
        // The bass set as a major third above the root also moves up a major second and becomes
        // (3, 1).
        Assert.Equal((3, 1), Spelling(voiceOnD.BassClass));
        var rel = rb.RelativelyTo(Pc(NoteName.A));
        // A to C is a minor third and A to E a fifth. The cast reads BassClass through
        // IGetBassClass of interval classes.
        Assert.Equal(((2, -1), (4, 0)), (Spelling(rel.Root), Spelling(((Dalrirex.Common.IGetBassClass<IIntervalClass<Edo12>>)rel).BassClass)));
        Assert.Equal((NoteName.E, 0), Name(rel.AbsolutelyFrom(Pc(NoteName.A)).BassClass));

        var bs = cmaj7.SetBass(Pc(NoteName.E)).SetSoprano(Pc(NoteName.B));
        Assert.Equal(((NoteName.E, 0), (NoteName.B, 0)), (Name(bs.BassClass), Name(bs.SopranoClass)));
        // The soprano is given as a full pitch, and its class is taken from it.
        var bsx = ChordClassBSx<Edo12>.New(cmaj7.ToneClasses, Pc(NoteName.E), P(5, NoteName.B));
        Assert.Equal(((NoteName.B, 0, 5), (NoteName.B, 0)), (Name(bsx.Soprano), Name(bsx.SopranoClass)));
        // Here both outer voices are pitches, and BassClass keeps only the class of E3.
        var bxsx = ChordClassBxSx<Edo12>.New(cmaj7.ToneClasses, P(3, NoteName.E), P(5, NoteName.B));
        Assert.Equal(((NoteName.E, 0, 3), (NoteName.E, 0)), (Name(bxsx.Bass), Name(bxsx.BassClass)));

        // voice forms count doubled tones; the soprano of a BSx voice class is a pitch
        var voices = VoiceChordClass<Edo12>.New([Pc(NoteName.C), Pc(NoteName.E), Pc(NoteName.G), Pc(NoteName.C)]);
        Assert.Equal((NoteName.G, 0), Name(voices.SetRoot(Pc(NoteName.C)).SetBass(Pc(NoteName.G)).BassClass));
        var vrb = VoiceChordClassRB<Edo12>.New(voices.Voices, Pc(NoteName.G), Pc(NoteName.C));
        // The root is set apart from the bass G, and all four voices, including both Cs, are kept.
        Assert.Equal((4, (NoteName.C, 0)), (vrb.Voices.Count, Name(vrb.Root)));
        var vbsx = VoiceChordClassBSx<Edo12>.New(voices.Voices, Pc(NoteName.C), P(5, NoteName.E));
        Assert.Equal(((NoteName.E, 0, 5), (NoteName.E, 0)), (Name(vbsx.Soprano), Name(vbsx.SopranoClass)));
    }

    [Fact]
    public void Prototypes_PlaceSetBassRelativelyToAndBackOmitSuspendCompactify()
    {
        var dom7 = ChordPrototypeShape<Edo12>.New([I(0), I(2), I(4), I(6, -1)]);
        var g7 = dom7.AbsolutelyFrom(Pc(NoteName.G));
        Assert.Equal([(NoteName.D, 0), (NoteName.F, 0), (NoteName.G, 0), (NoteName.B, 0)], g7.ToneClasses.Select(Name).Order());
        // The prototype reports a 2:1 equivalence ratio through the continuous chord class
        // interface.
        Assert.Equal(2.0, (double)((Dalrirex.Continuous.IChordClass)g7).EquivalenceRatio);
        // root and bass are both measured from the pitch, and AbsolutelyFrom that pitch gives them back
        var c4 = P(4, NoteName.C);
        // G is a perfect fifth above C4, which gives (4, 0).
        Assert.Equal((4, 0), Spelling(g7.RelativelyTo(c4).Root));
        Assert.Equal((NoteName.G, 0), Name(g7.RelativelyTo(c4).AbsolutelyFrom(Pc(NoteName.C)).Root));
        var relB = g7.SetBass(Pc(NoteName.B)).RelativelyTo(c4);
        // The bass is measured from the same pitch as the root: C up to B is a major seventh (6,
        // 0).
        Assert.Equal(((4, 0), (6, 0)), (Spelling(relB.Root), Spelling(relB.BassClass)));
        var backB = relB.AbsolutelyFrom(Pc(NoteName.C));
        Assert.Equal(((NoteName.G, 0), (NoteName.B, 0)), (Name(backB.Root), Name(backB.BassClass)));

        // Omit(5) removes the fifth, which is stored as degree change 4.
        Assert.Equal([(0, 0), (2, 0), (6, -1)], dom7.Omit(5).Shape.Intervals.Select(Spelling));
        // Sus4 replaces the third (2, 0) with the fourth (3, 0), and SusFlat2 below replaces it
        // with a minor second.
        Assert.Equal([(0, 0), (3, 0), (4, 0), (6, -1)], dom7.Suspend(fourthSuspension: FourthSuspension.Sus4).Shape.Intervals.Select(Spelling).Order());
        Assert.Equal([(0, 0), (1, -1), (4, 0), (6, -1)], dom7.Suspend(SecondSuspension.SusFlat2).Shape.Intervals.Select(Spelling).Order());
        // Compactify keeps C4 as the lowest tone and pulls the other tones down into close
        // position above it.
        var compact = Chord<Edo12>.New([c4, P(5, NoteName.G), P(6, NoteName.E)]).Compactify();
        Assert.Equal([(NoteName.C, 0, 4), (NoteName.G, 0, 4), (NoteName.E, 0, 5)], compact.Tones.Select(Name));
        // voice prototypes keep a doubled root: 4 voices over 3 tone classes
        var doubled = VoiceChordBShape<Edo12>.New([I(0), I(2), I(4)]);
        // The voice prototype shape holds four voices over three intervals, one of them a doubled
        // root.
        Assert.Equal(4, ((IHasVoices<IInterval<Edo12>>)VoiceChordPrototypeShape<Edo12>.New(doubled)).Voices.Count);
        Assert.Equal(2, ((IHasVoices<IPitchClass<Edo12>>)VoiceChordPrototype<Edo12>.New(doubled, Pc(NoteName.D))).Voices.Count(v => v.NoteName == NoteName.D));

        // the 007 Enharmonic prototypes: step values
        var major = Dalrirex.Enharmonic.ChordPrototypeShape<Edo12>.New([Dalrirex.Enharmonic.Interval.New<Edo12>(0), Dalrirex.Enharmonic.Interval.New<Edo12>(4), Dalrirex.Enharmonic.Interval.New<Edo12>(7)]);
        var g = major.AbsolutelyFrom(Dalrirex.Enharmonic.PitchClass.New<Edo12>(7));
        // The enharmonic shape uses raw steps: 7 plus 0, 4 and 7 gives 7, 11 and 14, and 14
        // conforms to 2.
        Assert.Equal([2, 7, 11], g.ToneClasses.Select(t => t.ConformedEnharmonicValue).Order());
        Assert.True(g.ContainsInterval(Dalrirex.Enharmonic.IntervalClass.New<Edo12>(4)));
        var gb = g.SetBass(Dalrirex.Enharmonic.PitchClass.New<Edo12>(11)).RelativelyTo(Dalrirex.Enharmonic.Pitch.New<Edo12>(2));
        // Both values are measured from step 2: the root is 7 - 2 = 5, and the bass is 11 - 2 = 9.
        Assert.Equal((5, 9), (gb.Root.ConformedEnharmonicValue, gb.BassClass.ConformedEnharmonicValue));
        var gBack = gb.AbsolutelyFrom(Dalrirex.Enharmonic.PitchClass.New<Edo12>(2));
        Assert.Equal((7, 11), (gBack.Root.ConformedEnharmonicValue, gBack.BassClass.ConformedEnharmonicValue));
        Assert.Equal(7, g.RelativelyTo(Dalrirex.Enharmonic.Pitch.New<Edo12>(2)).AbsolutelyFrom(Dalrirex.Enharmonic.PitchClass.New<Edo12>(2)).Root.ConformedEnharmonicValue);
    }

    [Fact]
    public void Scales_MajorOnDContainsTransposeRelativelyTo()
    {
        var dMajor = ScaleShape.GetMajor<Edo12>().AbsolutelyFrom(Pc(NoteName.D));
        Assert.Equal([(NoteName.D, 0), (NoteName.E, 0), (NoteName.F, 1), (NoteName.G, 0), (NoteName.A, 0), (NoteName.B, 0), (NoteName.C, 1)], dMajor.Degrees.Select(Name));
        Assert.True(dMajor.Contains(Pc(NoteName.F, 1)));
        // The spelled scale has F# and not Gb, even though the two sound the same.
        Assert.False(dMajor.Contains(Pc(NoteName.G, -1)));
        // Through the enharmonic scale interface only the step value is checked, so step 6 counts
        // as a member.
        Assert.True(((Dalrirex.Common.IScale<Dalrirex.Enharmonic.IIntervalClass<Edo12>, Dalrirex.Enharmonic.IPitchClass<Edo12>, Dalrirex.Enharmonic.IScaleShape<Edo12>>)dMajor).Contains(Dalrirex.Enharmonic.PitchClass.New<Edo12>(6)));
        // Ic(1) is a major second, so D major becomes E major, and the F# degree becomes G#.
        Assert.Contains((NoteName.G, 1), dMajor.Transpose(Ic(1)).Degrees.Select(Name));
        var rel = dMajor.RelativelyTo(P(4, NoteName.C));
        // The root D is measured from C4 as a major second, which is (1, 0).
        Assert.Equal((1, 0), Spelling(rel.Root));
        Assert.Equal((NoteName.D, 0), Name(rel.AbsolutelyFrom(P(4, NoteName.C)).Root));
    }
}
