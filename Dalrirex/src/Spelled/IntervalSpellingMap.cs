/*
 * Builds maps from interval spelling for an equal division of the octave, one spelling per step,
 * either preferring sharps or preferring flats. Each public factory passes a lazily generated
 * sequence to IntervalSpellingMap<TEdo>.Create. Each sequence yields one interval per step of the
 * division. A natural step starts a new degree, and each non-natural step is spelled as an
 * alteration of the nearest natural step on one side: the one below it for sharps, the one above
 * it for flats.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
public static partial class IntervalSpellingMap
{
    public static IIntervalSpellingMap<TEdo> PreferSharps<TEdo>()
        where TEdo : IEdo<TEdo>
    {
        return IntervalSpellingMap<TEdo>.Create(GetAllIntervalsPreferringSharps<TEdo>());
    }
    private static IEnumerable<IInterval<TEdo>> GetAllIntervalsPreferringSharps<TEdo>()
        where TEdo : IEdo<TEdo>
    {
        TEdo edo = Edo.GetSingleton<TEdo>();
        // Starts at -1 so that step 0, when natural, becomes degree change 0. The steps are walked
        // upward, so they come out in ascending order.
        int degreeChange = -1;
        int alteration = 0;
        for (int i = 0; i < edo.OctaveDivision; ++i)
        {
            if (edo.NaturalSteps.Contains(i))
            {
                ++degreeChange;
                alteration = 0;
            }
            else
            {
                // Each non-natural step adds one more sharp to the last natural degree. For
                // example, if steps 9 and 11 are natural, step 10 yields the degree of step 9 with
                // alteration 1.
                ++alteration;
            }
            yield return Interval.New<TEdo>(degreeChange, alteration);
        }
    }
    public static IIntervalSpellingMap<TEdo> PreferFlats<TEdo>()
        where TEdo : IEdo<TEdo>
    {
        return IntervalSpellingMap<TEdo>.Create(GetAllIntervalsPreferringFlats<TEdo>());
    }
    private static IEnumerable<IInterval<TEdo>> GetAllIntervalsPreferringFlats<TEdo>()
        where TEdo : IEdo<TEdo>
    {
        TEdo edo = Edo.GetSingleton<TEdo>();
        // Walks down from the octave, so the first natural step met below it becomes degree change 6.
        int degreeChange = 7;
        int alteration = 0;
        // Steps are yielded from the highest down to 0, so this sequence runs in the reverse order
        // of the sharps one.
        for (int i = edo.OctaveDivision - 1; i >= 0; --i)
        {
            // A natural step opens a new degree; each following non-natural step below it adds one
            // more flat to it.
            if (edo.NaturalSteps.Contains(i))
            {
                --degreeChange;
                alteration = 0;
            }
            else
            {
                --alteration;
            }
            yield return Interval.New<TEdo>(degreeChange, alteration);
        }
    }
}
