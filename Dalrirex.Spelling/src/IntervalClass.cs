/*
 * Holds an interval folded into one octave. The constructor reduces the degree change into 0..6
 * and normalises the alteration together with its fraction. Format renders the result as a
 * one-based number followed by one sign per alteration unit.
 */
using System;
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

[DebuggerDisplay("{ToString()}")]
public partial class IntervalClass : IIntervalClass
{
    public static IntervalClass Unison { get; } = new(0, 0);
    public int ConformedDegreeChange { get; }
    public int ConformedAlteration { get; }
    /// <summary>
    /// The protected setter lets the Interval subclass assign the fraction again from its own
    /// normalisation.
    /// </summary>
    public int AlterationFraction { get; protected set; }

    public IntervalClass(int degreeChange, int alteration, int alterationFraction = 1)
    {
        // Modulo keeps the result in 0..6 even for negatives, so -1 becomes 6 and 9 becomes 2.
        ConformedDegreeChange = degreeChange.Modulo(7);
        (ConformedAlteration, AlterationFraction) = Op.Normalize(alteration, alterationFraction);
    }

    public override string ToString() => Format();

    public string Format(Infra.IFormatter<IIntervalClass> formatter) => formatter.Format(this);

    public string Format()
    {
        // The degree is already 0..6 here, so this always yields 1..7.
        int n = ConformedDegreeChange + 1;
        // With degree 3 and alteration -1 this gives "4-"; with alteration 0 it gives just "4".
        string alteration = new string(ConformedAlteration > 0 ? '+' : '-', Math.Abs(ConformedAlteration));
        return $"{n}{alteration}";
    }
}
