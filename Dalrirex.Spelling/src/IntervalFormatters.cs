/*
 * Hands out preconfigured interval formatters through one shared instance. Each property creates a
 * new formatter on every access, and the properties differ only in the formatter type and its
 * options.
 */
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

public class IntervalFormatters : IIntervalFormatters
{
    public static readonly IIntervalFormatters Instance = new IntervalFormatters();
    public IFormatter<IIntervalClass> RomanDegreeFormatter
    {
        get
        {
            // Roman numerals cover degrees 1 to 7 only, so larger interval classes make Format
            // throw.
            return new IntervalExtensionFormatter(useRomanNumerals: true);
        }
    }

    public IFormatter<IIntervalClass> ArabicDegreeFormatter
    {
        get
        {
            return new IntervalExtensionFormatter(useRomanNumerals: false);
        }
    }

    public IFormatter<IInterval> IntervalDegreeFormatter
    {
        get
        {
            return new IntervalExtensionFormatter(useRomanNumerals: false);
        }
    }

    /// <summary>
    /// Highlights an unaltered seventh as "maj", as in chord symbols; other intervals get plain
    /// accidentals.
    /// </summary>
    public IFormatter<IInterval> ChordSymbolModifierFormatter
    {
        get
        {
            return new IntervalExtensionFormatter(highlightMajor7th: true, useRomanNumerals: false);
        }
    }

    /// <summary>
    /// Uses quality-and-degree notation with a direction arrow, instead of extension notation.
    /// </summary>
    public IFormatter<IInterval> IntervalFormatter
    {
        get
        {
            return new IntervalFormatter();
        }
    }
    public IFormatter<IIntervalClass> ConformIntervalFormatter
    {
        get
        {
            return new IntervalFormatter();
        }
    }
}
