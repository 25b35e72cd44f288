using Pidgin;
using Dalrirex.Core;
using static Pidgin.Parser;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class RomanNumeralDegreeParser<TEdo> : ParserCombinatorBase<IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    public RomanNumeralDegreeParser(IParserCombinator<int> accidentalParser) {
        // For "bVII" with the semitone parser, the alteration is -1 and the degree index is 7-1=6.
        // Without an accidental the alteration is 0.
        Combinator =
            Map((maybeAlt, degree) => Spelled.IntervalClass.New<TEdo>(degree - 1,
                    maybeAlt.HasValue ? maybeAlt.Value : 0),
                accidentalParser.Combinator.Optional(),
                _romanDegree);
    }

    /// <summary>
    /// Longer numerals are listed first, and Try rewinds the input after each partial match, so
    /// "VII" is not cut short as "V" and "IV" is not cut short as "I". Lowercase numerals are not
    /// matched.
    /// </summary>
    internal static readonly Parser<char, int> _romanDegree = OneOf(
        [
            Try(String("VII")).WithResult(7),
            Try(String("VI")).WithResult(6),
            Try(String("V")).WithResult(5),
            Try(String("IV")).WithResult(4),
            Try(String("III")).WithResult(3),
            Try(String("II")).WithResult(2),
            String("I").WithResult(1)
        ]);

    public override Parser<char, IIntervalClass<TEdo>> Combinator { get; }
}
