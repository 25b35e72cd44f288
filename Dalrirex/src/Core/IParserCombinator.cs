using Pidgin;
using Dalrirex.Infra;

namespace Dalrirex.Core;

/// <summary>
/// Exposes the underlying Pidgin parser so it can be composed into larger grammars.
/// </summary>
public partial interface IParserCombinator<T> : IParser<T>
{
}
