/*
 * Models a spelled interval in the tuning system TEdo: a degree change plus an alteration, mapped
 * through the tuning system to an enharmonic step count. IntervalClass holds the reduced form: the
 * tuning system object, the enharmonic value reduced by the octave division, and the degree change
 * and alteration returned by the tuning system's Conform. Interval extends it. Its constructor
 * passes the same pair to the base, so both views exist on one object, and then keeps the raw
 * degree change, alteration and unreduced enharmonic value. Formatting goes through the shared
 * IntervalFormatters instance, with a different formatter for each of the two types.
 */
using Pidgin;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

[DebuggerDisplay("{ToString()}")]
public partial class Interval<TEdo> : IntervalClass<TEdo>, IInterval<TEdo>, Dalrirex.Spelling.IInterval, Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass, IAbstractlyConformedIntervalGroup<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IIntervalGroup<Dalrirex.Generic.IIntervalClass>, IIntervalGSpace<Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, ITransposable<Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, IComparable<Dalrirex.Generic.IIntervalClass>, IEquatable<Dalrirex.Generic.IIntervalClass>, IHasIdentityElement, IAbstractlyConformedIntervalGSpace<Dalrirex.Generic.IInterval, Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, IAbstractlyConformed<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IAbstractlyConformableIntervalGroup<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IIntervalGroup<Dalrirex.Generic.IInterval>, IIntervalGSpace<Dalrirex.Generic.IInterval, Dalrirex.Generic.IInterval>, ITransposable<Dalrirex.Generic.IInterval, Dalrirex.Generic.IInterval>, IComparable<Dalrirex.Generic.IInterval>, IEquatable<Dalrirex.Generic.IInterval>, IAbstractlyConformable<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IAbstractlyConformableIntervalGSpace<Dalrirex.Generic.IInterval, Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, IHasDirection, IGetAlterationFraction, IEquatable<Dalrirex.Spelling.IInterval>, IComparable<Dalrirex.Spelling.IInterval>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Continuous.IInterval, IConformableIntervalGroup<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IIntervalGroup<Dalrirex.Continuous.IInterval>, IIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval>, ITransposable<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval>, IComparable<Dalrirex.Continuous.IInterval>, IEquatable<Dalrirex.Continuous.IInterval>, IConformable<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IConformableIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IGetContinuousValue, ISetJust<Dalrirex.Continuous.IInterval>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Continuous.IIntervalClass, IConformedIntervalGroup<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformedIntervalGroup<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IIntervalGroup<Dalrirex.Continuous.IIntervalClass>, IIntervalGSpace<Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, ITransposable<Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IComparable<Dalrirex.Continuous.IIntervalClass>, IEquatable<Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformedIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformed<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IConformedIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IConformed<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IGetEquivalenceRatio, IGetConformedContinuousValue, IConformedIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IIntervalGroup<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IIntervalGSpace<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, ITransposable<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IComparable<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IEquatable<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformed<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IConformedIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IConformed<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IGetConformedEnharmonicValue, IGetTuningSystem<TEdo>, ICanonicallyConformableIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformableIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>>, IIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>>, ITransposable<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>>, IComparable<Dalrirex.Enharmonic.IInterval<TEdo>>, IEquatable<Dalrirex.Enharmonic.IInterval<TEdo>>, IAbstractlyConformable<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformableIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, ICanonicallyConformable<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, ICanonicallyConformableIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IGetEnharmonicValue, IGetRange, Dalrirex.Spelled.IIntervalClass<TEdo> where TEdo : IEdo<TEdo>
{
    // Static members of a generic class belong to each closed type, so this runs once for each
    // TEdo. Building Unison here runs the base constructor, so Edo.GetSingleton for TEdo must
    // succeed when the type is first used.
    static Interval()
    {
        // Unison has no degree change and no alteration, so IsIdentity is true for it.
        Unison = new Interval<TEdo>(0, 0);
    }

    // Identity is decided from the raw degree change and alteration alone, not from
    // EnharmonicValue or the conformed values, so any interval with a non-zero DegreeChange is not
    // the identity even if its conformed parts are zero.
    public bool IsIdentity => DegreeChange == 0 && Alteration == 0;

    // Counts how many seven-degree spans DegreeChange covers, via IntExtensions.Quotient; for
    // example DegreeChange 9 gives 1 and DegreeChange 3 gives 0. For negative values the result
    // follows that helper's rounding rule.
    public int Range => IntExtensions.Quotient(DegreeChange, 7);

    // DegreeChange and Alteration keep the constructor arguments unchanged, unlike the base
    // class's conformed pair.
    public int DegreeChange { get; }
    public int Alteration { get; }
    // Unreduced counterpart of ConformedEnharmonicValue: the same sum before the base class
    // reduces it by the octave division.
    public int EnharmonicValue { get; }
    // Declared with new to hide the base class's Unison, so Interval<TEdo>.Unison yields an
    // interval rather than a plain interval class.
    public static new IInterval<TEdo> Unison { get; }

    // The base constructor runs first and sets TuningSystem, which the body below relies on; the
    // default alteration of zero gives an unaltered interval.
    public Interval(int degreeChange, int alteration = 0) : base(degreeChange, alteration)
    {
        DegreeChange = degreeChange;
        Alteration = alteration;
        // Same formula as the base constructor, recomputed because the base keeps only the reduced
        // value: the alteration is added for a degree change of zero or more and subtracted for a
        // negative one. For example, degree change -2 with alteration 1 gives
        // GetEnharmonicValue(-2) minus 1, while degree change 2 with alteration 1 gives
        // GetEnharmonicValue(2) plus 1. Changing the rule here without changing the base would
        // make EnharmonicValue disagree with ConformedEnharmonicValue.
        EnharmonicValue = TuningSystem.GetEnharmonicValue(degreeChange) + alteration * ((degreeChange >= 0) ? 1 : (-1));
    }

    // Goes through Format, so the debugger display set by the attribute shows the same text as the
    // formatter.
    public override string ToString()
    {
        return Format();
    }

    // Overrides the base Format, so ToString and any call through an IntervalClass reference both
    // format the full interval with IntervalFormatter instead of the conformed formatter.
    public override string Format()
    {
        return IntervalFormatters.Instance.IntervalFormatter.Format(this);
    }
}
[DebuggerDisplay("{ToString()}")]
public partial class IntervalClass<TEdo> : Dalrirex.Spelled.IIntervalClass<TEdo>, Dalrirex.Spelling.IIntervalClass, Dalrirex.Generic.IIntervalClass, IAbstractlyConformedIntervalGroup<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IIntervalGroup<Dalrirex.Generic.IIntervalClass>, IIntervalGSpace<Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, ITransposable<Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, IComparable<Dalrirex.Generic.IIntervalClass>, IEquatable<Dalrirex.Generic.IIntervalClass>, IHasIdentityElement, IAbstractlyConformedIntervalGSpace<Dalrirex.Generic.IInterval, Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass, Dalrirex.Generic.IIntervalClass>, IAbstractlyConformed<Dalrirex.Generic.IInterval, Dalrirex.Generic.IIntervalClass>, IGetInversionalInvariant<Dalrirex.Spelling.IIntervalClass>, IComparable<Dalrirex.Spelling.IIntervalClass>, IGetAlterationFraction, IEquatable<Dalrirex.Spelling.IIntervalClass>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Continuous.IIntervalClass, IConformedIntervalGroup<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformedIntervalGroup<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IIntervalGroup<Dalrirex.Continuous.IIntervalClass>, IIntervalGSpace<Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, ITransposable<Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IComparable<Dalrirex.Continuous.IIntervalClass>, IEquatable<Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformedIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IAbstractlyConformed<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IConformedIntervalGSpace<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass, Dalrirex.Continuous.IIntervalClass>, IConformed<Dalrirex.Continuous.IInterval, Dalrirex.Continuous.IIntervalClass>, IGetEquivalenceRatio, IGetConformedContinuousValue, IConformedIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGroup<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IIntervalGroup<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IIntervalGSpace<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, ITransposable<Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IComparable<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IEquatable<Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IAbstractlyConformed<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IConformedIntervalGSpace<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IConformed<Dalrirex.Enharmonic.IInterval<TEdo>, Dalrirex.Enharmonic.IIntervalClass<TEdo>>, IGetConformedEnharmonicValue, IGetTuningSystem<TEdo>, IConformedIntervalGroup<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGroup<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IIntervalGroup<Dalrirex.Spelled.IIntervalClass<TEdo>>, IIntervalGSpace<Dalrirex.Spelled.IIntervalClass<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, ITransposable<Dalrirex.Spelled.IIntervalClass<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IComparable<Dalrirex.Spelled.IIntervalClass<TEdo>>, IEquatable<Dalrirex.Spelled.IIntervalClass<TEdo>>, IAbstractlyConformedIntervalGSpace<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IAbstractlyConformed<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IConformedIntervalGSpace<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>>, IConformed<Dalrirex.Spelled.IInterval<TEdo>, Dalrirex.Spelled.IIntervalClass<TEdo>> where TEdo : IEdo<TEdo>
{
    // As in the derived class, Unison is created once for each closed type, on first use.
    static IntervalClass()
    {
        Unison = new IntervalClass<TEdo>(0, 0);
    }

    // Taken from Edo.GetSingleton in the constructor rather than passed in, so callers cannot
    // supply a different tuning system object.
    public TEdo TuningSystem { get; }
    // Enharmonic value reduced by TuningSystem.OctaveDivision through Modulo.
    public int ConformedEnharmonicValue { get; }
    // Degree change and alteration as returned by TuningSystem.Conform; they need not equal the
    // arguments given to the constructor.
    public int ConformedDegreeChange { get; }
    public int ConformedAlteration { get; }
    public static IIntervalClass<TEdo> Unison { get; }

    // Both arguments are required here, unlike the derived constructor, which supplies a default
    // alteration.
    public IntervalClass(int degreeChange, int alteration)
    {
        TuningSystem = Edo.GetSingleton<TEdo>();
        // Step count before reduction: the enharmonic value of the degree change, plus the
        // alteration when the degree change is zero or more and minus it when the degree change is
        // negative.
        int enharmonicValue = TuningSystem.GetEnharmonicValue(degreeChange) + alteration * ((degreeChange >= 0) ? 1 : (-1));
        // The reduced value and the conformed pair both come from the same unreduced sum. Conform
        // receives that sum, not the reduced one, together with the original degree change.
        ConformedEnharmonicValue = enharmonicValue.Modulo(TuningSystem.OctaveDivision);
        (ConformedDegreeChange, ConformedAlteration) = TuningSystem.Conform(degreeChange, enharmonicValue);
    }

    // Formats through the virtual Format, so a derived Interval prints with its own formatter even
    // through this method.
    public override string ToString()
    {
        return Format();
    }

    // Virtual so Interval can substitute the full-interval formatter; here the conformed formatter
    // from the shared IntervalFormatters instance is used.
    public virtual string Format()
    {
        return IntervalFormatters.Instance.ConformIntervalFormatter.Format(this);
    }
}
