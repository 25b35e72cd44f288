/*
 * Checks generic (diatonic) values, which count scale steps only, seven to an octave: interval
 * arithmetic, folding, next and previous class searches, pitches with note name and range,
 * formatters, and chords, voicings, keyboard chords and chord classes with their comparers.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Generic;
using Xunit;

namespace Dalrirex.Tests;

public class GenericTests
{
    static IPitch P(NoteName n, int range) => new Pitch(n, range);
    static IIntervalClass Ic(int d) => new IntervalClass(d);

    [Fact]
    public void Values_AddReverseTransposeConformNextPreviousCompare()
    {
        IInterval third = new Interval(2);
        // 2 + 4 = 6; the reverse is -2; two octaves add 14, giving 16.
        Assert.Equal(6, third.Add(new Interval(4)).DegreeChange);
        Assert.Equal(-2, third.Reverse().DegreeChange);
        Assert.Equal(16, third.AddOctave(2).DegreeChange);
        // -3 folds up by 7 to 4, and class 2 at range 1 is 9.
        Assert.Equal(4, ((IInterval)new Interval(-3)).Conform().ConformedDegreeChange);
        Assert.Equal(9, Ic(2).SetRange(1).DegreeChange);
        // From 2, the next listed class is 4 and the previous is 0. From -2 (class 5), the
        // previous class among 2 and 4 is 4 one octave down: 4 - 7 = -3.
        Assert.Equal(4, third.GetNext(Ic(0), Ic(4)).DegreeChange);
        Assert.Equal(0, third.GetPrevious(Ic(0), Ic(4)).DegreeChange);
        Assert.Equal(-3, ((IInterval)new Interval(-2)).GetPrevious(Ic(2), Ic(4)).DegreeChange);
        Assert.Equal(2, ((IPitchClass)PitchClass.C).GetIntervalTo(PitchClass.E).ConformedDegreeChange);
        // E is 2 steps above C, and E plus 5 steps wraps back to C.
        Assert.Equal(NoteName.C, ((IPitchClass)PitchClass.E).Transpose(Ic(5)).NoteName);
        IPitch e4 = P(NoteName.E, 4);
        // E4 is 4 × 7 + 2 = 30 steps and G2 is 2 × 7 + 4 = 18, so the interval is -12.
        Assert.Equal(-12, e4.GetIntervalTo(P(NoteName.G, 2)).DegreeChange);
        // The search is strict: the next C above E4 is C5, and the previous E is E3, not E4
        // itself.
        Assert.Equal(P(NoteName.C, 5), e4.GetNext(PitchClass.C), PitchEqualityComparer.Instance);
        Assert.Equal(P(NoteName.E, 3), e4.GetPrevious(PitchClass.E), PitchEqualityComparer.Instance);
        Assert.Equal(P(NoteName.G, 3), ((IPitchClass)PitchClass.G).SetRange(3), PitchEqualityComparer.Instance);
        Assert.True(PitchComparer.Instance.Compare(P(NoteName.B, 3), P(NoteName.C, 4)) < 0);
        Assert.True(IntervalComparer.Instance.Compare(new Interval(-5), third) < 0);
        // Below octave 0 the range is floored: C0 down a step is B-1.
        var b = P(NoteName.C, 0).Transpose(new Interval(-1));
        Assert.Equal((NoteName.B, -1), (b.NoteName, b.Range));
        Assert.Equal((NoteName.C, 0), (b.Transpose(new Interval(1)).NoteName, b.Transpose(new Interval(1)).Range));
    }

    [Fact]
    public void Formatters()
    {
        // Steps print counted from 1, so -2 is a third with a down arrow. Class 9 folds to 2 and
        // prints as 3.
        Assert.Equal("3↓", new IntervalFormatter().Format(new Interval(-2)));
        Assert.Equal("1", new IntervalFormatter().Format(Interval.Unison));
        Assert.Equal("3", new IntervalClass(9).Format(new IntervalClassFormatter()));
        Assert.Equal("E", new PitchClassFormatter().Format(PitchClass.E));
        Assert.Equal("E4", new PitchStandardFormatter().Format(P(NoteName.E, 4)));
    }

    [Fact]
    public void Chords_TransposeRelativeAbsoluteSetAndCompare()
    {
        IPitch c4 = P(NoteName.C, 4), e4 = P(NoteName.E, 4), g4 = P(NoteName.G, 4);
        var chord = Chord.New(new[] { c4, e4, g4 });
        // Moving by one step turns C E G into D F A.
        var up = chord.Transpose(new Interval(1));
        Assert.Equal("D4 F4 A4", string.Join(" ", up.Tones.Select(t => t.ToString())));
        var rel = chord.RelativelyToBass();
        Assert.Equal(new[] { 0, 2, 4 }, rel.Tones.Select(i => i.DegreeChange));
        Assert.True(ChordEqualityComparer.Instance.Equals(chord, rel.AbsolutelyFrom(c4)));
        Assert.True(chord.Contains(e4));

        var voices = VoiceChord.New(new[] { c4, g4, c4 });
        // The doubled C is counted twice.
        Assert.Equal(2, voices.GetVoiceCounts().Single(v => v.Voice.NoteName == NoteName.C).Count);
        // The relative voice chord keeps its doubled voice when transposed.
        var relVoices = voices.RelativelyToBass().Transpose(new Interval(1));
        // Relative to the C4 bass the voices are 0, 4 and 0. After one step up, both Cs remain: 1,
        // 1, 5.
        Assert.Equal(new[] { 1, 1, 5 }, relVoices.Voices.Select(i => i.DegreeChange));

        var kb = KeyboardChord.New(new[] { P(NoteName.C, 3), P(NoteName.G, 3) }, new[] { e4, c4 });
        // From C3 to G3 is 4 steps. The right hand is measured from the C3 bass: C4 = 7, E4 = 9,
        // listed in sorted order.
        Assert.Equal(4, kb.GetLeftHandRange().DegreeChange);
        Assert.Equal(new[] { 7, 9 }, kb.RelativelyToBass().RightHand.Select(i => i.DegreeChange));

        var cc = ChordClass.New(new IPitchClass[] { PitchClass.C, PitchClass.E, PitchClass.G });
        var rb = cc.SetRoot(PitchClass.C).SetBass(PitchClass.E);
        Assert.Equal((NoteName.C, NoteName.E), (rb.Root.NoteName, rb.BassClass.NoteName));
        var rbUp = rb.Transpose(Ic(1));
        Assert.Equal((NoteName.D, NoteName.F), (rbUp.Root.NoteName, rbUp.BassClass.NoteName));
        var rrb = rb.RelativelyToRoot();
        // Relative to the root C, the root is 0 and the bass E is 2.
        Assert.Equal((0, 2), (rrb.Root.ConformedDegreeChange, rrb.BassClass.ConformedDegreeChange));
        Assert.True(ChordClassRBEqualityComparer.Instance.Equals(rb, rrb.AbsolutelyFrom(PitchClass.C)));
        var bs = cc.SetBass(PitchClass.E).SetSoprano(PitchClass.G);
        Assert.Equal(NoteName.A, bs.Transpose(Ic(1)).SopranoClass.NoteName);
        Assert.Equal(2, bs.RelativelyToBass().SopranoClass.ConformedDegreeChange);
        var s = cc.SetSoprano(PitchClass.G);
        Assert.Equal(NoteName.G, s.SopranoClass.NoteName);
        Assert.False(ChordClassBEqualityComparer.Instance.Equals(cc.SetBass(PitchClass.C), cc.SetBass(PitchClass.E)));
        Assert.True(ChordClassEqualityComparer.Instance.Equals(cc,
            ChordClass.New(new IPitchClass[] { PitchClass.G, PitchClass.C, PitchClass.E })));
    }
}
