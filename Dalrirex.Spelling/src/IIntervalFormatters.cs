/*
 * Groups the interval and interval-class formatters so one object can supply every text form:
 * plain, degree, chord-symbol modifier, Roman and Arabic.
 */
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

public interface IIntervalFormatters
{
    IFormatter<IInterval> IntervalFormatter { get; }
    IFormatter<IIntervalClass> ConformIntervalFormatter { get; }
    IFormatter<IInterval> IntervalDegreeFormatter { get; }
    IFormatter<IInterval> ChordSymbolModifierFormatter { get; }
    IFormatter<IIntervalClass> RomanDegreeFormatter { get; }
    IFormatter<IIntervalClass> ArabicDegreeFormatter { get; }
}
