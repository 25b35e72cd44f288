/*
 * Renders intervals and interval classes as a quality letter and a degree, with an arrow for
 * direction on concrete intervals. Both paths convert the alteration to quarter-tone steps, then
 * pick a perfect or augmented/diminished spelling for degrees 1, 4 and 5 modulo the octave, and a
 * major, minor or neutral spelling for the others. Only semitone and quarter-tone fractions are
 * handled.
 */
using System;
using System.Linq;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

public class IntervalFormatter : IFormatter<IIntervalClass>, IFormatter<IInterval>
{
    private const char AUGMENTED = '+';
    private const char DIMINISHED = '-';
    /// <summary>
    /// UP and DOWN mark a single quarter tone above or below the named quality.
    /// </summary>
    private const char UP = '^';
    private const char DOWN = 'v';
    private const char PERFECT = 'p';
    private const char MAJOR = 'M';
    private const char MINOR = 'm';
    private const char NEUTER = 'n';
    /// <summary>
    /// Degree uses the absolute change, so descending intervals keep positive numbers and the arrow
    /// carries the direction. The arrow is empty when the interval is neither ascending nor
    /// descending.
    /// </summary>
    public string Format(IInterval interval)
    {
        int degree = Math.Abs(interval.DegreeChange) + 1;
        string direction;
        if (interval.IsAscending) direction = "↑";
        else if (interval.IsDescending) direction = "↓";
        else direction = string.Empty;

        string quality = FormatQuality(interval.DegreeChange, interval.Alteration, interval.AlterationFraction);
        return $"{quality}{degree}{direction}";
    }

    public string Format(IIntervalClass interval)
    {
        int degree = Math.Abs(interval.ConformedDegreeChange) + 1;
        string quality = FormatQuality(interval.ConformedDegreeChange, interval.ConformedAlteration, interval.AlterationFraction);
        return $"{quality}{degree}";
    }

    /// <summary>
    /// A fraction of 1 means semitone units and 2 means quarter-tone units; any other fraction
    /// throws NotImplementedException.
    /// </summary>
    public string FormatQuality(int degreeChange, int alteration, int alterationFraction )
    {
        return alterationFraction switch
        {
            1 => FormatSemitoneQuality(degreeChange, alteration),
            2 => FormatQuartertoneQuality(degreeChange, alteration),
            _ => throw new NotImplementedException(),
        };
    }

    /// <summary>
    /// Doubles semitones into quarter tones so that one routine spells both. For example, a minor
    /// third with alteration -1 becomes -2, which gives "m".
    /// </summary>
    public string FormatSemitoneQuality(int degreeChange, int alteration)
    {
        return FormatQuartertoneQuality(degreeChange, alteration * 2);
    }
    /// <summary>
    /// Degrees 1, 4 and 5 are "p" at zero and otherwise go straight to augmented or diminished, so
    /// a fourth raised one semitone (2 steps) gives "+". The other degrees are measured from major,
    /// where -2 steps is minor. Beyond the up-minor to up-major band, the value is shifted so that
    /// diminished counts from minor: -4 becomes -2, which gives "-".
    /// </summary>
    public string FormatQuartertoneQuality(int degreeChange, int alteration)
    {
        bool isCentral = IsCentral(Math.Abs(degreeChange) + 1);
        if (isCentral)
        {
            if (alteration == 0) return $"{PERFECT}";
            return FormatAugmentedOrDiminished(alteration);
        }

        
        if (alteration == 1) return $"{UP}{MAJOR}";
        if (alteration == 0) return $"{MAJOR}";
        if (alteration == -1) return $"{NEUTER}";
        if (alteration == -2) return $"{MINOR}";
        if (alteration == -3) return $"{DOWN}{MINOR}";
        if (alteration >  1) return FormatAugmentedOrDiminished(alteration);
        if (alteration < -3) return FormatAugmentedOrDiminished(alteration + 2);
        
        throw new Exception($"Can't format interval alteration [{alteration}].");
    }

    /// <summary>
    /// Each pair of quarter-tone steps adds one '+' or '-', and an odd remainder adds a leading '^'
    /// or 'v'. For example, 3 steps give "^+".
    /// </summary>
    private string FormatAugmentedOrDiminished(int alteration)
    {
        int absoluteAlteration = Math.Abs(alteration);

        int wholeTones = absoluteAlteration.Quotient(2);
        string accidentals = new string(alteration > 0 ? AUGMENTED : DIMINISHED, wholeTones);
        if (absoluteAlteration - wholeTones * 2 > 0)
        {
            char qtAccidental = alteration > 0 ? UP : DOWN;
            accidentals = $"{qtAccidental}{accidentals}";
        }

        return accidentals;
    }

    static readonly int[] _centralDegrees = [ 1, 4, 5 ];

    /// <summary>
    /// Reduces the degree into 1 to 7 before checking it, so degree 8 counts as 1 and degree 11
    /// counts as 4, and both are central.
    /// </summary>
    public static bool IsCentral(int degree)
    {
        int conformedDegree = (degree - 1).Modulo( 7) + 1;
        return _centralDegrees.Contains(conformedDegree);
    }

}
