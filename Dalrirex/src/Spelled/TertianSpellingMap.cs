/*
 * Keeps a lookup that gives each enharmonic interval class one spelled interval, plus an
 * enharmonic offset added before every lookup. Create builds the lookup, Spell resolves single
 * intervals and whole chord shapes through it, Transpose returns a map that shares the lookup but
 * has a larger offset, and SetRoot turns the spelled intervals into a pitch spelling map.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

/// <summary>
/// Maps enharmonic interval classes to spelled intervals
/// </summary>
[DebuggerDisplay("{ToString()}")]
public class TertianSpellingMap<TEdo>
    : ITertianSpellingMap<TEdo> where TEdo : IEdo<TEdo>
{
    private IReadOnlyDictionary<Enharmonic.IIntervalClass<TEdo>, IInterval<TEdo>> _map;
    private readonly Enharmonic.IIntervalClass<TEdo> _transposition;

    public static TertianSpellingMap<TEdo> Create(IEnumerable<IInterval<TEdo>> intervals)
    {
        // Grouping and the dictionary share this comparer, so enharmonically equal inputs collide;
        // Single then throws InvalidOperationException if two inputs fall into one class.
        var comparer = new Enharmonic.IntervalClassEqualityComparer<TEdo>();
        return
            new(
                intervals.
                    GroupBy(p => (Enharmonic.IIntervalClass<TEdo>)p, comparer).
                    ToDictionary(g => g.Key, g => g.Single(), comparer)
            );
    }

    private TertianSpellingMap(IReadOnlyDictionary<Enharmonic.IIntervalClass<TEdo>, IInterval<TEdo>> map) : this(map,
        Enharmonic.IntervalClass.Unison<TEdo>())
    {
    }

    public TertianSpellingMap(
        IReadOnlyDictionary<Enharmonic.IIntervalClass<TEdo>, IInterval<TEdo>> map,
        Enharmonic.IIntervalClass<TEdo> transposition)
    {
        _map = map;
        _transposition = transposition;
    }

    /// <summary>
    /// The offset is added before the lookup, so after Transpose(t) a request for x returns the
    /// spelling stored for x + t.
    /// </summary>
    public IInterval<TEdo> Spell(Enharmonic.IIntervalClass<TEdo> interval) => _map[interval.Add(_transposition)];

    public IChordPrototypeShape<TEdo> Spell(Enharmonic.IChordClassRShape<TEdo> chordClassShape) =>
        ChordPrototypeShape<TEdo>.New(ChordBShape<TEdo>.New(chordClassShape.Intervals.Select(Spell)));
    /// <summary>
    /// The bass interval is spelled on its own; the cast then selects the plain chord-shape
    /// overload for the remaining intervals, and the bass is attached afterwards.
    /// </summary>
    public IChordPrototypeShapeB<TEdo> Spell(Enharmonic.IChordClassRShapeB<TEdo> chordClassShape)
    {
        var bassInterval = Spell(chordClassShape.IntervalToBass);
        return Spell((Enharmonic.IChordClassRShape<TEdo>)chordClassShape).SetBass(bassInterval);
    }

    public IPitchSpellingMap<TEdo> SetRoot(IPitchClass<TEdo> root) =>
        PitchSpellingMap<TEdo>.Create(_map.Values.Select(root.Transpose));
        
    public ITertianSpellingMap<TEdo> Transpose(Enharmonic.IIntervalClass<TEdo> transposition) =>
        new TertianSpellingMap<TEdo>(_map, _transposition.Add(transposition));

    public override string ToString() => string.Join(" ", _map.Values.OrderBy(i => i.ConformedEnharmonicValue));
}
