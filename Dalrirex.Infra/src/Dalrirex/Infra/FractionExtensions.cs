/*
 * Folds Fraction sequences with the Fraction + and * operators, seeding sums with 0 and products
 * with 1, so an empty sequence yields 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrirex.Infra;

public static class FractionExtensions
{
    public static Fraction Sum(this IEnumerable<Fraction> fractions)
        => fractions.Aggregate((Fraction)0, (x, y) => x + y);

    public static Fraction Sum<T>(this IEnumerable<T> items, Func<T, Fraction> map)
        => items.Select(i => map(i)).Sum();

    public static Fraction Product(this IEnumerable<Fraction> fractions)
        => fractions.Aggregate((Fraction)1, (x, y) => x * y);
}
