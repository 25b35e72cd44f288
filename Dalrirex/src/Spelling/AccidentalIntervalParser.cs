/*
 * Parses an interval written as an optional prefix followed by an integer degree, such as "b3" or
 * "maj7", into a spelled interval.
 */
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class AccidentalIntervalParser<TEdo>
    : ParserCombinatorBase<IInterval<TEdo>>
        where TEdo : IEdo<TEdo> {
    public AccidentalIntervalParser(IParserCombinator<int> accidentalParser) {
        // The degree is one-based in the text but zero-based in the interval. For "maj7", "maj"
        // gives alteration 0 and the interval is New(6, 0). With no prefix the alteration is also
        // 0.
        Combinator =
            Parser.Map(
                (maybeAlt, degree) => Spelled.Interval.New<TEdo>(degree - 1,
                    maybeAlt.HasValue ? maybeAlt.Value : 0),
                Parser.OneOf(Parser.String("maj").WithResult(0), accidentalParser.Combinator)
                    .Optional(),
                _integer);
    }

    public override Parser<char, IInterval<TEdo>> Combinator { get; }
}
