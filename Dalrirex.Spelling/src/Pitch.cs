/*
 * Adds a Range to a spelled pitch class to give a concrete pitch. Static Min and Max select from
 * several pitches with PitchComparer unless another comparer is given. Text output goes through
 * PitchFormatter by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

[DebuggerDisplay("{Format()}")]
public partial class Pitch : PitchClass, IPitch
{
    public int Range { get; }

    public Pitch(int range, NoteName noteName, int alteration, int alterationFraction = 1)
        : base(noteName, alteration, alterationFraction)
    {
        Range = range;
    }

    /// <summary>
    /// MinValue and C0 are both range 0, C natural; MaxValue is C in range 9.
    /// </summary>
    public static IPitch MinValue { get; } = new Pitch(0, NoteName.C, 0);
    public static IPitch MaxValue { get; } = new Pitch(9, NoteName.C, 0);
    public static IPitch C0 { get; } = new Pitch(0, NoteName.C, 0);

    private static readonly IComparer<IPitch> _defaultComparer = PitchComparer.Instance;

    public static IPitch Max(params IPitch[] pitches) => Max(_defaultComparer, pitches);
    /// <summary>
    /// An empty array throws; passing a null comparer uses PitchComparer instead.
    /// </summary>
    public static IPitch Max(IComparer<IPitch> comparer, params IPitch[] pitches)
    {
        if (pitches.Length == 0)
            throw new ArgumentNullException();
        return pitches.Max(comparer ?? _defaultComparer);
    }

    public static IPitch Min(params IPitch[] pitches) => Min(_defaultComparer, pitches);
    public static IPitch Min(IComparer<IPitch> comparer, params IPitch[] pitches)
    {
        if (pitches.Length == 0)
            throw new ArgumentNullException();
        return pitches.Min(comparer ?? _defaultComparer);
    }

    public override string ToString() => Format();
    public string Format() => Format(PitchFormatter.Instance);
    public string Format(IFormatter<IPitch> formatter) => formatter.Format(this);
}
