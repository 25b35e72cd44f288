/*
 * Equates pitches by rounded value alone, two nulls included, and hashes that same value so equal
 * pitches hash alike. VoiceChord and VoiceChordEqualityComparer use it for individual pitches.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class PitchEqualityComparer : IEqualityComparer<IPitch>
{
    public static readonly PitchEqualityComparer Instance = new();

    public bool Equals(IPitch? x, IPitch? y) {
        bool xIsNull = x == null, yIsNull = y == null;
        if (xIsNull && yIsNull) {
            return true;
        }
        if (!xIsNull && !yIsNull) {
            return x!.RoundedValue.Equals(y!.RoundedValue);
        }

        return false;
    }

    public int GetHashCode([DisallowNull] IPitch obj) => 
        obj.RoundedValue.GetHashCode();
}
