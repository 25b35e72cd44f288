/*
 * Renders intervals and interval classes as chord extension text: accidentals followed by an
 * Arabic or Roman degree. Both public overloads reduce their input to degree change, fraction and
 * alteration, and then share one path. Options chosen at construction can replace the accidentals
 * of an unaltered seventh with "maj" or switch to Roman numerals.
 */
using System;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

public class IntervalExtensionFormatter : IFormatter<IInterval>, IFormatter<IIntervalClass>
{
    private const char FLAT = 'b';
    private const char SHARP = '#';
    /// <summary>
    /// '^' marks an odd quarter tone upward and 'v' marks one downward; each is placed before the
    /// whole sharps or flats.
    /// </summary>
    private const char HALF_SHARP = '^';
    private const char HALF_FLAT = 'v';
    private bool _highlightMajor7th;
    private bool _useRomanNumerals;

    public IntervalExtensionFormatter(bool highlightMajor7th = false, bool useRomanNumerals = false)
    {
        _highlightMajor7th = highlightMajor7th;
        _useRomanNumerals = useRomanNumerals;
    }


    public string Format(IInterval interval)
    {
        return Format(interval.DegreeChange, interval.AlterationFraction, interval.Alteration);
    }

    public string Format(IIntervalClass interval)
    {
        return Format(interval.ConformedDegreeChange, interval.AlterationFraction, interval.ConformedAlteration);
    }

    /// <summary>
    /// Only ascending or unison input is accepted; a negative degree change throws
    /// ArgumentException. The degree is the change plus one, so a change of 4 gives "5".
    /// </summary>
    public string Format(int degreeChange, int alterationFraction, int alteration)
    {
        if (degreeChange < 0) throw new ArgumentException("Extension interval must be ascending.");
        int degree = Math.Abs(degreeChange) + 1;

        // With highlighting on, any unaltered degree change that is 6 modulo 7 shows "maj" in
        // place of accidentals. For example, change 6 gives "maj7" and change 13 gives "maj14".
        var accidentals =
            _highlightMajor7th &&
            degreeChange.Modulo( 7) is 6 &&
            alteration is 0 ?
                "maj" : FormatAccidentals(alterationFraction, alteration);

        string shownDegree = _useRomanNumerals ? FormatRomanNumerals(degree) : degree.ToString();
        return accidentals + shownDegree;
    }

    /// <summary>
    /// Converts the alteration to quarter-tone steps, so semitone input (fraction 1) is doubled and
    /// quarter-tone input (fraction 2) is kept. Each pair of steps adds one sharp or flat, and an
    /// odd remainder adds a leading half mark. For example, fraction 2 with alteration -3 gives 3
    /// steps, which becomes "vb".
    /// </summary>
    string FormatAccidentals(int alterationFraction, int alteration)
    {
        alteration = 2 * alteration / alterationFraction;
        int absoluteAlteration = Math.Abs(alteration);

        int wholeTones = absoluteAlteration.Quotient(2);
        string accidentals = new string(alteration > 0 ? SHARP : FLAT, wholeTones);
        if (absoluteAlteration - wholeTones * 2 > 0)
        {
            char qtAccidental = alteration > 0 ? HALF_SHARP : HALF_FLAT;
            accidentals = $"{qtAccidental}{accidentals}";
        }

        return accidentals;
    }

    /// <summary>
    /// Only degrees 1 to 7 are covered; any other degree matches no arm, so the switch expression
    /// throws.
    /// </summary>
    string FormatRomanNumerals(int degree) 
        => degree switch
        {
            1 => "I",
            2 => "II",
            3 => "III",
            4 => "IV",
            5 => "V",
            6 => "VI",
            7 => "VII",
        };
}
