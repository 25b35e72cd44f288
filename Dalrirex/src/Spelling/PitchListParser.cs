/*
 * Parses one or more pitches, each optionally followed by whitespace, into an array; empty input
 * fails.
 */
using System.Linq;
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class PitchListParser<TEdo>
    : ParserCombinatorBase<IPitch<TEdo>[]> where TEdo : IEdo<TEdo> {
    public PitchListParser(IParserCombinator<IPitch<TEdo>> pitchParser) {
        Combinator = pitchParser.Combinator.Before(Parser.Whitespaces.Optional())
            .AtLeastOnce()
            .Map(px => px.ToArray());
    }

    public override Parser<char, IPitch<TEdo>[]> Combinator { get; }
}
