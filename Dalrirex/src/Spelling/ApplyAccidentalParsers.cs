/*
 * Turns accidental text into a signed alteration count. The quartertone parser counts each sharp
 * or flat as two steps and each 'h' or 'd' as one. The semitone parser counts each sharp or flat
 * as one step. Both are shared static parsers that other parsers receive as their accidental
 * combinator.
 */
using System;
using System.Linq;
using Pidgin;
using Dalrirex.Core;
using static Pidgin.Parser;

namespace Dalrirex.Spelling;

public class QuartertoneAccidentalParser : ParserCombinatorBase<int> {
    /// <summary>
    /// Traced through the branches: "h#" gives 1·2+1=3, "db" gives -3, and "bb" gives -4. A bare
    /// "h" consumes 'h' in the first branch and then fails, so Try rewinds the input and the third
    /// branch returns 1.
    /// </summary>
    internal static readonly Parser<char, int> _parser =
        OneOf(
            Try(Map(
                (up, aug) => aug.Count() * 2 + (up.HasValue ? 1 : 0),
                Char('h').Optional(),
                Char('#').AtLeastOnce())),
            Try(Map(
                (down, dim) => -dim.Count() * 2 - (down.HasValue ? 1 : 0),
                Char('d').Optional(),
                Char('b').AtLeastOnce())),
            Try(Char('h').WithResult(1)),
            Try(Char('d').WithResult(-1)),
            Char('b').AtLeastOnce().Map(x => -x.Count() * 2),
            Char('#').AtLeastOnce().Map(x => x.Count() * 2));

    public override Parser<char, int> Combinator => _parser;
}

public class SemitoneAccidentalParser : ParserCombinatorBase<int> {
    /// <summary>
    /// "bb" gives -2 and "#" gives 1. Mixed runs such as "#b" stop after the first run.
    /// </summary>
    internal static readonly Parser<char, int> _parser = OneOf(
        Char('b').AtLeastOnce().Map(x => -x.Count()),
        Char('#').AtLeastOnce().Map(x => x.Count()));

    public override Parser<char, int> Combinator => _parser;
}
