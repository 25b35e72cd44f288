/*
 * Models an interval as a degree change plus an alteration, on top of IntervalClass. Min and Max
 * pick from several intervals using IntervalComparer unless another comparer is given. Format
 * writes the one-based degree number followed by plus or minus signs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Spelling;

[DebuggerDisplay("{Format()}")]
public partial class Interval : IntervalClass, IInterval
{
    private static readonly IComparer<IInterval> _defaultComparer = IntervalComparer.Instance;

    public bool IsIdentity => DegreeChange == 0 && Alteration == 0;
    public int DegreeChange { get; }
    public int Alteration { get; }

    /// <summary>
    /// The base constructor receives the raw values; the alteration pair is normalised again here
    /// for this type's own properties.
    /// </summary>
    public Interval(int degreeChange, int alteration, int alterationFraction = 1) : base(degreeChange, alteration, alterationFraction)
    {
        DegreeChange = degreeChange;
        (Alteration, AlterationFraction) = Op.Normalize(alteration, alterationFraction);
    }

    /// <summary>
    /// Returns a fresh instance on each access; it has zero degree change and zero alteration, so
    /// IsIdentity is true.
    /// </summary>
    public static Interval Unison => new(0, 0);

    public static new IInterval Max(params IInterval[] pitches) => Max(_defaultComparer, pitches);
    public static new IInterval Max(IComparer<IInterval> comparer, params IInterval[] intervals)
    {
        // An empty array throws; a null comparer falls back to the default comparer.
        if (intervals.Length == 0)
            throw new ArgumentNullException();
        return intervals.Max(comparer ?? _defaultComparer);
    }

    public static new IInterval Min(params IInterval[] pitches) => Min(_defaultComparer, pitches);
    public static new IInterval Min(IComparer<IInterval> comparer, params IInterval[] intervals)
    {
        if (intervals.Length == 0)
            throw new ArgumentNullException();
        return intervals.Min(comparer ?? _defaultComparer);
    }

    public override string ToString() => Format();

    public string Format(Infra.IFormatter<IInterval> formatter) => formatter.Format(this);

    public string Format()
    {
        // Moves zero-based degree change to one-based numbering away from zero: 0 gives 1, 4 gives
        // 5, -2 gives -3.
        int n = DegreeChange + (DegreeChange < 0 ? -1 : 1);
        // Repeats one sign per alteration step; zero alteration yields no signs, so DegreeChange 4
        // with Alteration -1 formats as "5-".
        string alteration = new string(Alteration > 0 ? '+' : '-', Math.Abs(Alteration));
        return $"{n}{alteration}";
    }
}
