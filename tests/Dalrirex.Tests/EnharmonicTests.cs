/*
 * Exercises the enharmonic layer on 12 steps. Short helpers build pitches, pitch classes,
 * intervals and interval classes from raw step counts and read step values back as arrays. The
 * tests run from the division singletons and their step arithmetic, through single values, to
 * chords, voiced and keyboard chords, chord classes and their shapes, scales, and finally
 * frequencies. Most checks read a step count, so each expected number can be traced from the
 * inputs by adding steps and folding modulo 12.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Xunit;

namespace Dalrirex.Tests;

public class EnharmonicTests
{
    /// <summary>
    /// Each helper passes Edo12 to the type's New factory, so every value below uses 12 steps to
    /// the octave.
    /// </summary>
    static IPitch<Edo12> P(int v) => Pitch.New<Edo12>(v);
    static IPitchClass<Edo12> Pc(int v) => PitchClass.New<Edo12>(v);
    static IInterval<Edo12> I(int v) => Interval.New<Edo12>(v);
    static IIntervalClass<Edo12> Ic(int v) => IntervalClass.New<Edo12>(v);
    static int[] Values(IEnumerable<IPitch<Edo12>> ps) => ps.Select(p => p.EnharmonicValue).ToArray();
    static int[] Values(IEnumerable<IInterval<Edo12>> ps) => ps.Select(p => p.EnharmonicValue).ToArray();
    /// <summary>
    /// Sorting the folded values lets class collections compare as plain sorted numbers, whatever
    /// order the chord or scale holds them in.
    /// </summary>
    static int[] Classes<T>(IEnumerable<T> cs) where T : IGetConformedEnharmonicValue
        => cs.Select(c => c.ConformedEnharmonicValue).Order().ToArray();

    [Fact]
    public void Edos_GiveDivisionsNaturalStepsAndNoteValues()
    {
        var e12 = Edo.GetSingleton<Edo12>();
        var e24 = Edo.GetSingleton<Edo24>();
        var e31 = Edo.GetSingleton<Edo31>();
        Assert.Same(Edo12.Singleton, e12);
        Assert.Equal((12, 24, 31), (e12.OctaveDivision, e24.OctaveDivision, e31.OctaveDivision));
        // These steps lie 5, 5, 3, 5, 5, 5 apart, so G at index 4 is 18, the last value checked on
        // the next line.
        Assert.Equal([0, 5, 10, 13, 18, 23, 28], e31.NaturalSteps);
        Assert.Equal((7, 14, 18), (e12.GetEnharmonicValue(NoteName.G), e24.GetEnharmonicValue(NoteName.G), e31.GetEnharmonicValue(NoteName.G)));
        // a ninth down: one octave plus a third
        Assert.Equal(-16, e12.GetEnharmonicValue(-9));
        Assert.Equal((2, -1), e12.Conform(2, 3));
        // The distance goes the short way round: 0 to 11 is -1, not 11.
        Assert.Equal(-1, e12.ConformedDistance(0, 11));
        Assert.True(e12.IsReinterpretableIn<Edo24>());
        Assert.False(e24.IsReinterpretableIn<Edo12>());
        Assert.Equal(2, e12.ScaleAlteration(2, 4));
        // StepRatio raised to the twelfth power gives back the ratio 2, to nine decimal places.
        Assert.Equal(2.0, System.Math.Pow(e12.StepRatio, 12), 9);
    }

    [Fact]
    public void StepValues_Transpose_Measure_Conform_Range_Next_Compare()
    {
        var c4 = P(48);
        var e4 = c4.Transpose(I(4));
        Assert.Equal(52, e4.EnharmonicValue);
        Assert.Equal(4, c4.GetIntervalTo(e4).EnharmonicValue);
        Assert.Equal(-4, c4.GetIntervalFrom(e4).EnharmonicValue);
        // 52 is 4 × 12 + 4, so the range is 4.
        Assert.Equal(4, e4.Range);
        Assert.Equal(2.0, I(12).ContinuousValue, 9);
        var pc = e4.Conform();
        Assert.Equal(4, pc.ConformedEnharmonicValue);
        // Class 4 placed in range 2 is 2 × 12 + 4 = 28.
        Assert.Equal(28, pc.SetRange(2).EnharmonicValue);
        Assert.Equal(11, Pc(-1).ConformedEnharmonicValue);
        // 11 + 2 = 13 folds to 1.
        Assert.Equal(1, Pc(11).Transpose(Ic(2)).ConformedEnharmonicValue);
        // Class 3 in range -1 is -12 + 3 = -9.
        Assert.Equal(-9, Ic(3).SetRange(-1).EnharmonicValue);
        // The result is 60, not 48 itself, although 48 already has class 0.
        Assert.Equal(60, c4.GetNext(Pc(0)).EnharmonicValue);
        // 43 is 48 - 5, the nearest pitch of class 7 below 48.
        Assert.Equal(43, c4.GetPrevious(Pc(7), Pc(4)).EnharmonicValue);
        // 13 has class 1 but lies below 14, so the next interval of class 1 is 25.
        Assert.Equal(25, I(14).GetNext(Ic(1)).EnharmonicValue);
        Assert.Equal(6, Ic(5).GetNext(Ic(5), Ic(6)).ConformedEnharmonicValue);
        Assert.Equal(12, PitchClass.All<Edo12>().Count());
        Assert.Equal(52, Pitch.Max(c4, e4).EnharmonicValue);
        Assert.True(PitchComparer<Edo12>.Instance.Compare(c4, P(60)) < 0);
        // 48 and 60 share class 0, so the class comparer calls them equal while the ordering
        // comparer puts 48 first.
        Assert.True(PitchClassEqualityComparer<Edo12>.Instance.Equals(c4, P(60)));
        Assert.False(IntervalEqualityComparer<Edo12>.Instance.Equals(I(0), I(12)));
        // an octave changes what it is added to, so it is no identity
        Assert.True(((IHasIdentityElement)I(0)).IsIdentity && !((IHasIdentityElement)I(12)).IsIdentity);
    }

    [Fact]
    public void Chords_Voices_Keyboard_Transpose_Relative_Shape()
    {
        // Tones are passed out of order; Bass and Soprano are the lowest and highest, 48 and 55.
        var chord = Chord<Edo12>.New([P(52), P(48), P(55)]);
        Assert.Equal((48, 55), (chord.Bass.EnharmonicValue, chord.Soprano.EnharmonicValue));
        Assert.Equal([50, 54, 57], Values(chord.Transpose(I(2)).Tones));
        Assert.Equal([0, 4, 7], Values(chord.RelativelyTo(P(48)).Tones));
        Assert.Equal([0, 4, 7], Values(chord.GetShapeFromBass().Intervals));
        Assert.True(chord.Contains(P(52)));

        // doubled voices are kept by voice chords and their relative forms
        var voiced = VoiceChord<Edo12>.New([P(48), P(55), P(60), P(64), P(60)]);
        // Five voices but four tones, since 60 is given twice.
        Assert.Equal((5, 4), (voiced.Voices.Count, voiced.Tones.Count));
        // The voices come back sorted, so the doubled 62 precedes 66.
        Assert.Equal([50, 57, 62, 62, 66], Values(voiced.Transpose(I(2)).Voices));
        var rel = voiced.RelativelyTo(P(48));
        Assert.Equal([0, 7, 12, 12, 16], Values(rel.Voices));
        Assert.Equal([1, 8, 13, 13, 17], Values(rel.Transpose(I(1)).Voices));
        Assert.Equal(5, rel.AbsolutelyFrom(P(36)).Voices.Count);
        var shape = VoiceChordBShape<Edo12>.New([I(0), I(7), I(12), I(12)]);
        Assert.Equal([48, 55, 60, 60], Values(shape.AbsolutelyFrom(P(48)).Voices));
        Assert.Equal([2, 9, 14, 14], Values(shape.RelativelyTo(I(2)).Voices));

        // voice chord classes keep doubled classes; RB takes (tones, bass, root)
        var vrb = VoiceChordClassRB<Edo12>.New([Pc(0), Pc(4), Pc(7), Pc(0)], Pc(4), Pc(0));
        Assert.Equal((4, 0, 4), (vrb.Voices.Count, vrb.Root.ConformedEnharmonicValue, vrb.BassClass.ConformedEnharmonicValue));

        var keys = KeyboardChord<Edo12>.New([P(36), P(43)], [P(60), P(64), P(67)]);
        Assert.Equal(36, keys.Bass.EnharmonicValue);
        // 43 - 36 = 7.
        Assert.Equal(7, keys.GetLeftHandRange().EnharmonicValue);
        // After moving up 12 the hands are 48, 55 and 72, 76, 79; measured from 48 they become 0,
        // 7 and 24, 28, 31.
        var relKeys = keys.Transpose(I(12)).RelativelyTo(P(48));
        Assert.Equal([0, 7], Values(relKeys.LeftHand));
        Assert.Equal([24, 28, 31], Values(relKeys.RightHand));
    }

    [Fact]
    public void ChordClasses_Forms_Relative_Shapes_Comparers()
    {
        var c = ChordClass<Edo12>.New([Pc(0), Pc(4), Pc(7)]);
        var rb = c.SetRoot(Pc(0)).SetBass(Pc(4));
        Assert.Equal((0, 4), (rb.Root.ConformedEnharmonicValue, rb.BassClass.ConformedEnharmonicValue));
        var d = rb.Transpose(Ic(2));
        Assert.Equal([2, 6, 9], Classes(d.ToneClasses));
        // Bass class 4 moved by 2 gives 6.
        Assert.Equal(6, d.BassClass.ConformedEnharmonicValue);
        var shape = rb.GetShape();
        Assert.Equal(4, shape.IntervalToBass.ConformedEnharmonicValue);
        Assert.True(ChordClassRBEqualityComparer<Edo12>.Instance.Equals(d, shape.AbsolutelyFrom(Pc(2))));

        // relative form and back; its bass is the stored interval class, not a recursion
        var rel = rb.RelativelyTo(Pc(2));
        // Root 0 relative to 2 is -2, which folds to 10; bass 4 becomes 2.
        Assert.Equal((10, 2), (rel.Root.ConformedEnharmonicValue, rel.BassClass.ConformedEnharmonicValue));
        Assert.True(ChordClassRBEqualityComparer<Edo12>.Instance.Equals(rb, rel.AbsolutelyFrom(Pc(2))));

        var bs = c.SetSoprano(Pc(7)).SetBass(Pc(4));
        Assert.Equal((4, 7), (bs.BassClass.ConformedEnharmonicValue, bs.SopranoClass.ConformedEnharmonicValue));
        var bsx = ChordClassBSx<Edo12>.New(c.ToneClasses, Pc(4), P(67)).Transpose(I(12));
        // Soprano 67 moved up 12 gives 79.
        Assert.Equal(79, ((IGetSoprano<IPitch<Edo12>, IPitchClass<Edo12>>)bsx).Soprano.EnharmonicValue);
        var bxsx = ChordClassBxSx<Edo12>.New(c.ToneClasses, P(40), P(67)).SetBass(P(36));
        Assert.Equal(36, ((IGetBass<IPitch<Edo12>, IPitchClass<Edo12>>)bxsx).Bass.EnharmonicValue);

        var major = ChordClassRShape<Edo12>.New([Ic(0), Ic(4), Ic(7)]);
        var a = major.AbsolutelyFrom(Pc(9));
        // 9 plus 0, 4 and 7 gives 9, 13 and 16, which fold to 9, 1 and 4 and are sorted here.
        Assert.Equal([1, 4, 9], Classes(a.ToneClasses));
        Assert.True(ChordClassRShapeEqualityComparer<Edo12>.Instance.Equals(major, a.GetShape()));
        Assert.True(major.TryGetTranspositionTo(major.Transpose(Ic(5)), out var t));
        Assert.Equal(5, t.ConformedEnharmonicValue);
        Assert.False(major.TryGetTranspositionTo(ChordClassRShape<Edo12>.New([Ic(0), Ic(3), Ic(7)]), out _));
        var (rep, by) = major.Transpose(Ic(3)).GetRootlessRepresentative();
        Assert.True(ChordClassRShapeEqualityComparer<Edo12>.Instance.Equals(major.GetRootlessRepresentative().Item1, rep));
        Assert.Equal([0, 3, 8], Classes(rep.Intervals));
        // Adding 7 to 0, 3 and 8 gives 7, 10 and 15 → 3, which are the classes of the major shape
        // moved by 3.
        Assert.Equal(7, by.ConformedEnharmonicValue);
        Assert.Equal(4, major.SetBass(Ic(4)).IntervalToBass.ConformedEnharmonicValue);
        // RelativelyTo a root places the shape there, bass and all
        var onE = major.SetBass(Ic(7)).RelativelyTo(Ic(4)).AbsolutelyFrom(Pc(0));
        // The root lands on 4, and the bass 7 above it gives 11.
        Assert.Equal((4, 11), (onE.Root.ConformedEnharmonicValue, onE.BassClass.ConformedEnharmonicValue));
        Assert.Equal([4, 8, 11], Classes(major.RelativelyTo(Ic(4)).AbsolutelyFrom(Pc(0)).ToneClasses));
        var voiceOnE = VoiceChordClassRShapeB<Edo12>.New([Ic(0), Ic(4), Ic(7)], Ic(7)).RelativelyTo(Ic(4));
        Assert.Equal([4, 8, 11], Classes(voiceOnE.ToneClasses));
        Assert.Equal(11, voiceOnE.BassClass.ConformedEnharmonicValue);

        // A transposition by 12 folds back to the same classes.
        Assert.True(ChordClassEqualityComparer<Edo12>.Instance.Equals(c, c.Transpose(Ic(12))));
        Assert.True(ChordClassComparer<Edo12>.Instance.Compare(c, c.Transpose(Ic(1))) != 0);
    }

    [Fact]
    public void Scales_PlaceShape_Transpose_RelativeRoundTrip()
    {
        Enharmonic.IScaleShape<Edo12> major = new ScaleShape<Edo12> { IntervalDegrees = new[] { 0, 2, 4, 5, 7, 9, 11 }.Select(Ic).ToList() };
        var g = major.AbsolutelyFrom(Pc(7));
        // 7 plus the scale steps gives 7, 9, 11, 12, 14, 16, 18, which fold to 7, 9, 11, 0, 2, 4,
        // 6.
        Assert.Equal([0, 2, 4, 6, 7, 9, 11], Classes(g.Degrees));
        Assert.True(g.Contains(Pc(6)));
        Assert.False(g.Contains(Pc(5)));
        Assert.Equal(9, g.Transpose(Ic(2)).Root.ConformedEnharmonicValue);
        // RelativelyTo and AbsolutelyFrom are inverses
        var back = g.RelativelyTo(P(2)).AbsolutelyFrom(P(2));
        Assert.True(ScaleEqualityComparer<Edo12>.Instance.Equals(g, back));
    }

    [Fact]
    public void Tuning_GivesFrequencyFromReference()
    {
        var tuning = new EqualTemperamentTuning<Edo12>(P(57), 440);
        // 60 is three steps above 57, so the frequency is 440 × 2^(3/12) ≈ 523.25.
        Assert.Equal(523.25, tuning.GetTuning(P(60)), 2);
        // 45 and 69 lie twelve steps below and above 57, which halves and doubles 440.
        Assert.Equal([220.0, 880.0], tuning.GetTuning([P(45), P(69)]).Select(f => System.Math.Round(f, 6)));
    }
}
