/*
 * Tests 12-EDO chord scales built from degree strings by a ChordScaleParser, which sits on a
 * semitone spelling parser and a tertian spelling map service. Shapes are placed on a root with
 * AbsolutelyFrom, made relative with RelativelyTo and turned back, then grouped into sets and
 * unions. Sets are matched against queries that name required chord tones or tensions. Each test
 * uses the same static parsers P and C.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Harmony;
using Dalrirex.Spelled;
using Xunit;

namespace Dalrirex.Tests;

public class ChordScaleTests
{
    /// <summary>
    /// C is declared after P because static field initializers run in text order. Declared the
    /// other way round, C would be built with a null P.
    /// </summary>
    static readonly ISpellingParser<Edo12> P = SpellingParser<Edo12>.Semitone();
    static readonly ChordScaleParser<Edo12> C = new(P, new Edo12TertianSpellingMapService());
    static IPitchClass<Edo12> Pc(string s) => P.ParsePitchClass(s);
    static string Names(IEnumerable<IPitchClass<Edo12>> pcs) => string.Join(" ", pcs.Select(p => p.ToString()));

    [Fact]
    public void ChordScaleShapeOnARoot()
    {
        // A bare number is a chord tone, T marks a harmonic tension and S a plain scale tone, as
        // the two asserts after the next line show. The degrees come out sorted by pitch whatever
        // order they were typed in.
        var shape = C.ParseChordScaleShape("T9 3 S4 5 T13 b7");
        var scale = shape.AbsolutelyFrom(Pc("C"));
        Assert.Equal("C D E F G A Bb", Names(((IScale<Edo12>)scale).Degrees));
        Common.IChordScale<IInterval<Edo12>, IPitchClass<Edo12>, Spelled.IChordScaleShape<Edo12>> degrees = scale;
        Assert.Equal("C E G Bb", Names(degrees.ChordTones.Select(d => d.Tone)));
        Assert.Equal("D A", Names(degrees.HarmonicTensions.Select(d => d.Tone)));
        // FormatDegrees adds the root as R and keeps each token's prefix.
        Assert.Equal("R T9 3 S4 5 T13 b7", ((ChordScaleShape<Edo12>)shape).FormatDegrees());
        Assert.Single(shape.GetChordClasses());
        // The interfaces default to Always, as the shape class does: the root is kept.
        Assert.Equal(6, shape.GetChordClasses().Single().Shape.Intervals.Count);
        // The six are R, 3, 5 and b7 plus the tensions 9 and 13. The scale tone S4 is not part of
        // the chord class.
        Assert.Equal(6, scale.GetChordClasses().Single().ToneClasses.Count);
        // An enharmonic lookup matches by sound: A# finds the b7.
        Common.IChordScale<Enharmonic.IInterval<Edo12>, Enharmonic.IPitchClass<Edo12>, Enharmonic.IChordScaleShape<Edo12>> sounding = scale;
        // A# and Bb are the same step, 10 semitones above C, so the enharmonic view finds the b7
        // under either name.
        Assert.True(sounding.TryGetDegree(Pc("A#"), out var b7) && b7.Function == ChordScaleFunction.ChordTone);
        var optional = C.ParseChordScaleShape("3 5 (b7) (9)");
        // A degree in parentheses is optional. The two optional degrees, b7 and 9, give 2 × 2 = 4
        // chord classes.
        Assert.Equal(4, optional.GetChordClasses().Count());
        // The minimal class is R, 3 and 5, and the maximal one adds b7 and 9.
        Assert.Equal(3, optional.GetMinimalChordClass().Intervals.Count());
        Assert.Equal(5, optional.GetMaximalChordClass().Intervals.Count());
        // Sometimes doubles the four classes, one with the root and one without, giving 8.
        Assert.Equal(8, optional.GetChordClasses(PlayRootOptions.Sometimes).Count());
        // Output is ordered by pitch, so (9) comes before 3, and the marks *, (), T and S are
        // kept.
        Assert.Equal("R (9) 3 T11 *5 S13", ((ChordScaleShape<Edo12>)C.ParseChordScaleShape("3 *5 (9) T11 S13")).FormatDegrees());
        // Slash chords: the root once, and not on the *5.
        Assert.Equal(3, ((ChordScaleShape<Edo12>)C.ParseChordScaleShape("3 *5 b7")).GetChordClassesB(PlayRootOptions.Always).Count());
    }

    [Fact]
    public void ScaleShapeOnARoot()
    {
        // The root D is added to the six listed degrees, giving seven.
        var scale = C.ParseScaleShape("2 b3 4 5 6 b7").AbsolutelyFrom(Pc("D"));
        Assert.Equal("D E F G A B C", Names(scale.Degrees));
    }

    [Fact]
    public void RelativeChordScaleAndBack()
    {
        var scale = C.ParseChordScaleShape("3 5 b7").AbsolutelyFrom(Pc("C"));
        var a = P.ParsePitch("A3");
        var relative = scale.RelativelyTo(a);
        // C is 3 semitones above A, so the relative root is 3. AbsolutelyFrom on the same pitch
        // gets C back.
        Assert.Equal(3, relative.Root.ConformedEnharmonicValue);
        Assert.Equal("C", relative.AbsolutelyFrom(a).Root.ToString());
        Common.IChordScale<Enharmonic.IInterval<Edo12>, Enharmonic.IIntervalClass<Edo12>, Enharmonic.IChordScaleShape<Edo12>> sounding = relative;
        // Step 7 from the root is the 5, a chord tone.
        Assert.True(sounding.TryGetDegree(Enharmonic.IntervalClass.New<Edo12>(7), out _));
        Assert.Equal(4, ((Enharmonic.IRelativeChordScale<Edo12>)relative).GetChordClasses().Single().ToneClasses.Count);
    }

    /// <summary>
    /// The casts make the required tones compare by sound rather than by spelling.
    /// </summary>
    static ChordScaleQuery<Edo12> Query(IPitchClass<Edo12> root, params string[] tones)
        => new() { Root = root, RequiredChordTones = tones.Select(t => (Enharmonic.IPitchClass<Edo12>)Pc(t)).ToArray() };

    [Fact]
    public void MatchingShapeSets()
    {
        var union = C.ParseChordScaleShapeSet("3 5 7", "3 5 b7");
        var match = Assert.Single(union.Match(Query(Pc("C"), "C", "E", "G", "Bb")));
        Assert.Equal("R 3 5 b7", ((ChordScaleShape<Edo12>)Assert.Single(match.GetChordScales()).Shape).FormatDegrees());
        // Only "3 5 b7" fits E and G, as 3 and 5 over C or as 5 and b7 over A. "3 5 7" has no root
        // where both are chord tones.
        var roots = union.Match(Query(null, "E", "G")).Select(s => s.Root.ToString()).Order();
        Assert.Equal(["A", "C"], roots);
    }

    [Fact]
    public void MatchingAChord()
    {
        // The chord's tones are the only harmonic tones, so the optional 9 stays a scale tone.
        var c7 = (Spelled.IChordClassR<Edo12>)P.ParseChordClass("C E G Bb").SetRoot(Pc("C"));
        // The brackets mark the 9 as an optional tension. Because the query chord has no D, the 9
        // comes back as the scale tone S2.
        var set = Assert.Single(C.ParseChordScaleShapeSet("3 5 b7 [T9]").Match(ChordScaleQuery<Edo12>.Create(c7)));
        Assert.Equal("R S2 3 5 b7", ((ChordScaleShape<Edo12>)Assert.Single(set.GetChordScales()).Shape).FormatDegrees());
        // A bass on *5 is not allowed.
        var c7OverG = P.ParseChordClass("G C E Bb").SetRoot(Pc("C"));
        set = Assert.Single(C.ParseChordScaleShapeSet("3 *5 b7", "3 5 b7").Match(ChordScaleQuery<Edo12>.Create(c7OverG)));
        Assert.Equal("R 3 5 b7", ((ChordScaleShape<Edo12>)Assert.Single(set.GetChordScales()).Shape).FormatDegrees());
    }

    [Fact]
    public void SetsMatchAndList()
    {
        var shapes = C.ParseChordScaleShapeSet("3 5 [T9] b7");
        // Brackets give two chord scales, one where the 9 is a tension and one where it is not.
        Assert.Equal(2, shapes.GetChordScales().Count());
        Assert.Equal(2, shapes.GetChordPrototypes().Count());
        var set = shapes.AbsolutelyFrom(Pc("C"));
        Assert.Equal(2, set.GetChordScales().Count());
        Assert.Equal(2, set.GetChordClasses().Count());
        // A query without a root matches on the set's own root.
        var tension = new ChordScaleQuery<Edo12> { RequiredHarmonicTensions = [Pc("D")] };
        Assert.Single(set.Match(tension).GetChordScales());
        // This set is rooted at C, so a query on root D matches nothing.
        Assert.True(set.Match(Query(Pc("D"), "D")).IsEmpty);
        var relative = shapes.RelativelyToRoot();
        Assert.Equal(2, relative.GetChordScales().Count());
        Assert.Equal(4, relative.GetChordClasses().Count()); // Sometimes: with and without the root
        // M2 is the 9, so only the scale that has it as a tension matches.
        var relQuery = new RelativeChordScaleQuery<Edo12> { RequiredHarmonicTensions = [P.ParseIntervalClass("M2")] };
        Assert.Single(relative.Match(relQuery).GetChordScales());
    }

    [Fact]
    public void UnionOfSetsOnDifferentRootsHasNoRoot()
    {
        var shapes = C.ParseChordScaleShapeSet("3 5");
        var union = new ChordScaleSetUnion<Edo12>([shapes.AbsolutelyFrom(Pc("C")), shapes.AbsolutelyFrom(Pc("D"))]);
        // The two sets sit on different roots, so the union has no single root.
        Assert.Null(union.Root);
        Assert.Equal(2, union.GetChordScales().Count());
        // The round trip through C keeps each set's own root.
        var back = union.RelativelyTo(Pc("C")).AbsolutelyFrom(Pc("C"));
        Assert.Equal(["C", "D"], back.GetSimpleChordScaleSets().Select(s => s.Root.ToString()).Order());
    }

    [Fact]
    public void EnharmonicChordScale()
    {
        Common.ChordScaleShapeDegree<Enharmonic.IInterval<Edo12>> D(int steps, ChordScaleFunction f) => new(Enharmonic.Interval.New<Edo12>(steps), f);
        Enharmonic.IChordScaleShape<Edo12> shape = new Enharmonic.ChordScaleShape<Edo12> { Degrees = [D(4, ChordScaleFunction.ChordTone), D(7, ChordScaleFunction.ChordTone), D(2, ChordScaleFunction.HarmonicTension)] };
        var scale = shape.AbsolutelyFrom(Enharmonic.PitchClass.New<Edo12>(2));
        Common.IChordScale<Enharmonic.IInterval<Edo12>, Enharmonic.IPitchClass<Edo12>, Enharmonic.IChordScaleShape<Edo12>> view = scale;
        // From step 2, the steps 4 and 7 land on 6 and 9, and the tension step 2 lands on 4.
        Assert.Equal([6, 9], view.ChordTones.Select(d => d.Tone.ConformedEnharmonicValue));
        Assert.Equal([4], view.HarmonicTensions.Select(d => d.Tone.ConformedEnharmonicValue));
        // There is one shape with no optional degrees, so Sometimes gives just the classes with
        // and without the root.
        Assert.Equal(2, shape.GetChordClasses(PlayRootOptions.Sometimes).Count());
    }

    [Fact]
    public void UnreadTokensThrowParseException()
    {
        // Empty parentheses, an unknown prefix such as x and empty brackets are each rejected
        // rather than skipped.
        Assert.Throws<ParseException>(() => C.ParseChordScaleShape("3 ()"));
        Assert.Throws<ParseException>(() => C.ParseChordScaleShape("3 x9"));
        Assert.Throws<ParseException>(() => C.ParseChordScaleShapeSet("3 []"));
    }
}
