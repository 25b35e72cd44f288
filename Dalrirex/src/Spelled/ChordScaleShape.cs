/*
 * Holds a chord-scale shape as one sorted, deduplicated list of degrees, each an interval with a
 * function (chord tone, harmonic or melodic tension) and optional and possible-bass flags. Every
 * other view is a filter over that list: harmonic, mandatory, optional and bass tones.
 * GetChordClasses builds chord prototypes from the mandatory tones plus each subset of the
 * optional tones, with or without the root, and GetChordClassesB pairs each prototype with every
 * bass tone it contains. Explicit interface members forward to the public ones or repeat their
 * lookups.
 */
namespace Dalrirex.Spelled;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

[DebuggerDisplay("{ToString()}")]
public partial class ChordScaleShape<TEdo>
    : IChordScaleShape<TEdo> where TEdo : IEdo<TEdo>
{
    private static ChordScaleShapeDegreeComparer<IInterval<TEdo>> _degreeComparer;
    /// <summary>
    /// Built once per TEdo in the static constructor; the Degrees initializer uses it to drop
    /// duplicate degrees.
    /// </summary>
    private static ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>> _degreeEqualityComparer;
    private IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> _degrees;
    /// <summary>
    /// Cache for IntervalDegrees, filled on first read.
    /// </summary>
    private IReadOnlyList<IIntervalClass<TEdo>> _intervalDegrees;

    public TEdo TuningSystem { get; }

    public ChordScaleShape()
    {
        this.TuningSystem = Edo.GetSingleton<TEdo>();
    }

    static ChordScaleShape()
    {
        ChordScaleShape<TEdo>._degreeComparer = new ChordScaleShapeDegreeComparer<IInterval<TEdo>>(IntervalComparer<TEdo>.Instance);
        ChordScaleShape<TEdo>._degreeEqualityComparer = new ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>>(IntervalEqualityComparer<TEdo>.Instance);
    }

    public required IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Degrees
    {
        get => this._degrees;
        // OrderBy is stable and Distinct keeps the first of equal items, so when two degrees
        // match, the one given earlier in the input is kept.
        init => this._degrees = [.. value.OrderBy(d => d.Interval, Enharmonic.IntervalClassComparer<TEdo>.Instance).Distinct(_degreeEqualityComparer)];
    }

    public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> ChordTones => this.Degrees.Where(d => d.Function.Equals(ChordScaleFunction.ChordTone));

    public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTensions => this.Degrees.Where(d => d.Function.Equals(ChordScaleFunction.HarmonicTension));

    public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> MelodicTensions => this.Degrees.Where(d => d.Function.Equals(ChordScaleFunction.MelodicTension));

    /// <summary>
    /// Chord tones come first, then harmonic tensions, so this sequence is not in plain interval
    /// order.
    /// </summary>
    public IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTones => this.ChordTones.Concat(this.HarmonicTensions);

    /// <summary>
    /// Unison is always prepended, so the root is a bass candidate even when it is not marked
    /// IsPossibleBass, and is listed once when it is. Only chord tones flagged IsPossibleBass follow.
    /// </summary>
    public IEnumerable<IInterval<TEdo>> BassTones => this.ChordTones.Where(d => d.IsPossibleBass).Select(d => d.Interval).Prepend(Interval<TEdo>.Unison).Distinct(IntervalEqualityComparer<TEdo>.Instance);

    /// <summary>
    /// Built from HarmonicTones, so melodic tensions never reach any chord class, minimal or
    /// maximal.
    /// </summary>
    public IEnumerable<IInterval<TEdo>> MandatoryChordTones => this.HarmonicTones.Where(d => !d.IsOptional).Select(d => d.Interval);

    public IEnumerable<IInterval<TEdo>> OptionalChordTones => this.HarmonicTones.Where(d => d.IsOptional).Select(d => d.Interval);

    IReadOnlyList<Enharmonic.IIntervalClass<TEdo>> Dalrirex.Common.IScaleShape<Enharmonic.IIntervalClass<TEdo>>.IntervalDegrees => this.IntervalDegrees;

    /// <summary>
    /// ToArray takes a snapshot that later reads reuse.
    /// </summary>
    public IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees => (this._intervalDegrees ??= this.Degrees.Select(d => d.Interval).ToArray());

    public bool TryGetDegree(IInterval<TEdo> interval, [MaybeNullWhen(false)] out IChordScaleShapeDegree<IInterval<TEdo>> degree)
    {
        var eqCmp = IntervalEqualityComparer<TEdo>.Instance;
        // Linear scan; on no match degree is null and the result is false.
        degree = this.Degrees.FirstOrDefault(d => eqCmp.Equals(d.Interval, interval));
        return !(degree is null);
    }

    /// <summary>
    /// Same lookup as the public overload, but it names the Enharmonic equality comparer
    /// explicitly.
    /// </summary>
    bool Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.TryGetDegree(Enharmonic.IInterval<TEdo> interval, [MaybeNullWhen(false)] out IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>> degree)
    {
        var eqCmp = Enharmonic.IntervalEqualityComparer<TEdo>.Instance;
        degree = this.Degrees.FirstOrDefault(d => eqCmp.Equals(d.Interval, interval));
        return !(degree is null);
    }

    public bool ContainsInterval(IIntervalClass<TEdo> degree)
    {
        var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
        return this.Degrees.Any(d => eqCmp.Equals(d.Interval, degree));
    }

    public bool ContainsInterval(Enharmonic.IIntervalClass<TEdo> degree)
    {
        var eqCmp = Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;
        return this.Degrees.Any(d => eqCmp.Equals(d.Interval, degree));
    }


    IEnumerable<Enharmonic.IChordPrototypeShapeB<TEdo>> Enharmonic.IChordScaleShape<TEdo>
        .GetChordClassesB(PlayRootOptions rootPlayed) => GetChordClassesB(rootPlayed);

    /// <summary>
    /// Nested loops: each chord class is yielded once per bass tone it contains. Example: 4 classes
    /// that all keep the root and a mandatory third, with BassTones {R, 3}, give 8 results. A
    /// rootless class appears only if it holds a non-root bass tone.
    /// </summary>
    public IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = PlayRootOptions.Always)
    {
        foreach (var chordClass in this.GetChordClasses(playRoot))
        {
            foreach (var bass in this.BassTones)
            {
                if (chordClass.ContainsInterval(bass))
                {
                    yield return chordClass.SetBass(bass);
                }
            }
        }
    }

    IEnumerable<Enharmonic.IChordPrototypeShape<TEdo>> Dalrirex.Enharmonic.IChordScaleShape<TEdo>
        .GetChordClasses(PlayRootOptions rootPlayed) => GetChordClasses(rootPlayed);

    public IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(PlayRootOptions playRoot = PlayRootOptions.Always)
    {
        // With the default Always, only variants that keep the root are produced. Never yields
        // only rootless variants, and any other option yields both, root variants first.
        if (playRoot != PlayRootOptions.Never)
        {
            foreach (var chordClass in this.GetChordClasses(false))
            {
                yield return chordClass;
            }
        }

        if (playRoot != PlayRootOptions.Always)
        {
            foreach (var chordClass in this.GetChordClasses(true))
            {
                yield return chordClass;
            }
        }
    }

    public IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(bool omitRoot)
    {
        var mandatoryTones = this.MandatoryChordTones;

        if (omitRoot)
        {
            // IsIdentity marks the unison, so only the root is removed.
            mandatoryTones = mandatoryTones.Where(t => !t.IsIdentity);
        }

        // With n optional tones this yields 2^n prototypes; the empty subset gives the minimal
        // class and the full subset the maximal one.
        foreach (var optionalTones in this.OptionalChordTones.PowerSet())
        {
            yield return ChordPrototypeShape<TEdo>.New(mandatoryTones.Concat(optionalTones));
        }
    }

    Enharmonic.IChordPrototypeShape<TEdo> Enharmonic.IChordScaleShape<TEdo>
        .GetMinimalChordClass() => GetMinimalChordClass();

    /// <summary>
    /// Equals the chord class built from the empty optional subset.
    /// </summary>
    public IChordPrototypeShape<TEdo> GetMinimalChordClass() =>
        ChordPrototypeShape<TEdo>.New(this.MandatoryChordTones);

    Enharmonic.IChordPrototypeShape<TEdo> Enharmonic.IChordScaleShape<TEdo>
        .GetMaximalChordClass() => GetMaximalChordClass();

    /// <summary>
    /// Equals the chord class built from the full optional subset, root kept.
    /// </summary>
    public IChordPrototypeShape<TEdo> GetMaximalChordClass() =>
        ChordPrototypeShape<TEdo>.New(this.MandatoryChordTones.Concat(this.OptionalChordTones));


    public override string ToString() => "❬ " + FormatDegrees() + " ❭";

    /// <summary>
    /// Degrees are already sorted, so tokens appear in interval order.
    /// </summary>
    public string FormatDegrees() => string.Join(" ", this.Degrees.Select(FormatDegree));

    /// <summary>
    /// Checks run in a fixed order: the root gives R whatever its function, and an optional chord
    /// tone gives a parenthesized form even when it is not a possible bass.
    /// </summary>
    string FormatDegree(IChordScaleShapeDegree<IInterval<TEdo>> degree)
    {
        // Formatted before the root check, though the root never uses it.
        var intervalFormatted = Spelling.IntervalFormatters
                .Instance.IntervalDegreeFormatter.Format(degree.Interval);

        if (degree.Interval.IsIdentity)
        {
            return "R";
        }

        if (degree.Function == ChordScaleFunction.HarmonicTension)
        {
            return "T" + intervalFormatted;
        }

        if (degree.Function == ChordScaleFunction.MelodicTension)
        {
            return "S" + intervalFormatted;
        }

        if (degree.Function == ChordScaleFunction.ChordTone)
        {
            if (degree.IsOptional)
            {
                return "(" + intervalFormatted + ")";
            }

            if (!degree.IsPossibleBass)
            {
                return "*" + intervalFormatted;
            }

            // Only this case turns a null formatted interval into an empty string; the other
            // prefixes would be joined to null.
            return intervalFormatted ?? "";
        }

        // The only functions handled are ChordTone, HarmonicTension and MelodicTension. Any other
        // value reaches this throw.
        throw new NotSupportedException();
    }
}
