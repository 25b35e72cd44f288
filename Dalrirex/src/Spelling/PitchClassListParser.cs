/*
 * Parses one or more pitch classes, each optionally followed by whitespace, into an array.
 */
using System.Linq;
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class PitchClassListParser<TEdo>
    : ParserCombinatorBase<IPitchClass<TEdo>[]>
        where TEdo : IEdo<TEdo> {
    public PitchClassListParser(IParserCombinator<IPitchClass<TEdo>> pitchClassParser) {
        // AtLeastOnce makes empty input fail, and the trailing optional whitespace lets entries
        // sit together or be spaced apart.
        Combinator = pitchClassParser.Combinator.Before(Parser.Whitespaces.Optional())
            .AtLeastOnce()
            .Map(px => px.ToArray());
    }

    public override Parser<char, IPitchClass<TEdo>[]> Combinator { get; }
}
