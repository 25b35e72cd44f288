/*
 * Checks the continuous types, where pitches and intervals are frequency ratios. Transposing
 * multiplies, an interval between two pitches divides, and conforming folds a value by an
 * equivalence ratio into one span. The helpers build values and classes with ratio 2, and Vals
 * reads rounded values so array comparisons ignore float noise. Later tests move on to chords and
 * voiced chords, chord classes with root, bass and soprano, approximation against just classes
 * within a cents threshold, a log-spread scorer, and a pitch map keyed by class.
 */
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;
using Xunit;

namespace Dalrirex.Tests;

public class ContinuousTests
{
    static IPitch P(double v) => Pitch.New(v);
    static IInterval I(double v) => Interval.New(v);
    /// <summary>
    /// Both class helpers fix the equivalence ratio at 2, the first argument of New.
    /// </summary>
    static IPitchClass PC(double v) => PitchClass.New(2, v);
    static IIntervalClass IC(double v) => IntervalClass.New(2, v);
    static double[] Vals(System.Collections.Generic.IEnumerable<IPitch> ps) => ps.Select(p => p.RoundedValue).ToArray();
    static double[] Vals(System.Collections.Generic.IEnumerable<IInterval> ps) => ps.Select(p => p.RoundedValue).ToArray();

    [Fact]
    public void PitchesAndIntervals()
    {
        // 1.5 × 2 = 3. GetIntervalTo divides the target by the source (3 / 1.5 = 2), and
        // GetIntervalFrom divides the other way (0.5).
        Assert.Equal(3, P(1.5).Transpose(I(2)).ContinuousValue);
        Assert.Equal(2, P(1.5).GetIntervalTo(P(3)).ContinuousValue);
        Assert.Equal(0.5, P(1.5).GetIntervalFrom(P(3)).ContinuousValue);
        Assert.Equal(3, I(1.5).Add(I(2)).ContinuousValue);
        // Reversing takes the reciprocal: 1 / 2 = 0.5. Unison (1) is neither ascending nor
        // descending.
        Assert.Equal(0.5, I(2).Reverse().ContinuousValue);
        Assert.True(I(2).IsAscending && I(0.5).IsDescending && !Interval.Unison.IsAscending && !Interval.Unison.IsDescending);
        // 3 × 0.5 = 1.5, so the transposed pitch equals P(1.5).
        Assert.True(P(2).CompareTo(P(3)) < 0 && PitchEqualityComparer.Instance.Equals(P(1.5), P(3).Transpose(I(0.5))));
        Assert.Equal(3, Pitch.Max(P(2), P(3), P(1)).ContinuousValue);
        Assert.Equal(1, Pitch.Min(P(2), P(3), P(1)).ContinuousValue);
        Assert.True(IntervalComparer.Instance.Compare(I(1.5), I(2)) < 0);
    }

    [Fact]
    public void FoldingAndOp()
    {
        // 5 folded by 2 twice is 1.25. SetRange(1) multiplies by the ratio once, giving 2.5.
        var pc = P(5).Conform(2);
        Assert.Equal(1.25, pc.ConformedContinuousValue);
        Assert.Equal(2.5, pc.SetRange(1).ContinuousValue);
        // 6 / 4 = 1.5. Range -1 divides once by 2, giving 0.75.
        Assert.Equal(1.5, I(6).Conform(2).ConformedRoundedValue);
        Assert.Equal(0.75, I(6).Conform(2).SetRange(-1).ContinuousValue);
        // 5 holds two whole factors of 2 (4 ≤ 5 < 8). AddJust(2, 2) multiplies by 2² to give 20.
        Assert.Equal(2, P(5).ContainedJust(2));
        Assert.Equal(20, P(5).AddJust(2, 2).ContinuousValue);
        // With no range given, 5 lands on 2.5, inside [2, 4). Range -1 puts 5 at 1.25 / 2 = 0.625.
        Assert.Equal(2.5, P(5).SetJust(2).ContinuousValue);
        Assert.Equal(0.625, I(5).SetJust(2, -1).ContinuousValue);
        // IC(2) folds to 1, so transposing the class 1.5 leaves it at 1.5. From 1 to 3 is 3, which
        // folds to 1.5.
        Assert.Equal(1.5, PC(3).Transpose(IC(2)).ConformedRoundedValue);
        Assert.Equal(1.5, PC(1).GetIntervalTo(PC(3)).ConformedRoundedValue);
        Assert.True(PitchClassComparer.Instance.Compare(PC(1.25), PC(1.5)) < 0);
        // 3 and 1.5 fold to the same class under ratio 2.
        Assert.True(IntervalClassEqualityComparer.Instance.Equals(IC(3), IC(1.5)));
        // the unison class is recognised (slip: IsConformedUnison compared with 0)
        Assert.True(IntervalClass.Unison(2).IsIdentity && IC(4).IsConformedUnison && !IC(3).IsIdentity);
        // Taking 4/3 away and adding it back returns 1.5.
        Assert.Equal(1.5, IC(3).Add(IC(4 / 3.0).Reverse()).Add(IC(4 / 3.0)).ConformedRoundedValue);
        // Cents are 1200 × log2(ratio), so the ratio 2 gives 1200, checked to 9 decimals.
        Assert.Equal(1200, Op.RatioToCents(2), 9);
        Assert.Equal(1.25, Op.Conform(2, 5));
        Assert.Equal(2.5, Op.SetJust(2, 5));
        // exact powers stay whole (slip: Op.Contained had no tolerance)
        Assert.Equal(5, Op.Contained(3, 243));
        // 243 = 3⁵, so folding by 3 gives exactly 1.
        Assert.Equal(1, Op.Conform(3, 243));
        // Values within a tiny tolerance snap to the round number and compare equal.
        Assert.Equal(1.0, (1 + 1e-12).Round());
        Assert.True(Op.RoundedEquals(2 + 1e-12, 2));
        // Every class shares ratio 2, so 2 is returned. Mixing ratios 2 and 3 throws, and so does
        // transposing across them.
        Assert.Equal((Fraction)2, Op.GetAndValidateEquivalenceRatio(new[] { PC(1), PC(3) }));
        Assert.ThrowsAny<System.Exception>(() => Op.GetAndValidateEquivalenceRatio(new[] { PC(1), PitchClass.New(3, 2) }));
        Assert.ThrowsAny<System.Exception>(() => PC(1).Transpose(IntervalClass.New(3, 2)));
        // The search skips the value itself: after 1.25 comes 1.5, and before it comes 1.
        Assert.Equal(1.5, PC(1.25).GetNextConformed(new[] { PC(1), PC(1.25), PC(1.5) }).ConformedRoundedValue);
        Assert.Equal(1, PC(1.25).GetPreviousConformed(new[] { PC(1), PC(1.25), PC(1.5) }).ConformedRoundedValue);
        // the own class scores above any other in a non-octave span (slip: scored 2, so 1 followed itself)
        Assert.Equal(2.5, PitchClass.New(3, 1).GetNextConformed(new[] { PitchClass.New(3, 1), PitchClass.New(3, 2.5) }).ConformedRoundedValue);
        // From 1.5, the class 1.125 is reached by 0.75 down (log2 about -0.42) or 1.5 up (about
        // 0.58), so 0.75 wins. From 1.125 to 1.875, 0.833 down beats 1.667 up, and the reverse of
        // 0.833 is 1.2.
        Assert.Equal(new[] { 0.75, 1.2 }, new[] { PC(1.5).GetSmallestIntervalTo(PC(1.125)), PC(1.875).GetSmallestIntervalFrom(PC(1.125)).Reverse() }.Select(i => i.RoundedValue));
        Assert.Equal(1200, I(2).GetRatioInCents(), 9);
        Assert.Equal(0.75, Dalrirex.Core.Extensions.GetSmallestIntervalTo(IC(1.5), IC(1.125)).ContinuousValue);
    }

    [Fact]
    public void Chords()
    {
        // Tones come back sorted with the duplicate 3 dropped.
        var chord = Chord.New(new[] { P(3), P(1), P(1.5), P(3) });
        Assert.Equal(new[] { 1, 1.5, 3 }, Vals(chord.Tones));
        Assert.True(chord.Contains(P(1.5)) && !chord.Contains(P(2)));
        Assert.Equal(new[] { 2.0, 3, 6 }, Vals(chord.Transpose(I(2)).Tones));
        // Each tone is divided by 0.5, and AbsolutelyFrom multiplies back.
        var rel = chord.RelativelyTo(P(0.5));
        Assert.Equal(new[] { 2.0, 3, 6 }, Vals(rel.Tones));
        Assert.Equal(chord, rel.AbsolutelyFrom(P(0.5)));
        Assert.Equal(new[] { 1, 1.5, 3 }, Vals(chord.GetShapeFromBass().Intervals));
        // Folding by 2 maps 1, 1.5 and 3 onto 1 and 1.5. The soprano class comes from the top tone
        // 3, and the bass class from 1.
        var cls = chord.GetClass(2);
        Assert.Equal(2, cls.ToneClasses.Count);
        Assert.Equal(1.5, cls.SopranoClass.ConformedRoundedValue);
        Assert.Equal(1, chord.GetChordClassB(2).BassClass.ConformedRoundedValue);

        // Unlike Chord, VoiceChord keeps the doubled 1.5.
        var voices = VoiceChord.New(new[] { P(1), P(1.5), P(1.5) });
        Assert.Equal(3, voices.Voices.Count);
        Assert.Equal(new[] { 2.0, 3, 3 }, Vals(((ITransposable<IInterval, IVoiceChord>)voices).Transpose(I(2)).Voices));
        var relVoices = voices.RelativelyToBass();
        // doubled voices are kept (slip: relative Transpose went through the distinct Tones)
        Assert.Equal(new[] { 2.0, 3, 3 }, Vals(((ITransposable<IInterval, IRelativeVoiceChord>)relVoices).Transpose(I(2)).Voices));
        Assert.Equal(voices, relVoices.AbsolutelyFrom(P(1)));

        // Left hand 1 and 1.5, right hand 2 and 3. The right-hand range is 3 / 2 = 1.5, and Tones
        // merges both hands in sorted order.
        var keys = KeyboardChord.New(new[] { P(1), P(1.5) }, new[] { P(2), P(3) });
        Assert.Equal(1.5, keys.GetRightHandRange().ContinuousValue);
        var relKeys = keys.RelativelyToBass();
        Assert.Equal(new[] { 2.0, 3 }, Vals(relKeys.RightHand));
        Assert.Equal(keys, relKeys.AbsolutelyFrom(P(1)));
        Assert.Equal(new[] { 1, 1.5, 2, 3 }, Vals(keys.Tones));
    }

    [Fact]
    public void ChordClasses()
    {
        var tones = new[] { PC(1), PC(1.25), PC(1.5) };
        var c = ChordClass.New(tones);
        // The order of the input tones does not matter.
        Assert.Equal(c, ChordClass.New(tones.Reverse()));
        // Under 1.5, the classes 1, 1.25 and 1.5 go to 1.5, 1.875 and 2.25, which folds to 1.125,
        // so the top is 1.875.
        Assert.Equal(1.875, c.Transpose(IC(1.5)).ToneClasses.Max(t => t.ConformedContinuousValue));
        var r = c.SetRoot(PC(1));
        var b = c.SetBass(PC(1.25));
        var s = c.SetSoprano(PC(1.5));
        Assert.Equal(1, r.Root.ConformedRoundedValue);
        var rb = b.SetRoot(PC(1));
        Assert.True(rb.Root.ConformedRoundedValue == 1 && rb.BassClass.ConformedRoundedValue == 1.25);
        // Setting root then bass equals setting bass then root.
        Assert.Equal(rb, r.SetBass(PC(1.25)));
        // The bass 1.25 × 1.5 = 1.875, still below 2.
        Assert.Equal(1.875, ((ITransposable<IIntervalClass, IChordClassRB>)rb).Transpose(IC(1.5)).BassClass.ConformedRoundedValue);
        var bs = s.SetBass(PC(1.25));
        Assert.Equal(bs, b.SetSoprano(PC(1.5)));
        Assert.NotEqual(bs, bs.SetBass(PC(1)));
        // The B comparer orders by bass class: 1.25 above 1.
        Assert.True(ChordClassBComparer.Instance.Compare(b, c.SetBass(PC(1))) > 0);

        var relRb = rb.RelativelyToRoot();
        Assert.Equal(1.25, relRb.BassClass.ConformedRoundedValue);
        Assert.Equal(rb, relRb.AbsolutelyFrom(PC(1)));
        Assert.Equal(bs, bs.RelativelyToBass().AbsolutelyFrom(PC(1.25)));
        Assert.Equal(s, s.RelativelyToSoprano().AbsolutelyFrom(PC(1.5)));
        Assert.Equal(r, r.RelativelyToRoot().AbsolutelyFrom(PC(1)));
        Assert.Equal(b, b.RelativelyToBass().AbsolutelyFrom(PC(1.25)));
        var relC = c.RelativelyTo(PC(1));
        Assert.Equal(c, relC.AbsolutelyFrom(PC(1)));
        // On the relative side too, setting bass then root gives the same class as relRb.
        Assert.Equal(relRb, relC.SetBass(IC(1.25)).SetRoot(IC(1)));
        Assert.True(RelativeChordClassRBComparer.Instance.Compare(relRb, relRb.SetBass(IC(1.5))) < 0);
    }

    [Fact]
    public void IntervalApproximation()
    {
        // The target classes under ratio 2 are 1, 3/2, 1.99 and 4/3. The 30 passed to the
        // approximator bounds the allowed distance in cents.
        var classes = new[] { new Just.Interval(1).Conform(2), new Just.Interval(new Fraction(3, 2)).Conform(2),
            new Just.Interval(new Fraction(199, 100)).Conform(2), new Just.Interval(new Fraction(4, 3)).Conform(2) };
        var approx = new IntervalApproximationService().GetConformableApproximator<Just.Interval, Just.IntervalClass>(classes, 30);
        // closest first, and a class below the target within the threshold counts (slip: signed cents)
        var found = approx.ApproximateClass(I(1.49));
        Assert.Equal(new Fraction(3, 2), Assert.Single(found).Approximated.JustRatio);
        // 1200 × log2(1.5 / 1.49) ≈ 11.6 cents. 4/3 lies far outside 30.
        Assert.Equal(11.6, found[0].DifferenceInCents, 1);
        // 2.01 folds to 1.005, which is about 8.6 cents from 1 and about 17 cents from 1.99 across
        // the span edge, so both match and 1 comes first.
        var near2 = approx.ApproximateClass(I(2.01));
        Assert.Equal(new[] { 1.0, 1.99 }, near2.Select(a => a.Approximated.ContinuousValue));
        Assert.True(near2[0].DifferenceInCents < near2[1].DifferenceInCents);
        // matches are put back next to the target, also across the span (slip: 1.99 came back as 3.98)
        Assert.Equal(new[] { 2.0, 1.99 }, approx.Approximate(I(2.01)).Select(a => a.Approximated.ContinuousValue));
        // 6.05 folds to 1.5125, which matches 3/2 and is placed back at 6.
        Assert.Equal(6, approx.Approximate(I(6.05))[0].Approximated.ContinuousValue);
        // 1.41 is roughly 97 cents from 4/3 and 107 cents from 3/2, so nothing is within 30.
        Assert.Empty(approx.ApproximateClass(I(1.41)));
    }

    [Fact]
    public void LogDistributionScore()
    {
        // The argument 1 is the coefficient the next comment refers to. Here the even spread
        // scores 1 and a middle voice crowded near the bass scores above 1.9.
        var scorer = new ChordLogDistributionScorer(1);
        // coef 1: the middle voice of a perfectly spread chord lies log2(1.5) of the width above the bass
        var even = Chord.New(new[] { P(1), P(1 + 2 * System.Math.Log2(1.5)), P(3) });
        Assert.Equal(1, scorer.GetScore(even), 9);
        Assert.True(scorer.GetScore(Chord.New(new[] { P(1), P(1.2), P(3) })) > 1.9);
    }

    [Fact]
    public void PitchMap()
    {
        // The map is keyed by the three classes. A pitch maps to itself when its class is one of
        // them: 6 folds to 1.5 and 0.625 folds to 1.25. 7 folds to 1.75, which has no entry, so
        // the lookup throws.
        var map = PitchContinuousMap<IPitch, IPitchClass>.Create(new[] { PC(1), PC(1.25), PC(1.5) });
        Assert.Equal(1.25, map.Map(PC(2.5)).ConformedRoundedValue);
        Assert.Equal(6, map.Map(P(6)).ContinuousValue);
        Assert.Equal(0.625, map.Map(P(0.625)).ContinuousValue);
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => map.Map(P(7)));
    }
}
