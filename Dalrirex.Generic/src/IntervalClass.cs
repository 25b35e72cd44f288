/*
 * Represents an interval reduced to a degree change modulo 7, with string output delegated to a
 * formatter.
 */
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

public class IntervalClass : IIntervalClass
{
    public static readonly IntervalClass Unison = new IntervalClass(0);
    public int ConformedDegreeChange { get; }
    /// <summary>
    /// Reduces at construction, so 9 becomes 2 and 7 becomes 0, the same value as Unison.
    /// </summary>
    public IntervalClass(int degreeChange) => ConformedDegreeChange = degreeChange.Modulo(7);

    public override string ToString() => Format();

    public string Format(IFormatter<IntervalClass> formatter)
        => formatter.Format(this);

    public string Format()
        => _defaultFormatter.Format(this);

    private static readonly IFormatter<IntervalClass> _defaultFormatter = new IntervalClassFormatter();
}
