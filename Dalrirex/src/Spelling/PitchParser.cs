/*
 * Parses a pitch as a pitch class followed by an optional minus sign and a single digit, which
 * sets its range.
 */
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class PitchParser<TEdo>
    : ParserCombinatorBase<IPitch<TEdo>> where TEdo : IEdo<TEdo> {
    public PitchParser(IParserCombinator<IPitchClass<TEdo>> pitchClassParser) {
        // Only one digit is read, so the range lies between -9 and 9. "C-1" gives SetRange(-1),
        // and "C12" stops after the 1.
        Combinator = Parser.Map((pitchClass, maybe, digit) => {
            var x = int.Parse(digit.ToString());
            var z = maybe.HasValue ? -x : x;

            return pitchClass.SetRange(z);
        },
        pitchClassParser.Combinator,
        Parser.Char('-').Optional(),
        Parser.Digit);
    }

    public override Parser<char, IPitch<TEdo>> Combinator { get; }
}
