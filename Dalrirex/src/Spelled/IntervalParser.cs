/*
 * Parses interval text with Pidgin into a quality, a written degree number and an optional
 * direction arrow. The quality table is chosen per tuning by IntervalQualityParser, and
 * IntervalClassParser turns the number and quality into a quality value.
 */
using Pidgin.Expression;
using Dalrirex.Core;
using Pidgin;
using Pidgin.Comment;
using System;
using System.Linq;
using Dalrirex.Infra;
using static Pidgin.Parser;
using static Pidgin.Parser<char>;

namespace Dalrirex.Spelled
{
  public partial class IntervalParser<TEdo> : ParserCombinatorBase<IInterval<TEdo>> where TEdo : IEdo<TEdo>
  {
    internal static readonly Parser<char, IInterval<TEdo>> _parser =
      Map<char, int, int, int, IInterval<TEdo>>((q, d, dir) =>
      {
        // Written numbers start at 1, so a unison is degree 0. For example, "M3↓" gives d 3 and
        // dir -1, which yields degree -2. A unison must have no arrow and every other interval
        // must have one, or this throws.
        var degreeValue = d - 1;
        if (degreeValue == 0 && dir != 0)
          throw new Exception("Can't set direction for unisons.");
        if (degreeValue != 0 && dir == 0)
          throw new Exception("Direction must be set for non-unison intervals.");
        return new Interval<TEdo>(degreeValue * dir, IntervalClassParser<TEdo>.GetIntervalQuality(d, q));
      },
        IntervalQualityParser.GetFor<TEdo>(),
        _integer,
        Char('↑').WithResult(1)
        .Or(Char('↓').WithResult(-1))
        .Or(String("").WithResult(0))
        );

    public override Parser<char, IInterval<TEdo>> Combinator => _parser;

    private static readonly Parser<char, Interval<TEdo>> _alteredDegree =
      Map((alt, degree) =>
      {
        // When the written degree is divisible by 7, no prefix gives -1, flats keep their count
        // and sharps lose one, so "7" and "b7" give -1 while "maj7" gives 0. For other degrees alt
        // is used as is, with maj or M counting as 0.
        int qualityValue;
        if (degree.Modulo(7) == 0)
        {
          if (alt == 0)
          {
            qualityValue = -1;
          }
          else if (alt == int.MaxValue)
          {
            qualityValue = 0;
          }
          else if (alt < 0)
          {
            qualityValue = alt;
          }
          else
          {
            qualityValue = alt - 1;
          }
        }
        else
        {
          qualityValue = alt == int.MaxValue ? 0 : alt;
        }
        return new Interval<TEdo>(degree - 1, qualityValue);
      },
        OneOf(
          Char('b').AtLeastOnce().Map(x => -x.Count()),
          Char('#').AtLeastOnce().Map(x => x.Count()),
          OneOf(String("maj"), String("M")).WithResult(int.MaxValue),
          String("").WithResult(0)
        ),
        Digit.AtLeastOnce().Map(cx => int.Parse(string.Join("", cx)))
        );

  }

  public static class IntervalQualityParser
  {
    /// <summary>
    /// Each + adds one, and n minus signs give -n-1, so "--" gives -3.
    /// </summary>
    private static readonly Parser<char, int> _semitoneParser =
    OneOf(
      Char('p').WithResult(0),
      Char('M').WithResult(0),
      Char('m').WithResult(-1),
      Char('+').AtLeastOnce().Map(c => c.Count()),
      Char('-').AtLeastOnce().Map(c => -c.Count() - 1)
    );
    /// <summary>
    /// Values are twice the semitone table's, and ^ or v adds or removes one, so "^++" gives 5 and
    /// "v-" gives -5. Try lets a failed branch rewind so later branches still see its first
    /// character.
    /// </summary>
    private static readonly Parser<char, int> _quartertoneParser =
    OneOf(
      Char('p').WithResult(0),
      Char('M').WithResult(0),
      Char('n').WithResult(-1),
      Char('m').WithResult(-2),
      Try(String("^M").WithResult(1)),
      Try(String("vm").WithResult(-3)),
      Try(
        Map((up, aug) => aug.Count() * 2 + (up.HasValue ? 1 : 0),
        Char('^').Optional(),
        Char('+').AtLeastOnce()
      )),
      Try(
        Map((down, dim) => -2 - dim.Count() * 2 - (down.HasValue ? 1 : 0),
        Char('v').Optional(),
        Char('-').AtLeastOnce()
      )),
      Try(Char('^').WithResult(1)),
      Try(Char('v').WithResult(-1))
    );

    public static Parser<char, int> GetFor<TEdo>() where TEdo : IEdo<TEdo>
    {
      // Any alteration fraction other than 1 or 2 throws NotSupportedException.
      return Edo.GetSingleton<TEdo>().AlterationFraction switch
      {
        1 => _semitoneParser,
        2 => _quartertoneParser,
        _ => throw new NotSupportedException("No interval quality parser for TEdo."),
      };
    }
  }

}
