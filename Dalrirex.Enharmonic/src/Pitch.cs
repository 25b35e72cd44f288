/*
 * Factories for enharmonic pitches, which are plain step values of a tuning: construction, the
 * zero pitch, the highest or lowest of a list, and every pitch between two bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;


namespace Dalrirex.Enharmonic;

public static class Pitch
{
    public static IPitch<TEdo> New<TEdo>(int value) where TEdo : IEdo<TEdo>
        => new Pitch<TEdo>(value);

    /// <summary>
    /// Step 0, returned through its pitch-class view.
    /// </summary>
    public static IPitchClass<TEdo> C0<TEdo>() where TEdo : IEdo<TEdo>
        => new Pitch<TEdo>(0);

    /// <summary>
    /// Comparer.Default is never null, so the PitchComparer fallback in the overload only runs when
    /// a caller passes null there.
    /// </summary>
    public static IPitch<TEdo> Max<TEdo>(params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo>
        => Max<TEdo>(Comparer<IPitch<TEdo>>.Default, [.. pitches]);

    public static IPitch<TEdo> Max<TEdo>(IComparer<IPitch<TEdo>> comparer, params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo>
    {
        // An empty list throws here rather than inside Max.
        if (pitches.Length == 0) throw new ArgumentNullException();
        return pitches.Max(comparer ?? PitchComparer<TEdo>.Instance);
    }

    public static IPitch<TEdo> Min<TEdo>(params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo>
        => Min<TEdo>(Comparer<IPitch<TEdo>>.Default, [.. pitches]);

    public static IPitch<TEdo> Min<TEdo>(IComparer<IPitch<TEdo>> comparer, params IPitch<TEdo>[] pitches) where TEdo : IEdo<TEdo>
    {
        if (pitches.Length == 0) throw new ArgumentNullException();
        return pitches.Min(comparer ?? PitchComparer<TEdo>.Instance);
    }

    /// <summary>
    /// Both ends are included: from 60 to 62 the count is 62 − 60 + 1 = 3, giving 60, 61, 62. If
    /// highest is exactly one step below lowest, the result is empty. If it is lower still, the
    /// count is negative and Enumerable.Range throws at once.
    /// </summary>
    public static IEnumerable<IPitch<TEdo>> Range<TEdo>(IPitch<TEdo> lowest, IPitch<TEdo> highest) where TEdo : IEdo<TEdo>
    {
        int lowVal = lowest.EnharmonicValue;
        int hghVal = highest.EnharmonicValue;
        return Enumerable.Range(lowVal, hghVal - lowVal + 1).Select(i => new Pitch<TEdo>(i));
    }
}
