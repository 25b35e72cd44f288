/*
 * Extends the EDO chord class with a bass. Transposition, relative conversion and the setters keep
 * the bass in step with the tones and return bass-bearing chord classes. The typed BassClass is
 * bridged to the continuous IGetBassClass view. SetBass is not re-declared here, so the inherited
 * IChordClass version applies: it builds a new bass-only chord class from the tones. Comparison
 * and equality go to the bass-aware singleton comparers.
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
public interface IChordClassB<TEdo> :
    Continuous.IChordClassB,
    IChordClass<TEdo>,
    Common.IChordClassB<IPitchClass<TEdo>>,
    Common.ITransposable<IIntervalClass<TEdo>, IChordClassB<TEdo>>,
    IComparable<IChordClassB<TEdo>>,
    IEquatable<IChordClassB<TEdo>>
    where TEdo : IEdo<TEdo> {
    #region Implementation

    /// <summary>
    /// Exposes the typed bass to callers using the continuous pitch-class view.
    /// </summary>
    Continuous.IPitchClass Common.IGetBassClass<Continuous.IPitchClass>.BassClass {
        get {
            return BassClass;
        }
    }

    /// <summary>
    /// Casts to reach the implementer's IGetBassClass member; an unqualified BassClass here would
    /// call this property recursively.
    /// </summary>
    new public IPitchClass<TEdo> BassClass {
        get {
            return ((Common.IGetBassClass<IPitchClass<TEdo>>)this).BassClass;
        }
    }

    IChordClassB<TEdo> Common.ITransposable<
            IIntervalClass<TEdo>,
            IChordClassB<TEdo>>
        .Transpose(
            IIntervalClass<TEdo> interval
        ) {
        return Transpose(interval);
    }

    /// <summary>
    /// Tones and bass are moved by the same interval, so the bass keeps the same relation to the
    /// tones after transposition.
    /// </summary>
    new public IChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval) {
        return ChordClassB<TEdo>.New(
            ToneClasses.Select(p => ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)p).Transpose(interval)),
            ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)BassClass).Transpose(interval));
    }

    #endregion

    /// <summary>
    /// The result holds the interval from the bass to each tone. The bass itself maps to the
    /// interval from the bass to itself.
    /// </summary>
    new public IRelativeChordClassB<TEdo> RelativelyToBass() {
        return RelativelyTo(BassClass);
    }

    /// <summary>
    /// The tones and the bass are mapped through the same pitch's GetIntervalTo, so the result
    /// stays consistent with the chord's bass.
    /// </summary>
    new public IRelativeChordClassB<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) {
        return RelativeChordClassB<TEdo>.New(
            ToneClasses.Select(((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo),
            ((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo(BassClass));
    }

    /// <summary>
    /// Keeps the current bass and adds the root, yielding a chord class that carries both.
    /// </summary>
    new public IChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root) {
        return ChordClassRB<TEdo>.New(ToneClasses, BassClass, root);
    }

    /// <summary>
    /// Keeps the current bass and adds the soprano, so the result carries both.
    /// </summary>
    new public IChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) {
        return ChordClassBS<TEdo>.New(ToneClasses, BassClass, soprano);
    }

    /// <summary>
    /// Compares as bass-bearing chord classes via the bass-aware singleton comparer, rather than
    /// the plain chord-class one.
    /// </summary>
    int IComparable<IChordClassB<TEdo>>.CompareTo(IChordClassB<TEdo>? other) {
        return ChordClassBComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IChordClassB<TEdo>>.Equals(IChordClassB<TEdo>? other) {
        return ChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
