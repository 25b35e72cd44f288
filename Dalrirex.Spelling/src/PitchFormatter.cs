/*
 * Renders spelled pitches and pitch classes as note name text followed by accidentals, adding the
 * range as an octave number for pitches. Both overloads share the accidental routine, which works
 * in quarter-tone steps.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

public class PitchFormatter : IFormatter<IPitch>, IFormatter<IPitchClass>
{
    public static readonly PitchFormatter Instance = new PitchFormatter(); 
    const char FLAT = 'b';
    const char SHARP = '#';
    /// <summary>
    /// 'h' and 'd' mark one quarter tone up or down, placed before any whole sharps or flats.
    /// </summary>
    const char HALF_SHARP = 'h';
    const char HALF_FLAT = 'd';

    /// <summary>
    /// Range is appended as the octave, so a pitch with one sharp in range 4 gets "#4" after its
    /// note name.
    /// </summary>
    public string Format(IPitch pitch)
    {
        return Format(pitch.NoteName, pitch.AlterationFraction, pitch.Alteration, pitch.Range);
    }

    public string Format(IPitchClass pitch)
    {
        return FormatConformed(pitch.NoteName, pitch.AlterationFraction, pitch.Alteration);
    }

    public string Format(NoteName noteName, int alterationFraction, int alteration, int octave)
    {
        string conformedName = FormatConformed(noteName, alterationFraction, alteration);
        return $"{conformedName}{octave}";
    }

    public string FormatConformed(NoteName noteName, int alterationFraction, int alteration)
    {
        string accidentals = FormatAccidentals(alterationFraction, alteration); 
        return $"{noteName}{accidentals}";
    }

    /// <summary>
    /// Converts to quarter-tone steps, adding one sharp or flat per pair and a leading half mark
    /// for an odd step. For example, fraction 1 with alteration -2 gives 4 steps, which is "bb",
    /// and fraction 2 with alteration 3 gives "h#".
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
}
