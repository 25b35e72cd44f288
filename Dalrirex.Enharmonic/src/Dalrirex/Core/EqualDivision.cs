/*
 * Gives each supported equal division of the octave one shared instance, looked up by type through
 * Edo.GetSingleton, so generic code can reach its tuning's data from the type parameter alone.
 * Each tuning is described by its step count, an alteration size and the step positions of its
 * seven naturals.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Core;


namespace Dalrirex.Core;

public static class Edo
{
    /// <summary>
    /// Checks the type parameter against exactly three types; any other type throws
    /// NotImplementedException, even one that also derives from EdoBase.
    /// </summary>
    public static TEdo GetSingleton<TEdo>()
    {
        var edoType = typeof(TEdo);
        object result;
        if (typeof(TEdo) == typeof(Edo12))
        {
            result = Edo12.Singleton;
        }
        else if (typeof(TEdo) == typeof(Edo24))
        {
            result = Edo24.Singleton;
        }
        else if (typeof(TEdo) == typeof(Edo31))
        {
            result = Edo31.Singleton;
        }
        else
        {
            throw new NotImplementedException($"Unsupported edo type [{edoType}].");
        }
        return (TEdo)Convert.ChangeType(result, edoType);
    }
}

public class Edo12 : EdoBase<Edo12>
{
    /// <summary>
    /// Seven steps, one per natural, counted up from 0 within one octave of 12 steps.
    /// </summary>
    private int[] _naturalSteps = [0, 2, 4, 5, 7, 9, 11];
    
    public override int OctaveDivision => 12;
    public override int AlterationFraction => 1;
    public override IReadOnlyList<int> NaturalSteps => _naturalSteps;

    /// <summary>
    /// The instance that GetSingleton&lt;Edo12&gt;() hands out.
    /// </summary>
    public static Edo12 Singleton = new();
}

public class Edo24 : EdoBase<Edo24>
{
    /// <summary>
    /// Each entry is the matching Edo12 step doubled, e.g. 5 becomes 10 and 11 becomes 22.
    /// </summary>
    private int[] _naturalSteps = [0, 4, 8, 10, 14, 18, 22];

    public override int OctaveDivision => 24;
    public override int AlterationFraction => 2;
    public override IReadOnlyList<int> NaturalSteps => _naturalSteps;

    public static Edo24 Singleton = new();
}

public class Edo31 : EdoBase<Edo31>
{
    /// <summary>
    /// Whole steps are 5 apart and the two half steps 3 apart: 0, 5, 10, then 13, and 28 to 31
    /// closes the octave.
    /// </summary>
    private int[] _naturalSteps = [0, 5, 10, 13, 18, 23, 28];

    public override int OctaveDivision => 31;
    public override int AlterationFraction => 2;
    public override IReadOnlyList<int> NaturalSteps => _naturalSteps;

    public static Edo31 Singleton = new();
}
