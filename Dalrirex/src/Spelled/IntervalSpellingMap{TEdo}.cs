using Pidgin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Dalrirex;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

/// <summary>
/// Represents a mapping from enharmonic interval classes to their spelled interval class representations, providing methods for interval class spelling and string representation.
/// </summary>
/// <remarks>
/// The map is not modified after construction. Use Create to build an instance from a collection of spelled interval classes. Lookups use the enharmonic interval class equality comparer.
/// </remarks>
/// <typeparam name="TEdo">The equal division type the interval spellings belong to.</typeparam>
[DebuggerDisplay("{ToString()}")]
public class IntervalSpellingMap<TEdo> : IIntervalSpellingMap<TEdo> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Keys are the enharmonic interval classes and values are their chosen spellings. The
    /// dictionary is built with the enharmonic equality comparer, so any enharmonic interval class
    /// that matches a key finds the same spelling.
    /// </summary>
    Dictionary<Enharmonic.IIntervalClass<TEdo>, IIntervalClass<TEdo>> _map;

    /// <summary>
    /// Creates an IntervalSpellingMap<TEdo> instance from a sequence of interval classes.
    /// </summary>
    /// <remarks>
    /// The interval classes are grouped with the enharmonic interval class equality comparer. If the input sequence contains more than one interval class in the same group, an <see cref="InvalidOperationException"/> is thrown.
    /// </remarks>
    public static IntervalSpellingMap<TEdo> Create(IEnumerable<IIntervalClass<TEdo>> intervals)
    {
        // One comparer instance is used for both grouping and the dictionary, so a key that
        // grouped together also hashes and matches together on lookup.
        Enharmonic.IntervalClassEqualityComparer<TEdo> c = new();
        // Single throws when two spellings land in the same enharmonic group, for example two
        // spellings of the same interval class. The map therefore holds at most one spelling per
        // enharmonic interval class. An empty input gives an empty map.
        return new(
            intervals
                .GroupBy<IIntervalClass<TEdo>, Enharmonic.IIntervalClass<TEdo>>(p => p, c)
                .ToDictionary(g => g.Key, g => g.Single(), c)
        );
    }

    /// <summary>
    /// The dictionary is stored as passed. Create is the only caller shown, so the keys always come
    /// from the enharmonic comparer.
    /// </summary>
    private IntervalSpellingMap(Dictionary<Enharmonic.IIntervalClass<TEdo>, IIntervalClass<TEdo>> map)
    {
        _map = map;
    }

    /// <summary>
    /// Spells the intervals and the interval to the bass of a given chord class with the mapped interval classes.
    /// </summary>
    /// <param name="chordClassRB">The chord class to spell.</param>
    /// <returns>The spelled chord class.</returns>
    public IChordClassRShapeB<TEdo> Spell(Enharmonic.IChordClassRShapeB<TEdo> chordClassRB)
    {
        // Select is lazy, so a chord interval with no mapped spelling throws KeyNotFoundException
        // only when the intervals are enumerated.
        IEnumerable<IIntervalClass<TEdo>> intervals = chordClassRB.Intervals.Select(Spell);
        // The interval to the bass is spelled right away and throws here if it has no entry in the
        // map.
        IIntervalClass<TEdo> intervalToBass = Spell(chordClassRB.IntervalToBass);
        // The spelled chord is rebuilt relative to a unison root, whatever the source chord's root
        // is.
        IIntervalClass<TEdo> unison = IntervalClass<TEdo>.Unison;
        return RelativeChordClassRB<TEdo>.New(intervals, intervalToBass, unison);
    }

    /// <summary>
    /// Spells the intervals of a given chord class with the mapped interval classes.
    /// </summary>
    /// <param name="chordClassRB">The chord class to spell.</param>
    /// <returns>The spelled chord class.</returns>
    public IChordClassRShape<TEdo> Spell(Enharmonic.IChordClassRShape<TEdo> chordClassRB)
    {
        // As above, spelling is deferred until the sequence is enumerated. A missing entry throws
        // at that point, not at this line.
        IEnumerable<IIntervalClass<TEdo>> intervals = chordClassRB.Intervals.Select(Spell);
        IIntervalClass<TEdo> unison = IntervalClass<TEdo>.Unison;
        return RelativeChordClassR<TEdo>.New(intervals, unison);
    }

    /// <summary>
    /// Spells a given interval with the interval class mapped to its conformed interval class, keeping the interval's range.
    /// </summary>
    public IInterval<TEdo> Spell(Enharmonic.IInterval<TEdo> interval) => _map[interval.Conform()].SetRange(interval.Range);
    /// <summary>
    /// Unlike Spell, this reports a missing entry through a false return instead of throwing.
    /// </summary>
    public bool TrySpell(Enharmonic.IInterval<TEdo> interval, out IInterval<TEdo>? spelled)
    {
        // Conform reduces the interval to its interval class so it can match a key. The original
        // range is reapplied after lookup, so the octave span survives spelling.
        if (_map.TryGetValue(interval.Conform(), out IIntervalClass<TEdo>? value))
        {
            spelled = value.SetRange(interval.Range);
            return true;
        }
        // On a miss the output is null and the caller must check the return value.
        spelled = null;
        return false;
    }
    /// <summary>
    /// Spells a given interval class with the interval class mapped to it.
    /// </summary>
    public IIntervalClass<TEdo> Spell(Enharmonic.IIntervalClass<TEdo> interval) => _map[interval];
    /// <summary>
    /// The interval class is looked up as given, with no conforming step.
    /// </summary>
    public bool TrySpell(Enharmonic.IIntervalClass<TEdo> interval, out IIntervalClass<TEdo>? spelled)
    {
        if (_map.TryGetValue(interval, out IIntervalClass<TEdo>? value))
        {
            spelled = value;
            return true;
        }
        // On a miss the output is null.
        spelled = null;
        return false;
    }
    /// <summary>
    /// Returns a pitch spelling map built by transposing the given pitch class by each spelled interval class.
    /// </summary>
    /// <param name="root">A IPitchClass<TEdo>.</param>
    /// <returns>A IPitchSpellingMap<TEdo>.</returns>
    public IPitchSpellingMap<TEdo> SetRoot(IPitchClass<TEdo> root) => PitchSpellingMap<TEdo>.Create(_map.Values.Select(root.Transpose));

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    public override string ToString() => string.Join(" ", _map.Values.OrderBy(i => i.ConformedEnharmonicValue));
}
/// <summary>
/// Compares pitch classes of 12-tone equal division by alteration, then by note name in the cycle of fifths.
/// </summary>
/// <remarks>
/// The comparison first considers alteration and then note name in the cycle of fifths. Passing null as an argument results in a NullReferenceException, as this class assumes non-null pitch classes.
/// </remarks>
public class PitchClassCycleOfFifthComparer : IComparer<IPitchClass<Edo12>>
{
    /// <summary>
    /// The note name comparer is used only as a tie-break after alteration.
    /// </summary>
    IComparer<NoteName> _noteNameComparer = new NoteNameCycleOfFifthComparer();
    /// <summary>
    /// Compares pitch classes by alteration, then by note name in the cycle of fifths.
    /// </summary>
    public int Compare(IPitchClass<Edo12>? x, IPitchClass<Edo12>? y)
    {
        // Alteration is the primary key, so every pitch class with a lower alteration sorts before
        // any with a higher one, regardless of note name. There is no null check, so a null
        // argument throws NullReferenceException on member access.
        int alterationComparison = x.Alteration.CompareTo(y.Alteration);
        return alterationComparison != 0 ? alterationComparison : _noteNameComparer.Compare(x.NoteName, y.NoteName);
    }
}
/// <summary>
/// Compares interval classes based on conformedEnharmonicValue, then alteration.
/// </summary>
/// <remarks>
/// IntervalClassComparer<TEdo> provides a static singleton instance for comparing interval classes. It uses conformedEnharmonicValue as the primary sort key and conformedAlteration as the secondary key. Passing null for either parameter is handled gracefully, with nulls sorted earlier than non-null values.
/// </remarks>
public class IntervalClassComparer<TEdo> : IComparer<IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// The comparer holds no state, so the shared instance can be reused.
    /// </summary>
    public static readonly IntervalClassComparer<TEdo> Instance = new();
    /// <summary>
    /// Compares interval classes based on conformedEnharmonicValue, then alteration.
    /// </summary>
    public int Compare(IIntervalClass<TEdo>? x, IIntervalClass<TEdo>? y)
    {
        // The checks sort null before non-null, and two nulls compare equal.
        bool xn = x is null, yn = y is null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        // Ordering uses the conformed values, so compound and simple forms of the same class sort
        // together.
        int eq = x!.ConformedEnharmonicValue.CompareTo(y!.ConformedEnharmonicValue);
        // Conformed alteration breaks ties between different spellings that share an enharmonic
        // value.
        return (eq != 0) ? eq : x.ConformedAlteration.CompareTo(y.ConformedAlteration);
    }
}
/// <summary>
/// Compares intervals based on enharmonic value and alteration.
/// </summary>
/// <remarks>
/// IntervalComparer<TEdo> provides a static singleton instance for interval comparison. It compares intervals primarily by enharmonic value and secondarily by alteration. Nulls are sorted earlier than non-null values.
/// </remarks>
public class IntervalComparer<TEdo> : IComparer<IInterval<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly IntervalComparer<TEdo> Instance = new();
    /// <summary>
    /// Compares intervals based on enharmonic value and alteration.
    /// </summary>
    public int Compare(IInterval<TEdo>? x, IInterval<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        // Raw enharmonic value is used here, not the conformed value, so intervals in different
        // ranges sort apart.
        int eq = x!.EnharmonicValue.CompareTo(y!.EnharmonicValue);
        return (eq != 0) ? eq : x.Alteration.CompareTo(y.Alteration);
    }
}
/// <summary>
/// Compares two pitch classes based on note name and conformed enharmonic value.
/// </summary>
/// <remarks>
/// PitchClassComparer<TEdo> provides a static singleton instance for comparing pitch classes. The comparison first considers the note name of the pitch classes. If the note names are equal, the comparison then uses the conformed enharmonic value. Nulls are sorted earlier than non-null values.
/// </remarks>
/// <typeparam name="TEdo">The equal division type the pitch classes belong to.</typeparam>
public class PitchClassComparer<TEdo> : IComparer<IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly PitchClassComparer<TEdo> Instance = new();
    /// <summary>
    /// Compares two pitch classes based on note name and conformed enharmonic value.
    /// </summary>
    public int Compare(IPitchClass<TEdo>? x, IPitchClass<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        // Note name is the primary key. Two pitch classes with different names never tie, even
        // when they sound the same.
        int eq = x!.NoteName.CompareTo(y!.NoteName);
        // Enharmonic value only orders pitch classes that share a note name, such as the same
        // letter with different alterations.
        return (eq != 0) ? eq : x!.ConformedEnharmonicValue.CompareTo(y!.ConformedEnharmonicValue);
    }
}
/// <summary>
/// Compares two pitch values based on their enharmonic value and alteration.
/// </summary>
/// <remarks>
/// PitchComparer<TEdo> provides a static singleton instance for comparing pitches from lowest to highest. The comparison first considers the enharmonic value, and only if these are equal, compares the alterations, with higher alterations ordered first. Nulls are sorted earlier than non-null values.
/// </remarks>
/// <typeparam name="TEdo">The equal division type the pitches belong to.</typeparam>
public class PitchComparer<TEdo> : IComparer<IPitch<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly PitchComparer<TEdo> Instance = new();
    /// <summary>
    /// Compares two pitch values based on their enharmonic value and alteration.
    /// </summary>
    public int Compare(IPitch<TEdo>? x, IPitch<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return 0;
        if (xn && !yn) return -1;
        if (!xn && yn) return 1;
        int eq = x!.EnharmonicValue.CompareTo(y!.EnharmonicValue);
        // The alteration comparison is negated, so among equal enharmonic values the higher
        // alteration sorts first. For example, with a sharp at alteration 1 and a flat at
        // alteration -1, CompareTo gives 1, and negating it places the sharp before the flat.
        return (eq != 0) ? eq : -x.Alteration.CompareTo(y.Alteration);
    }
}
/// <summary>
/// Compares interval classes based on conformedDegreeChange, conformedAlteration and alterationFraction.
/// </summary>
/// <remarks>
/// IntervalClassEqualityComparer<TEdo> implements IEqualityComparer<IIntervalClass> for compatibility with standard .NET collection types and methods. Two interval classes are considered equal if their conformedDegreeChange, conformedAlteration and alterationFraction values are the same. A null IIntervalClass is considered equal to another null IIntervalClass but not equal to a non-null IIntervalClass.
/// </remarks>
public class IntervalClassEqualityComparer<TEdo> : IEqualityComparer<IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// This class defines the key equality for IntervalSpellingMap lookups when used through the
    /// enharmonic counterpart. Here it applies to spelled interval classes.
    /// </summary>
    public static readonly IntervalClassEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// Determines whether two interval classes are equal based on their conformedDegreeChange, conformedAlteration and alterationFraction.
    /// </summary>
    public bool Equals(IIntervalClass<TEdo>? x, IIntervalClass<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return true;
        if (!xn && !yn)
        {
            // All three values must match. Two spellings with the same degree change and
            // alteration but different fractions are unequal.
            return x!.ConformedDegreeChange.Equals(y!.ConformedDegreeChange)
                && x!.ConformedAlteration.Equals(y!.ConformedAlteration)
                && x!.AlterationFraction.Equals(y!.AlterationFraction);
        }
        // Exactly one argument is null here, so the result is unequal.
        return false;
    }

    /// <summary>
    /// Computes the hash code for an interval class based on its conformed degree change and conformed alteration.
    /// </summary>
    public int GetHashCode([DisallowNull] IIntervalClass<TEdo> obj) => HashCode.Combine(obj.ConformedDegreeChange, obj.ConformedAlteration);
}
/// <summary>
/// Compares intervals based on their degreeChange, alteration and alterationFraction.
/// </summary>
/// <remarks>
/// IntervalEqualityComparer<TEdo> treats intervals as equal if their degreeChange, alteration and alterationFraction are the same; intervals with the same degreeChange and alteration but different alterationFraction are unequal. A null interval is considered equal to another null interval but not equal to a non-null interval.
/// </remarks>
public class IntervalEqualityComparer<TEdo> : IEqualityComparer<IInterval<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly IntervalEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// Compares intervals based on their degreeChange, alteration and alterationFraction.
    /// </summary>
    public bool Equals(IInterval<TEdo>? x, IInterval<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return true;
        if (!xn && !yn)
        {
            // DegreeChange is compared unconformed, so an interval and its compound form are
            // unequal.
            return x!.DegreeChange.Equals(y!.DegreeChange)
                && x!.Alteration.Equals(y!.Alteration)
                && x!.AlterationFraction.Equals(y!.AlterationFraction);
        }
        return false;
    }

    /// <summary>
    /// Computes the hash code for an interval based on its degreeChange and alteration.
    /// </summary>
    public int GetHashCode([DisallowNull] IInterval<TEdo> obj) => HashCode.Combine(obj.DegreeChange, obj.Alteration);
}
/// <summary>
/// Compares pitch classes based on note name, alteration, and alteration fraction.
/// </summary>
/// <remarks>
/// PitchClassEqualityComparer<TEdo> implements the IEqualityComparer interface, allowing it to be used directly in hash tables, sets, and other algorithms requiring equality checks. A null pitch class is considered equal to another null pitch class but not equal to a non-null pitch class.
/// </remarks>
/// <typeparam name="TEdo">The equal division type the pitch classes belong to.</typeparam>
public class PitchClassEqualityComparer<TEdo> : IEqualityComparer<IPitchClass<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly PitchClassEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// Determines whether two pitch classes are equal based on note name, alteration, and alteration fraction.
    /// </summary>
    public bool Equals(IPitchClass<TEdo>? x, IPitchClass<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return true;
        if (!xn && !yn)
        {
            // Range is not part of pitch class equality. Note name, alteration and fraction fully
            // identify the spelling.
            return x!.NoteName.Equals(y!.NoteName)
                && x!.Alteration.Equals(y!.Alteration)
                && x!.AlterationFraction.Equals(y!.AlterationFraction);
        }
        return false;
    }
    /// <summary>
    /// Computes the hash code for a pitch class based on its note name and alteration.
    /// </summary>
    public int GetHashCode([DisallowNull] IPitchClass<TEdo> obj) => HashCode.Combine(obj.NoteName, obj.Alteration);
}
/// <summary>
/// Compares pitches based on their range, note name, alteration, and alteration fraction.
/// </summary>
/// <remarks>
/// PitchEqualityComparer<TEdo> implements the IEqualityComparer interface, allowing it to be used directly in hash tables, sets, and other algorithms requiring equality checks. A null pitch is considered equal to another null pitch but not equal to a non-null pitch.
/// </remarks>
/// <typeparam name="TEdo">The equal division type the pitches belong to.</typeparam>
public class PitchEqualityComparer<TEdo> : IEqualityComparer<IPitch<TEdo>> where TEdo : IEdo<TEdo>
{
    public static readonly PitchEqualityComparer<TEdo> Instance = new();
    /// <summary>
    /// Determines whether two pitches are equal based on their range, note name, alteration, and alteration fraction.
    /// </summary>
    public bool Equals(IPitch<TEdo>? x, IPitch<TEdo>? y)
    {
        bool xn = x is null, yn = y is null;
        if (xn && yn) return true;
        if (!xn && !yn)
        {
            // Range is compared first, so the same spelling in different ranges gives unequal
            // pitches.
            return x!.Range.Equals(y!.Range)
                && x!.NoteName.Equals(y!.NoteName)
                && x!.Alteration.Equals(y!.Alteration)
                && x!.AlterationFraction.Equals(y!.AlterationFraction);
        }
        return false;
    }
    /// <summary>
    /// Computes the hash code for a pitch based on its range, note name, and alteration.
    /// </summary>
    public int GetHashCode([DisallowNull] IPitch<TEdo> obj) => HashCode.Combine(obj.Range, obj.NoteName, obj.Alteration);
}
