/*
 * Builds one Pidgin parser per TEdo in the static constructor, reading an interval quality and
 * then an integer degree into an IntervalClass. The EDO singleton fetched there is shared with
 * GetIntervalQuality, which adjusts the parsed quality before construction.
 */
using Dalrirex.Core;
using Pidgin;
using Dalrirex.Infra;
using System.Linq;

namespace Dalrirex.Spelled;

public class IntervalClassParser<TEdo> : ParserCombinatorBase<IntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public override Parser<char, IntervalClass<TEdo>> Combinator => _parser;

    private static IEdo<TEdo> _edo;
    private static Parser<char, IntervalClass<TEdo>> _parser;
    
    static IntervalClassParser()
    {
        _edo = Edo.GetSingleton<TEdo>();
        // The degree is read one-based and stored zero-based, so input degree 3 becomes 2, while
        // the quality adjustment still receives the one-based value.
        _parser = 
            Parser.Map(
                (int q, int d) => new IntervalClass<TEdo>(d - 1, GetIntervalQuality(d, q)),
                IntervalQualityParser.GetFor<TEdo>(),
                _integer);
    }

    /// <summary>
    /// Zero-based degrees, taken modulo 7, whose quality gets the shift below: written degrees 1, 4
    /// and 5 and their compounds such as 8 or 11.
    /// </summary>
    private readonly static int[] _centralDegrees = [0, 3, 4];
    internal static int GetIntervalQuality(int degree, int rawQuality)
    {
        var rq = rawQuality * (2 / _edo.AlterationFraction); // Convert to __.5
        // Folds compound degrees onto one octave, so degree 8 gives 0 just as degree 1 does.
        var deg = (degree - 1).Modulo(7);
        // For these degrees, a scaled quality at or below -4 moves up by 2 before scaling back,
        // and higher values pass through unchanged.
        if (_centralDegrees.Contains(deg) && rq <= -4)
        {
            rq = rq + 2;
        }
        return rq / (2 / _edo.AlterationFraction);
    }
}
