/*
 * Parses an interval written as a quality followed by an integer degree number. The degree is used
 * to resolve the quality, and the one-based number is made zero-based, so a degree of 5 is stored
 * as 4.
 */
namespace Dalrirex.Spelled
{
    using Pidgin;
    using static Pidgin.Parser;
    using Dalrirex.Core;

    public class IntervalAscendingParser<TEdo> : ParserCombinatorBase<Interval<TEdo>> where TEdo : IEdo<TEdo>
    {
        public override Parser<char, Interval<TEdo>> Combinator => _parser;

        internal static readonly Parser<char, Interval<TEdo>> _parser = Map(
           (
               alt,
               degree
           ) =>
            {
                alt = IntervalClassParser<TEdo>.GetIntervalQuality(degree, alt);
                return new Interval<TEdo>(degree - 1, alt);
            },
            IntervalQualityParser.GetFor<TEdo>(),
            _integer
        );
    }
}
