/*
 * Orders pitches by rounded ratio with nulls first; the pitch interface's CompareTo delegates
 * here, so Pitch.Max and Min follow this order.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class PitchComparer : IComparer<IPitch>
{
    public static readonly PitchComparer Instance = new();

    /// <summary>
    /// Null sorts first; rounding makes near-equal pitches compare equal.
    /// </summary>
    public int Compare(IPitch? x, IPitch? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        switch (xIsNull) {
            case true when yIsNull: return 0;
            // Only x is null here, so it sorts before y.
            case true: return -1;
        }
        if (yIsNull) return 1;
        
        return x.RoundedValue.CompareTo(y.RoundedValue);
    }
}
