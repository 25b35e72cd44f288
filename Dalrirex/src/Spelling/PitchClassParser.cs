/*
 * Parses a pitch class as a note name with an optional accidental. It exposes the altered and
 * unaltered forms separately, and its combined parser tries the altered form first.
 */
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class PitchClassParser<TEdo>
    : ParserCombinatorBase<IPitchClass<TEdo>>, IPitchClassParser<TEdo>
        where TEdo : IEdo<TEdo> {
    public PitchClassParser(IParserCombinator<int> accidentalParser) {
        UnalteredParser = Parser.Map(
            noteName => Spelled.PitchClass.New<TEdo>(noteName, 0),
            _noteName);

        // The accidental's signed count becomes the alteration passed with the note name.
        AlteredParser = Parser.Map(
            Spelled.PitchClass.New<TEdo>,
            _noteName,
            accidentalParser.Combinator);

        // Try makes the input rewind when a note name parses but no accidental follows, so the
        // unaltered parser can read the same note name again.
        Combinator = Parser.OneOf(
            Parser.Try(AlteredParser),
            UnalteredParser);
    }

    public override Parser<char, IPitchClass<TEdo>> Combinator { get; }

    public Parser<char, IPitchClass<TEdo>> AlteredParser { get; }

    public Parser<char, IPitchClass<TEdo>> UnalteredParser { get; }
}
