/*
 * Keeps one fixed table of spelled intervals for each supported equal division (12, 24 and 31
 * steps) and hands them out by type through Get. Each table gives an interval as a diatonic degree
 * offset plus an alteration in steps. The tables differ only in how many steps one chromatic
 * alteration takes and in the step bounds set for thirds. The tables are built once in static
 * readonly fields and the same instance is returned on every call, so a change made through the
 * settable members shows for every caller.
 */
using Spelled = Dalrirex.Spelled;

namespace Dalrirex.Core;

/// <summary>
/// Named spelled intervals for one equal division of the octave; every member is required, so a new
/// table must set each one.
/// </summary>
public class NamedIntervals<TEdo> : INamedIntervals<TEdo>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Enharmonic bounds, in steps, of the range a third may take in this division.
    /// </summary>
    public required Dalrirex.Enharmonic.IIntervalClass<TEdo> LowestPossibleThird { get; set; }
    /// <summary>
    /// Set to 4 in 12 steps, 9 in 24 and 11 in 31, against LowestPossibleThird values of 3, 5 and
    /// 7.
    /// </summary>
    public required Dalrirex.Enharmonic.IIntervalClass<TEdo> HighestPossibleThird { get; set; }

    /// <summary>
    /// Degree offset 0 with no alteration in all three tables.
    /// </summary>
    public required Spelled.IInterval<TEdo> Unison { get; set; }
    /// <summary>
    /// Degree offset 7 in every table; the compound intervals below add this 7 to the simple
    /// degree, so a ninth is 1 + 7 = 8.
    /// </summary>
    public required Spelled.IInterval<TEdo> Octave { get; set; }
    /// <summary>
    /// Two chromatic alterations below the major second: -2 in the 12-step table, -4 in the 24- and
    /// 31-step tables.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished2nd { get; set; }
    /// <summary>
    /// One alteration below Major2nd: -1 in 12 steps, -2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor2nd { get; set; }
    /// <summary>
    /// Degree 1 unaltered; the 12-step table writes the 0 out, and the other two leave it off.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major2nd { get; set; }
    /// <summary>
    /// Degree 1 raised once: +1 in 12 steps, +2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented2nd { get; set; }
    /// <summary>
    /// Degree 8 with the same alteration Minor2nd has in each table.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor9th { get; set; }
    /// <summary>
    /// Degree 8 unaltered in every table, the compound form of Major2nd.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major9th { get; set; }
    /// <summary>
    /// Degree 2 lowered twice: -2 in 12 steps, -4 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished3rd { get; set; }
    /// <summary>
    /// Degree 2 lowered once: -1 in 12 steps, -2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor3rd { get; set; }
    /// <summary>
    /// Degree 2 unaltered; all four third spellings share this degree.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major3rd { get; set; }
    /// <summary>
    /// Degree 2 raised once: +1 in 12 steps, +2 in 24 and 31; every table sets the member under
    /// this name.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented3nd { get; set; }
    /// <summary>
    /// Degree 9, a third's 2 plus the octave's 7, lowered as Minor3rd is in each table.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor10th { get; set; }
    /// <summary>
    /// Degree 9 unaltered in every table.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major10th { get; set; }
    /// <summary>
    /// Only one alteration down here, -1 in 12 steps and -2 in 24 and 31, whereas the diminished
    /// seconds and thirds take two.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished4th { get; set; }
    /// <summary>
    /// Degree 3 unaltered in all tables.
    /// </summary>
    public required Spelled.IInterval<TEdo> Perfect4th { get; set; }
    /// <summary>
    /// Degree 3 raised once: +1 in 12 steps, +2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented4th { get; set; }
    /// <summary>
    /// Degree 10, Perfect4th's 3 plus 7, unaltered.
    /// </summary>
    public required Spelled.IInterval<TEdo> Perfect11th { get; set; }
    /// <summary>
    /// Degree 10 raised by the same amount as Augmented4th in each table.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented11th { get; set; }
    /// <summary>
    /// Degree 4 lowered by one alteration only, as with Diminished4th.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished5th { get; set; }
    /// <summary>
    /// Degree 4 unaltered in all tables.
    /// </summary>
    public required Spelled.IInterval<TEdo> Perfect5th { get; set; }
    /// <summary>
    /// Degree 4 raised once: +1 in 12 steps, +2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented5th { get; set; }
    /// <summary>
    /// Degree 5 lowered twice, -2 or -4 by table, following the same pattern as the thirds.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished6th { get; set; }
    /// <summary>
    /// Degree 5 lowered once: -1 in 12 steps, -2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor6th { get; set; }
    /// <summary>
    /// Degree 5 unaltered; only the 12-step table writes the 0.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major6th { get; set; }
    /// <summary>
    /// Degree 5 raised once: +1 in 12 steps, +2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented6th { get; set; }
    /// <summary>
    /// Degree 6 lowered twice, -2 or -4 by table.
    /// </summary>
    public required Spelled.IInterval<TEdo> Diminished7th { get; set; }
    /// <summary>
    /// Degree 6 lowered once: -1 in 12 steps, -2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Minor7th { get; set; }
    /// <summary>
    /// Degree 6 unaltered, one degree below Octave's 7.
    /// </summary>
    public required Spelled.IInterval<TEdo> Major7th { get; set; }
    /// <summary>
    /// Degree 6 raised once: +1 in 12 steps, +2 in 24 and 31.
    /// </summary>
    public required Spelled.IInterval<TEdo> Augmented7th { get; set; }
}

/// <summary>
/// The three tables are private, so Get is the only way to reach them.
/// </summary>
public static class NamedIntervals
{
    /// <summary>
    /// Each Interval takes a degree offset (0 unison, 2 third, 7 octave, 8 ninth) and an alteration
    /// in steps; with no alteration the interval is major or perfect.
    /// </summary>
    private static readonly INamedIntervals<Edo12> _edo12Intervals =
        new NamedIntervals<Edo12>()
            {
                LowestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo12>(3),
                HighestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo12>(4),
                Unison = new Spelled.Interval<Edo12> (0),
                Octave = new Spelled.Interval<Edo12> (7),
                Diminished2nd = new Spelled.Interval<Edo12> (1, -2),
                Minor2nd = new Spelled.Interval<Edo12> (1, -1),
                Major2nd = new Spelled.Interval<Edo12> (1, 0),
                Augmented2nd = new Spelled.Interval<Edo12> (1, 1),
                Major9th = new Spelled.Interval<Edo12> (8),
                Minor9th = new Spelled.Interval<Edo12> (8, -1),
                Diminished3rd = new Spelled.Interval<Edo12> (2, -2),
                Minor3rd = new Spelled.Interval<Edo12> (2, -1),
                Major3rd = new Spelled.Interval<Edo12> (2, 0),
                Augmented3nd = new Spelled.Interval<Edo12> (2, 1),
                Minor10th = new Spelled.Interval<Edo12> (9, -1),
                Major10th = new Spelled.Interval<Edo12> (9),
                Diminished4th = new Spelled.Interval<Edo12> (3, -1),
                Perfect4th = new Spelled.Interval<Edo12> (3),
                Augmented4th = new Spelled.Interval<Edo12> (3, 1),
                Perfect11th = new Spelled.Interval<Edo12> (10),
                Augmented11th = new Spelled.Interval<Edo12> (10, 1),
                Diminished5th = new Spelled.Interval<Edo12> (4, -1), // Tritone
                Perfect5th = new Spelled.Interval<Edo12> (4),
                Augmented5th = new Spelled.Interval<Edo12> (4, 1),
                Diminished6th = new Spelled.Interval<Edo12> (5, -2),
                Minor6th = new Spelled.Interval<Edo12> (5, -1),
                Major6th = new Spelled.Interval<Edo12> (5, 0),
                Augmented6th = new Spelled.Interval<Edo12> (5, 1),
                Diminished7th = new Spelled.Interval<Edo12> (6, -2),
                Minor7th = new Spelled.Interval<Edo12> (6, -1),
                Major7th = new Spelled.Interval<Edo12> (6, 0),
                Augmented7th = new Spelled.Interval<Edo12> (6, 1)
            };

    /// <summary>
    /// In 24 steps one chromatic alteration is 2 steps, so minor is -2 and diminished seconds,
    /// thirds, sixths and sevenths are -4.
    /// </summary>
    private static readonly INamedIntervals<Edo24> _edo24Intervals =
        new NamedIntervals<Edo24>()
            {
                LowestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo24>(5),
                HighestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo24>(9),
                Unison = new Spelled.Interval<Edo24> (0),
                Octave = new Spelled.Interval<Edo24> (7 ),
                Diminished2nd = new Spelled.Interval<Edo24> (1, -4),
                Minor2nd = new Spelled.Interval<Edo24> (1, -2),
                Major2nd = new Spelled.Interval<Edo24> (1),
                Augmented2nd = new Spelled.Interval<Edo24> (1, 2),
                Major9th = new Spelled.Interval<Edo24> (8),
                Minor9th = new Spelled.Interval<Edo24> (8, -2),
                Diminished3rd = new Spelled.Interval<Edo24> (2, -4),
                Minor3rd = new Spelled.Interval<Edo24> (2, -2),
                Major3rd = new Spelled.Interval<Edo24> (2),
                Augmented3nd = new Spelled.Interval<Edo24> (2, 2),
                Minor10th = new Spelled.Interval<Edo24> (9, -2),
                Major10th = new Spelled.Interval<Edo24> (9),
                Diminished4th = new Spelled.Interval<Edo24> (3, -2),
                Perfect4th = new Spelled.Interval<Edo24> (3),
                Augmented4th = new Spelled.Interval<Edo24> (3, 2),
                Perfect11th = new Spelled.Interval<Edo24> (10),
                Augmented11th = new Spelled.Interval<Edo24> (10, 2),
                Diminished5th = new Spelled.Interval<Edo24> (4, -2), // Tritone
                Perfect5th = new Spelled.Interval<Edo24> (4),
                Augmented5th = new Spelled.Interval<Edo24> (4, 2),
                Diminished6th = new Spelled.Interval<Edo24> (5, -4),
                Minor6th = new Spelled.Interval<Edo24> (5, -2),
                Major6th = new Spelled.Interval<Edo24> (5),
                Augmented6th = new Spelled.Interval<Edo24> (5, 2),
                Diminished7th = new Spelled.Interval<Edo24> (6, -4),
                Minor7th = new Spelled.Interval<Edo24> (6, -2),
                Major7th = new Spelled.Interval<Edo24> (6),
                Augmented7th = new Spelled.Interval<Edo24> (6, 2)
            };

    /// <summary>
    /// Uses the same degree and alteration pattern as the 24-step table, with thirds from 7 to 11
    /// steps.
    /// </summary>
    private static readonly INamedIntervals<Edo31> _edo31Intervals =
        new NamedIntervals<Edo31>()
            {
                LowestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo31>(7),
                HighestPossibleThird = Dalrirex.Enharmonic.IntervalClass.New<Edo31>(11),
                Unison = new Spelled.Interval<Edo31> (0),
                Octave = new Spelled.Interval<Edo31> (7 ),
                Diminished2nd = new Spelled.Interval<Edo31> (1, -4),
                Minor2nd = new Spelled.Interval<Edo31> (1, -2),
                Major2nd = new Spelled.Interval<Edo31> (1),
                Augmented2nd = new Spelled.Interval<Edo31> (1, 2),
                Major9th = new Spelled.Interval<Edo31> (8),
                Minor9th = new Spelled.Interval<Edo31> (8, -2),
                Diminished3rd = new Spelled.Interval<Edo31> (2, -4),
                Minor3rd = new Spelled.Interval<Edo31> (2, -2),
                Major3rd = new Spelled.Interval<Edo31> (2),
                Augmented3nd = new Spelled.Interval<Edo31> (2, 2),
                Minor10th = new Spelled.Interval<Edo31> (9, -2),
                Major10th = new Spelled.Interval<Edo31> (9),
                Diminished4th = new Spelled.Interval<Edo31> (3, -2),
                Perfect4th = new Spelled.Interval<Edo31> (3),
                Augmented4th = new Spelled.Interval<Edo31> (3, 2),
                Perfect11th = new Spelled.Interval<Edo31> (10),
                Augmented11th = new Spelled.Interval<Edo31> (10, 2),
                Diminished5th = new Spelled.Interval<Edo31> (4, -2), // Tritone
                Perfect5th = new Spelled.Interval<Edo31> (4),
                Augmented5th = new Spelled.Interval<Edo31> (4, 2),
                Diminished6th = new Spelled.Interval<Edo31> (5, -4),
                Minor6th = new Spelled.Interval<Edo31> (5, -2),
                Major6th = new Spelled.Interval<Edo31> (5),
                Augmented6th = new Spelled.Interval<Edo31> (5, 2),
                Diminished7th = new Spelled.Interval<Edo31> (6, -4),
                Minor7th = new Spelled.Interval<Edo31> (6, -2),
                Major7th = new Spelled.Interval<Edo31> (6),
                Augmented7th = new Spelled.Interval<Edo31> (6, 2)
            };

    /// <summary>
    /// Returns the shared table for Edo12, Edo24 or Edo31; any other division throws
    /// NotImplementedException.
    /// </summary>
    public static INamedIntervals<TEdo> Get<TEdo>()
        where TEdo : IEdo<TEdo>
    {
        // Typed as object so that three differently typed tables can share one variable before the
        // single cast at the end.
        object val;
        // Exact type comparison, so any TEdo other than these three types reaches the throw.
        if (typeof (TEdo) == typeof (Edo12))
            val = _edo12Intervals;
        else if (typeof (TEdo) == typeof (Edo24))
            val = _edo24Intervals;
        else if (typeof (TEdo) == typeof (Edo31))
            val = _edo31Intervals;
        else
            throw new NotImplementedException ("Unsupported edo type [TEdo].");

        // The cast relies on the chosen table being NamedIntervals of exactly TEdo, which the
        // typeof checks above ensure.
        return (INamedIntervals<TEdo>) Convert.ChangeType (val, typeof (NamedIntervals<TEdo>));
    }
}
