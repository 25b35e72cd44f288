using Pidgin;
using Dalrirex.Infra;

namespace Dalrirex.Core;

/// <summary>
/// Exposes the underlying Pidgin parser so it can be composed into larger grammars.
/// </summary>
public interface IParserCombinator<T> : IParser<T>
{
  Parser<char, T> Combinator { get; }
}
