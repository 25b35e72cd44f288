/*
 * Checks the shared building blocks: note-name ordering, suspension text, orbits, the chord-scale
 * degree comparers, and the chord-class base with its rooted equality comparer. The local Step
 * record implements IIntervalGroup as arithmetic mod 12 on a plain int, so the generic code runs
 * on small numbers. Mod12 supplies comparers that treat congruent values as equal. Chord and
 * ChordEq plug Mod12 into the base classes, so a tone of 12 and a tone of 0 count as the same tone
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Xunit;

namespace Dalrirex.Tests;

public class CommonTests
{
    /// <summary>A step of a 12-step cycle, enough to be both pitch class and interval class.</summary>
    sealed record Step(int V) : IIntervalGroup<Step>
    {
        /// <summary>
        /// Only results of Add and Reverse are reduced mod 12; a Step built directly keeps its raw
        /// V, so Step(12) exists. Example: 7 + 7 = 14, which wraps to 2.
        /// </summary>
        public Step Add(Step o) => new((V + o.V) % 12);
        /// <summary>
        /// Negation mod 12: 5 becomes 7, and the outer % 12 keeps 0 at 0 instead of 12.
        /// </summary>
        public Step Reverse() => new((12 - V) % 12);
        public Step Transpose(Step i) => Add(i);
        public Step GetUnison() => new(0);
        /// <summary>
        /// Target minus this: from 4 to 7 is 7 + 8 = 15, which wraps to 3.
        /// </summary>
        public Step GetIntervalTo(Step o) => o.Add(Reverse());
        public Step GetIntervalFrom(Step o) => Add(o.Reverse());
        /// <summary>
        /// Compares raw V, and record equality also uses raw V, so Step(12) differs from Step(0)
        /// here while Mod12 calls them equal.
        /// </summary>
        public int CompareTo(Step o) => V.CompareTo(o.V);
        public bool IsIdentity => V == 0;
        public override string ToString() => V.ToString();
    }

    /// <summary>Equal modulo 12, unlike Step's own equality.</summary>
    sealed class Mod12 : IComparer<Step>, IEqualityComparer<Step>
    {
        public static readonly Mod12 I = new();
        public int Compare(Step x, Step y) => (x.V % 12).CompareTo(y.V % 12);
        public bool Equals(Step x, Step y) => x.V % 12 == y.V % 12;
        /// <summary>
        /// Hashing by V % 12 keeps congruent values in one bucket, matching Equals.
        /// </summary>
        public int GetHashCode(Step s) => s.V % 12;
    }

    sealed class Chord(IEnumerable<Step> tones, Step root) : ChordClassBase<Step, Step>(tones, root), IChordClassR<Step>
    {
        /// <summary>
        /// The base class asks for these comparers; all three roles use the same Mod12 singleton.
        /// </summary>
        protected override IEqualityComparer<Step> ToneEqualityComparer => Mod12.I;
        protected override IEqualityComparer<Step> IntervalEqualityComparer => Mod12.I;
        protected override IComparer<Step> Comparer => Mod12.I;
    }

    sealed class ChordEq : ChordClassREqualityComparerBase<Chord, Step>
    {
        protected override IEqualityComparer<Step> _pitchEqualityComparer => Mod12.I;
        protected override IComparer<Step> _pitchComparer => Mod12.I;
    }

    /// <summary>
    /// The first argument is the root and the rest are tones, kept unreduced, so C(0, 12, 4, 7)
    /// really holds a 12.
    /// </summary>
    static Chord C(int root, params int[] tones) => new(tones.Select(t => new Step(t)), new Step(root));

    /// <summary>
    /// Concatenating the enum names shows the comparer's order around the cycle of fifths, starting
    /// from F.
    /// </summary>
    [Fact]
    public void NoteNamesOrderByCycleOfFifths() =>
        Assert.Equal("FCGDAEB", string.Concat(Enum.GetValues<NoteName>().Order(new NoteNameCycleOfFifthComparer())));

    [Fact]
    public void SuspensionsFormat()
    {
        // The first enum value is the unsuspended one and formats as an empty string.
        Assert.Equal(new[] { "", "sus4", "sus#4" }, Enum.GetValues<FourthSuspension>().Select(s => s.Format()));
        Assert.Equal(new[] { "", "sus2", "susb2" }, Enum.GetValues<SecondSuspension>().Select(s => s.Format()));
    }

    /// <summary>
    /// The orbit yields the start first, then adds 7 each time: 0, 7, 14 → 2, 9.
    /// </summary>
    [Fact]
    public void OrbitStartsAtItselfAndKeepsTransposing() =>
        Assert.Equal(new[] { 0, 7, 2, 9 }, new Step(0).Orbit(new Step(7)).Take(4).Select(s => s.V));

    [Fact]
    public void ChordScaleDegreesOrderByToneThenIntervalThenFunction()
    {
        // In the expected order, the third constructor argument decides first (2 before 5), then
        // the first argument (0 before 1), then the function (ChordTone before HarmonicTension).
        var d = new[] {
            new ChordScaleDegree<int, int>(1, ChordScaleFunction.HarmonicTension, 5),
            new ChordScaleDegree<int, int>(1, ChordScaleFunction.ChordTone, 5),
            new ChordScaleDegree<int, int>(0, ChordScaleFunction.MelodicTension, 5),
            new ChordScaleDegree<int, int>(9, ChordScaleFunction.ChordTone, 2),
        };
        var sorted = d.Order(new ChordScaleDegreeComparer<int, int>(Comparer<int>.Default, Comparer<int>.Default));
        Assert.Equal(new[] { d[3], d[2], d[1], d[0] }, sorted);
    }

    [Fact]
    public void ChordScaleShapeDegreesOrderByIntervalThenFunction()
    {
        // Interval 2 sorts before 4; between the two 4s, ChordTone sorts before MelodicTension.
        var d = new[] {
            new ChordScaleShapeDegree<int>(4, ChordScaleFunction.MelodicTension),
            new ChordScaleShapeDegree<int>(4, ChordScaleFunction.ChordTone),
            new ChordScaleShapeDegree<int>(2, ChordScaleFunction.MelodicTension),
        };
        Assert.Equal(new[] { d[2], d[1], d[0] }, d.Order(new ChordScaleShapeDegreeComparer<int>(Comparer<int>.Default)));
    }

    [Fact]
    public void RootedChordEqualityUsesItsComparerForTonesAndHashesSorted()
    {
        var eq = new ChordEq();
        // Tone 12 matches tone 0 under Mod12, so the chords are equal even though the Step records
        // differ.
        Assert.True(eq.Equals(C(0, 0, 4, 7), C(0, 12, 4, 7)));
        // Listing the same tones in another order gives the same hash.
        Assert.Equal(eq.GetHashCode(C(0, 0, 4, 7)), eq.GetHashCode(C(0, 7, 4, 0)));
    }

    [Fact]
    public void ChordClassPrintsSingleBraces() => Assert.Equal("{ [0] 0 4 7 }", C(0, 7, 0, 4).ToString());
}
