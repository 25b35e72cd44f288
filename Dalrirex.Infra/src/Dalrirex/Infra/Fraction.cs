/*
 * Implements exact rational arithmetic on int pairs. Each operator widens to long, reduces by the
 * greatest common divisor and narrows back with checked casts, so a result that still overflows
 * after reduction throws OverflowException instead of wrapping. The constructor stores its
 * arguments as given, so comparison, equality, hashing and text work on possibly unreduced values
 * by cross-multiplying or by normalizing first.
 */
using System;

namespace Dalrirex.Infra;

/// <summary>
/// An exact ratio of two ints, used for equivalence ratios and just ratios. Results of arithmetic
/// are in lowest terms with a positive denominator.
/// </summary>
public readonly struct Fraction : IEquatable<Fraction>, IComparable<Fraction>
{
    public int Numerator { get; }
    public int Denominator { get; }

    public Fraction(int numerator, int denominator)
    {
        Numerator = numerator;
        Denominator = denominator;
    }

    private static Fraction Reduced(long numerator, long denominator)
    {
        if (denominator < 0)
            (numerator, denominator) = (-numerator, -denominator);
        // Gcd(0, 5) is 5, so 0/5 becomes 0/1; for 0/0 Gcd returns 1, so this division does not
        // throw.
        long gcd = Gcd(Math.Abs(numerator), denominator);
        return new Fraction(checked((int)(numerator / gcd)), checked((int)(denominator / gcd)));
    }

    private static long Gcd(long a, long b) => b == 0 ? (a == 0 ? 1 : a) : Gcd(b, a % b);

    public Fraction Normalize() => Reduced(Numerator, Denominator);

    public Fraction Pow(int exponent)
    {
        // Starting from 1 makes exponent 0 give 1; for (3/2).Pow(-2) the factor is first inverted
        // to 2/3, and two multiplications give 4/9.
        Fraction result = 1;
        Fraction factor = exponent < 0 ? 1 / this : this;
        for (int i = Math.Abs(exponent); i > 0; --i)
            result *= factor;
        return result;
    }

    public static implicit operator Fraction(int value) => new(value, 1);
    public static implicit operator double(Fraction value) => (double)value.Numerator / value.Denominator;

    public static Fraction operator +(Fraction a, Fraction b)
        => Reduced((long)a.Numerator * b.Denominator + (long)b.Numerator * a.Denominator, (long)a.Denominator * b.Denominator);
    public static Fraction operator *(Fraction a, Fraction b)
        => Reduced((long)a.Numerator * b.Numerator, (long)a.Denominator * b.Denominator);
    public static Fraction operator /(Fraction a, Fraction b)
        => Reduced((long)a.Numerator * b.Denominator, (long)a.Denominator * b.Numerator);

    /// <summary>
    /// Both sides are multiplied by the signs of both stored denominators, which keeps the order
    /// right when one is negative: comparing 1/-2 with 0/1 compares -1 with 0, so 1/-2 sorts lower.
    /// </summary>
    public int CompareTo(Fraction other)
        => ((long)Numerator * other.Denominator * Math.Sign(Denominator) * Math.Sign(other.Denominator))
            .CompareTo((long)other.Numerator * Denominator * Math.Sign(Denominator) * Math.Sign(other.Denominator));

    public static bool operator <(Fraction a, Fraction b) => a.CompareTo(b) < 0;
    public static bool operator >(Fraction a, Fraction b) => a.CompareTo(b) > 0;
    public static bool operator <=(Fraction a, Fraction b) => a.CompareTo(b) <= 0;
    public static bool operator >=(Fraction a, Fraction b) => a.CompareTo(b) >= 0;

    public bool Equals(Fraction other) => CompareTo(other) == 0;
    public override bool Equals(object obj) => obj is Fraction other && Equals(other);
    public override int GetHashCode()
    {
        // Hashing the reduced form makes 2/6 and 1/3 hash alike, as Equals requires.
        var reduced = Normalize();
        return HashCode.Combine(reduced.Numerator, reduced.Denominator);
    }

    public override string ToString()
    {
        var reduced = Normalize();
        return reduced.Denominator == 1 ? $"{reduced.Numerator}" : $"{reduced.Numerator}/{reduced.Denominator}";
    }
}
