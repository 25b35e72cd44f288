/*
 * Orders pitches with null first, then by range, note name and alteration taken as a Fraction over
 * AlterationFraction. Each later key only breaks ties in the one before.
 */
using System.Collections.Generic;
using Dalrirex.Infra;
using Dalrirex.Common;

namespace Dalrirex.Spelling;

public class PitchComparer : System.Collections.Generic.IComparer<IPitch>
{
    public static readonly PitchComparer Instance = new PitchComparer();

    public int Compare(IPitch? x, IPitch? y)
    {
        var left = x == null;
        var right = y == null;
        if (left && right)
            return 0;
        if (left)
            return -1;
        if (right)
            return 1;
        // Range is compared first, so a smaller Range sorts first whatever the note name or
        // alteration.
        var cmp = x.Range.CompareTo(y.Range);
        if (cmp != 0)
            return cmp;
        cmp = x.NoteName.CompareTo(y.NoteName);
        if (cmp != 0)
            return cmp;
        return new Fraction(x.Alteration, x.AlterationFraction).CompareTo(new Fraction(y.Alteration, y.AlterationFraction));
    }
}
