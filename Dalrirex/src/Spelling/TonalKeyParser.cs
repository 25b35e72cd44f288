/*
 * Parses a tonal key as a pitch-class tonic followed by an optional 'm'.
 */
using Pidgin;
using Dalrirex.Core;
using Dalrirex.Harmony;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public class TonalKeyParser<TEdo>
    : ParserCombinatorBase<ITonalKey<TEdo>> where TEdo : IEdo<TEdo> {
    public TonalKeyParser(IParserCombinator<IPitchClass<TEdo>> pitchClassParser) {
        // A trailing 'm' gives a minor key and its absence gives major, so "A" is major and "Am"
        // is minor.
        Combinator = Parser.Map(
            (t, m) => (ITonalKey<TEdo>) new TonalKey<TEdo>(t, m.HasValue ? Tonality.Minor : Tonality.Major),
            pitchClassParser.Combinator,
            Parser.Char('m').Optional());
    }

    public override Parser<char, ITonalKey<TEdo>> Combinator { get; }
}
