/*
 * Runs an alteration and its fraction through Fraction.Normalize and returns the numerator and
 * denominator as a tuple.
 */
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

internal static class Op
{
    public static (int Numerator, int Denominator) Normalize(int alteration, int alterationFraction)
    {
        var value = new Fraction(alteration, alterationFraction).Normalize();
        return (value.Numerator, value.Denominator);
    }
}
