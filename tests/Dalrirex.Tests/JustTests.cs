/*
 * Checks just intervals held as fractions: adding multiplies, negating inverts, subtracting
 * divides, and Conform folds by an equivalence ratio into a class that SetRange can unfold again.
 */
using Dalrirex.Infra;
using Xunit;
using JInterval = Dalrirex.Just.Interval;
using JIntervalClass = Dalrirex.Just.IntervalClass;

namespace Dalrirex.Tests;

public class JustTests
{
    static JInterval J(int n, int d = 1) => new(new Fraction(n, d));

    [Fact]
    public void JustIntervals()
    {
        var fifth = J(3, 2);
        // 3/2 × 4/3 = 2; from 5/4 to 3/2 is 6/5; 3/2 ÷ 4/3 = 9/8.
        Assert.Equal(J(2), fifth + J(4, 3));
        Assert.Equal(J(6, 5), J(5, 4).GetIntervalTo(fifth));
        Assert.Equal(J(2, 3), -fifth);
        Assert.Equal(J(9, 8), fifth - J(4, 3));
        Assert.True(fifth > J(4, 3) && fifth.IsAscending && (-fifth).IsDescending);
        Assert.Equal(1.5, fifth.ContinuousValue);
        Assert.Equal("3/2", fifth.Format());

        // 3/2 × 3/2 = 9/4, which folds by 2 to 9/8. Range 1 brings it back to 9/4.
        JIntervalClass cls = (fifth + fifth).Conform(2);
        Assert.Equal(new Fraction(9, 8), cls.JustRatio);
        Assert.Equal(J(9, 4), cls.SetRange(1));
        Assert.Equal(J(9, 8), (fifth + fifth).Conform().SetRange());
        Assert.Equal(new Fraction(4, 3), fifth.Conform(2).Reverse().JustRatio);
        Assert.Equal(fifth.Conform(2), cls + J(4, 3).Conform(2));
        // The ratio 5 folds to 5/4, and the format appends the equivalence ratio in brackets.
        Assert.Equal("5/4 [2]", cls.SetJustRatio(5).Format());
        Assert.Equal(1.125, cls.ToContinuous().ConformedRoundedValue);
        // an exact power of the equivalence ratio folds to the unison (Op.Contained tolerance)
        Assert.Equal(new Fraction(1, 1), J(243).Conform(3).JustRatio);
        // Classes folded by 2 and by 3 cannot be added.
        Assert.ThrowsAny<System.Exception>(() => cls + J(3, 2).Conform(3));
    }
}
