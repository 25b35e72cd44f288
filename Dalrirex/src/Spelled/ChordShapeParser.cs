/*
 * Spelled-interval helpers and a chord-shape parser. SpellForDegreeChange turns an enharmonic
 * interval into a spelled one with a chosen degree change: the EDO conforms the alteration, and
 * for full intervals the octave is recovered from the enharmonic value.
 * MinimizeRootAlterationEnharmonically transposes any root-bearing transposable value so its root
 * takes the least-altered enharmonic spelling. ChordShapeParser reads one or more intervals, each
 * optionally followed by whitespace, and builds a relative chord from them.
 */
using Pidgin;
using static Dalrirex.Core.NamedIntervals;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public static class IIntervalClassExtensions
{
    public static IIntervalClass<TEdo> SpellForDegreeChange<TEdo> (this Enharmonic.IIntervalClass<TEdo> intervalClass, int degreeChange)
        where TEdo : IEdo<TEdo>
    {
        var EDO = Edo.GetSingleton<TEdo> ();
        var (degree, alteration) = EDO.Conform (degreeChange, intervalClass.ConformedEnharmonicValue);
        return new IntervalClass<TEdo> (degree, alteration);
    }

    public static IInterval<TEdo> SpellForDegreeChange<TEdo> (this Enharmonic.IInterval<TEdo> interval, int degreeChange)
        where TEdo : IEdo<TEdo>
    {
        var EDO = Edo.GetSingleton<TEdo> ();
        var newIClass = ((Enharmonic.IIntervalClass<TEdo>) interval).SpellForDegreeChange (degreeChange);
        // The octave count comes from the gap between the interval's full enharmonic value and the
        // conformed class value, taken through Quotient by the EDO's octave division; SetRange
        // then applies it to the spelled class.
        int octaveChange =
            (interval.EnharmonicValue - newIClass.ConformedEnharmonicValue).
                Quotient (EDO.OctaveDivision);

        return newIClass.SetRange (octaveChange);
    }
}

public static class Extensions
{
    public static T MinimizeRootAlterationEnharmonically<T, TEdo> (this T t)
        where T : ITransposable<Spelled.IIntervalClass<TEdo>, T>, Common.IGetRoot<Spelled.IPitchClass<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        // Transposes by the interval from the current root to its minimized spelling, so the whole
        // value moves with its root.
        return t.Transpose (t.Root.GetIntervalTo (t.Root.MinimizeAlterationEnharmonically ()));
    }
}

public class ChordShapeParser<TEdo> : ParserCombinatorBase<IRelativeChord<TEdo>> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// AtLeastOnce makes empty input fail, so a chord shape needs at least one interval.
    /// </summary>
    internal static readonly Parser<char, IRelativeChord<TEdo>> _parser =
        IntervalAscendingParser<TEdo>._parser.
            Before (Parser.Whitespaces.Optional ()).
            AtLeastOnce ().
            Map (ix => RelativeChord<TEdo>.New (ix));

    public override Parser<char, IRelativeChord<TEdo>> Combinator => _parser;
}
