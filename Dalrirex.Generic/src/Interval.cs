using Dalrirex.Infra;

namespace Dalrirex.Generic;

/// <summary>
/// A signed step count; the base keeps it reduced into 0..6 as its interval class, so -3 has class 4.
/// </summary>
public class Interval : IntervalClass, IInterval
{
    public static new readonly Interval Unison = new Interval(0);
    public int DegreeChange { get; }

    public Interval(int degreeChange) : base(degreeChange) => DegreeChange = degreeChange;

    public override string ToString() => _defaultFormatter.Format(this);

    private static readonly IFormatter<IInterval> _defaultFormatter = new IntervalFormatter();
}
