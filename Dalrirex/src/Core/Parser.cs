/*
 * Shared parsing helpers built on Pidgin: reusable integer and note-name parsers, combinators for
 * braces and separated lists, and ParseToEnd, which demands that the whole input be consumed and
 * throws ParseException otherwise. ParserCombinatorBase ties these together, since a subclass only
 * supplies Combinator and Parse runs it through ParseToEnd.
 */
using Pidgin;

namespace Dalrirex.Core;

public abstract class ParserBase
{
    public static readonly Parser<char, int> _integer =
        Parser.Digit.
            AtLeastOnce ().
                Map (cx => int.Parse (String.Join ("", cx)));

    public static readonly Parser<char, Common.NoteName> _noteName =
            Parser.Enum<Common.NoteName> ();

    public virtual T ParseToEnd<T> (Parser<char, T> parser, string s)
    {
        // Before(End) makes trailing text fail the whole parse, so "12x" given to _integer is an
        // error rather than 12.
        var res = parser.Before (Parser<char>.End).Parse (s);

        if (res.Success)
        {
            return res.Value;
        }
        else
        {
            throw new ParseException (
                $"Couldn't parse {typeof(T).FullName} from string [{s}].");
        }
    }

    internal static Parser<char, T> InsideBraces<T> (Parser<char, T> parser)
    {
        return Parser.Char ('{').
            Then (parser).
                Before (Parser.Char ('}'));
    }

    internal static Parser<char, T[]> ListOf<T> (Parser<char, T> parser, char separator)
    {
        // A run of one or more separators may sit between items, so "a,,b" yields two items; when
        // the first item parser fails without consuming input, the empty-string alternative
        // returns an empty array.
        return Parser.OneOf (
            Parser.Map ((T fst, IEnumerable<T> rest) => rest.Prepend (fst).ToArray (),
                parser,
                Parser.Char (separator).AtLeastOnce ().
                        Then (parser).Many ()),
            Parser.String ("").WithResult (new T[] { })
        );
    }
}

public partial interface IParserCombinator<T>
{
    Parser<char, T> Combinator { get; }
}


public abstract class ParserCombinatorBase<T> : ParserBase, IParserCombinator<T>, Dalrirex.Infra.IParser<T>
{
    public abstract Parser<char, T> Combinator { get; }

    /// <summary>
    /// Throws ParseException, not a Pidgin error, when the input does not parse completely.
    /// </summary>
    public virtual T Parse (string input)
    {
        return ParseToEnd (Combinator, input);
    }
}
