/*
 * A pitch-class parser combinator that exposes separate Pidgin parsers for altered and unaltered
 * pitch classes.
 */
using Pidgin;
using Dalrirex.Core;

namespace Dalrirex.Spelling;
using Dalrirex.Spelled;

public interface IPitchClassParser<TEdo> : IParserCombinator<IPitchClass<TEdo>>
  where TEdo : IEdo<TEdo>
{
  Parser<char, IPitchClass<TEdo>> AlteredParser { get; }
  Parser<char, IPitchClass<TEdo>> UnalteredParser { get; }
}
