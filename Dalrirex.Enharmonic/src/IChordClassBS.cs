/*
 * Extends the EDO chord class with both a bass and a soprano. Each operation carries both voices
 * along: transposition shifts them with the tones, relative conversion maps them through the same
 * reference pitch, and each setter replaces one voice while keeping the other. Results are rebuilt
 * through ChordClassBS.New, whose argument order is tones, bass, soprano. Comparison and equality
 * use the singleton comparers for this shape.
 */
using System;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
///     An interface for chord classes with pitch classes from an <see cref="IEdFamily{TEdo}" />.
/// </summary>
/// <typeparam name="TEdo">The type of <see cref="IEdo{TEdo}" /> of the <see cref="IEdFamily{TEdo}" />.</typeparam>
public interface IChordClassBS<TEdo> :
    Continuous.IChordClassBS,
    IChordClassB<TEdo>,
    IChordClassS<TEdo>,
    Common.IChordClassBS<IPitchClass<TEdo>>,
    Common.ITransposable<IIntervalClass<TEdo>, IChordClassBS<TEdo>>,
    IComparable<IChordClassBS<TEdo>>,
    IEquatable<IChordClassBS<TEdo>>
    where TEdo : IEdo<TEdo> {
    #region Implementation

    IChordClassBS<TEdo> Common.ITransposable<
            IIntervalClass<TEdo>,
            IChordClassBS<TEdo>>
        .Transpose(
            IIntervalClass<TEdo> interval
        ) {
        return Transpose(interval);
    }

    /// <summary>
    /// Tones, bass and soprano are each transposed by the same interval, so both voices keep their
    /// place relative to the tones.
    /// </summary>
    new public IChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval) {
        return ChordClassBS<TEdo>.New(
            ToneClasses.Select(p => ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)p).Transpose(interval)),
            ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)BassClass).Transpose(interval),
            ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)SopranoClass).Transpose(interval));
    }

    #endregion

    /// <summary>
    /// Measures every tone, the bass and the soprano from the bass.
    /// </summary>
    new public IRelativeChordClassBS<TEdo> RelativelyToBass() {
        return RelativelyTo(BassClass);
    }

    /// <summary>
    /// Same as above but measured from the soprano, so the soprano maps to the interval from itself
    /// to itself.
    /// </summary>
    new public IRelativeChordClassBS<TEdo> RelativelyToSoprano() {
        return RelativelyTo(SopranoClass);
    }

    /// <summary>
    /// Every tone, the bass and the soprano go through the same pitch's GetIntervalTo, giving a
    /// relative chord class that keeps both voices.
    /// </summary>
    new public IRelativeChordClassBS<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) {
        return RelativeChordClassBS<TEdo>.New(
            ToneClasses.Select(((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo),
            ((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo(BassClass),
            ((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo(SopranoClass));
    }

    /// <summary>
    /// Replaces the bass and keeps the current soprano, overriding the inherited SetBass that would
    /// drop the soprano.
    /// </summary>
    new public IChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass) {
        return ChordClassBS<TEdo>.New(ToneClasses, bass, SopranoClass);
    }

    /// <summary>
    /// Replaces the soprano and keeps the current bass.
    /// </summary>
    new public IChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) {
        return ChordClassBS<TEdo>.New(ToneClasses, BassClass, soprano);
    }

    /// <summary>
    /// Delegates to the bass-and-soprano singleton comparers, so this shape is ordered and compared
    /// with its own rules.
    /// </summary>
    int IComparable<IChordClassBS<TEdo>>.CompareTo(IChordClassBS<TEdo>? other) {
        return ChordClassBSComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IChordClassBS<TEdo>>.Equals(IChordClassBS<TEdo>? other) {
        return ChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
