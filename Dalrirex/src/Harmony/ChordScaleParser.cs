/*
 * Turns space-separated degree strings into scale shapes, chord-scale shapes and chord-scale shape
 * sets. ParseDegree sorts each token by its marker through a fixed sequence of regex checks, and
 * the injected spelling parser reads the altered degree inside it. Every result is given an
 * implicit root first: a unison interval class for scale shapes, and a non-optional chord-tone
 * degree that may be the bass for chord-scale shapes. The set parser keeps every alternative a
 * token yields, keyed by interval, and the params overload unions several such sets.
 */
using System.Text.RegularExpressions;
using Pidgin;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelling;
using static Pidgin.Parser;
using static Pidgin.Parser<char>;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;

public class ChordScaleParser<TEdo> : ParserBase, IChordScaleParser<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly ISpellingParser<TEdo> _parser;
    private readonly ITertianSpellingMapService<TEdo> _tertianSpellingMapService;

    public ChordScaleParser(ISpellingParser<TEdo> parser, ITertianSpellingMapService<TEdo> tertianSpellingMapService)
    {
        _parser = parser;
        _tertianSpellingMapService = tertianSpellingMapService;
    }

    public IScaleShape<TEdo> ParseScaleShape(string str)
    {
        // The string never names the root, so Unison is prepended and index 0 is always the root;
        // "2 b3 4" gives four interval degrees.
        var intervalDegrees = str
            .Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(_parser.ParseAlteredDegree)
            .Prepend(IntervalClass<TEdo>.Unison);

        return new ScaleShape<TEdo>
        {
            IntervalDegrees = intervalDegrees.ToArray()
        };
    }

    public IChordScaleShape<TEdo> ParseChordScaleShape(string str)
    {
        // Single() throws for a token that yields two degrees, so "[T9]"-style tokens are rejected
        // here and only accepted by ParseChordScaleShapeSet.
        var degrees = str
            .Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(s => ParseDegree(s).Single())
            .Prepend(_rootDegree);
        
        return new ChordScaleShape<TEdo>
        {
            Degrees = degrees.ToArray()
        };
    }

    /// <summary>
    /// One shared root degree, a non-optional chord tone that may be the bass, prepended to every
    /// chord-scale shape and set.
    /// </summary>
    private static readonly IChordScaleShapeDegree<IInterval<TEdo>> _rootDegree =
        new ChordScaleShapeDegree<IInterval<TEdo>>(Interval<TEdo>.Unison, ChordScaleFunction.ChordTone, isOptional: false, isPossibleBass: true);

    public ChordScaleShapeSet<TEdo> ParseChordScaleShapeSet(string str)
    {
        // Each token keeps its full array of alternatives, with the root wrapped as a one-element
        // array.
        var degrees = str
            .Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(ParseDegree)
            .Prepend([_rootDegree]);

        // ToDictionary throws if two tokens, or a token and the root, give equal keys under this
        // enharmonic comparer; the key is the first alternative's interval.
        IEqualityComparer<Enharmonic.IIntervalClass<TEdo>> intervalComparer = Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;

        return new ChordScaleShapeSet<TEdo>(degrees.ToDictionary(
            d => d.First().Interval,
            intervalComparer));
    }

    public IChordScaleShapeSet<TEdo> ParseChordScaleShapeSet(params string[] str)
    {
        var chordScaleShapeSets = str.Select(ParseChordScaleShapeSet);
        return new ChordScaleShapeSetUnion<TEdo>(chordScaleShapeSets);
    }

    /// <summary>
    /// The regexes are unanchored, so a marker is found anywhere in the token, and order matters:
    /// "[T9]" also matches the tension pattern, capturing "9]", so the bracketed form must be
    /// tested first.
    /// </summary>
    public IChordScaleShapeDegree<IInterval<TEdo>>[] ParseDegree(string str)
    {
        // Optional tensions
        var match = _optionalTensionRegex.Match(str);
        if (match.Success)
        {
            // One interval is parsed and used twice: unchanged as a harmonic tension, and with
            // SetRange(0) as a melodic tension.
            IInterval<TEdo> parsedInterval = _parser.ParseAlteredDegree(match.Groups[1].Value);
            return
            [
                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    parsedInterval,
                    ChordScaleFunction.HarmonicTension,
                    isOptional: false,
                    isPossibleBass: false), // T

                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    parsedInterval.SetRange(0),
                    ChordScaleFunction.MelodicTension,
                    isOptional: false,
                    isPossibleBass: false) // S
            ];
        }

        // Tensions
        match = _tensionRegex.Match(str);
        if (match.Success)
        {
            return
            [
                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    _parser.ParseAlteredDegree(match.Groups[1].Value),
                    ChordScaleFunction.HarmonicTension,
                    isOptional: false,
                    isPossibleBass: false)
            ];
        }

        // Scale
        match = _scaleRegex.Match(str);
        if (match.Success)
        {
            return
            [
                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    _parser.ParseAlteredDegree(match.Groups[1].Value),
                    ChordScaleFunction.MelodicTension,
                    isOptional: false,
                    isPossibleBass: false)
            ];
        }

        // Optional other chord tones
        match = _optionalRegex.Match(str);
        if (match.Success)
        {
            return
            [
                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    _parser.ParseAlteredDegree(match.Groups[1].Value),
                    ChordScaleFunction.ChordTone,
                    isOptional: true, // (#9)
                    isPossibleBass: true)
            ];
        }

        // Non-bass chord tones
        match = _nonBassRegex.Match(str);
        if (match.Success)
        {
            return
            [
                new ChordScaleShapeDegree<IInterval<TEdo>>(
                    _parser.ParseAlteredDegree(match.Groups[1].Value),
                    ChordScaleFunction.ChordTone,
                    isOptional: false,
                    isPossibleBass: false)
            ];
        }

        // Chord tones
        var parsedDegree = _parser.ParseAlteredDegree(str);
        return
        [
            new ChordScaleShapeDegree<IInterval<TEdo>>(
                parsedDegree,
                ChordScaleFunction.ChordTone,
                isOptional: false,
                isPossibleBass: true)
        ];
    }

    /// <summary>
    /// Markers: "[Tx]" gives tension plus scale tone, "Tx" a harmonic tension, "Sx" a melodic
    /// tension, "(x)" an optional chord tone that may be the bass, "*x" a chord tone that is never
    /// the bass, and a bare token a chord tone that may be the bass.
    /// </summary>
    private static readonly Regex _optionalTensionRegex = new(@"\[T(.+)\]");
    private static readonly Regex _tensionRegex = new(@"T(.+)");
    private static readonly Regex _scaleRegex = new(@"S(.+)");
    private static readonly Regex _optionalRegex = new(@"\((.+)\)");
    private static readonly Regex _nonBassRegex = new(@"\*(.+)");
}
