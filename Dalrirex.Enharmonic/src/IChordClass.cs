/*
 * Default interface members give every EDO chord class transposition, conversion to intervals
 * relative to a pitch, and ways to attach a root, bass or soprano. Each of these builds a new
 * chord class through a factory New rather than changing this one. ToneClasses is re-declared with
 * the TEdo-typed element and bridged to the continuous view. Comparison and equality route to the
 * singleton chord-class comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

/// <summary>
///     An interface for chord classes with pitch classes from an <see cref="IEdFamily{TEdo}" />.
/// </summary>
/// <typeparam name="TEdo">The type of <see cref="IEdo{TEdo}" /> of the <see cref="IEdFamily{TEdo}" />.</typeparam>
public interface IChordClass<TEdo> : IChordClass, Common.IChordClass<IPitchClass<TEdo>>, Common.ITransposable<IIntervalClass<TEdo>, IChordClass<TEdo>>, IComparable<IChordClass<TEdo>>, IEquatable<IChordClass<TEdo>>
    where TEdo : IEdo<TEdo> {
    #region Implementation

    /// <summary>
    /// Returns the TEdo-typed collection through IReadOnlyCollection's covariance, so the
    /// continuous view and the typed view share the same tones.
    /// </summary>
    IReadOnlyCollection<Continuous.IPitchClass> Common.IChordClass<Continuous.IPitchClass>.ToneClasses {
        get {
            return ToneClasses;
        }
    }

    /// <summary>
    /// The cast reaches the Common.IChordClass member that the implementing class supplies. Without
    /// it, the name ToneClasses here would resolve to this property and call itself.
    /// </summary>
    public new IReadOnlyCollection<IPitchClass<TEdo>> ToneClasses {
        get {
            return ((Common.IChordClass<IPitchClass<TEdo>>)this).ToneClasses;
        }
    }

    /// <summary>
    /// Makes a linear scan with the continuous pitch-class equality comparer: one comparison per
    /// tone, and false for a chord with no tones.
    /// </summary>
    bool Common.IChordClass<Continuous.IPitchClass>.Contains(Continuous.IPitchClass pitchClass) {
        return ToneClasses.Any(t => PitchClassEqualityComparer.Instance.Equals(t, pitchClass));
    }

    IChordClass<TEdo> Common.ITransposable<IIntervalClass<TEdo>, IChordClass<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval) {
        return Transpose(interval);
    }

    /// <summary>
    /// Transposes each tone by the same interval and builds a plain chord class from the results.
    /// No bass or soprano is carried over here; IChordClassB and IChordClassBS declare their own
    /// Transpose that does.
    /// </summary>
    new public IChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval) {
        return ChordClass<TEdo>.New(ToneClasses.Select(p => ((Common.ITransposable<IIntervalClass<TEdo>, IPitchClass<TEdo>>)p).Transpose(interval)));
    }

    #endregion

    /// <summary>
    /// Maps each tone to the interval from pitch to that tone, using pitch's GetIntervalTo. It then
    /// wraps those intervals as a relative chord class, so pitch itself, if present, maps to the
    /// interval from pitch to itself.
    /// </summary>
    public new IRelativeChordClass<TEdo> RelativelyTo(IPitchClass<TEdo> pitch) {
        return RelativeChordClass<TEdo>.New(ToneClasses.Select(((Common.IIntervalGSpace<IPitchClass<TEdo>, IIntervalClass<TEdo>>)pitch).GetIntervalTo));
    }

    /// <summary>
    /// SetRoot, SetBass and SetSoprano copy the tones into a new chord class together with the
    /// given extra pitch class. Nothing here checks that it is one of the tones.
    /// </summary>
    new public IChordClassR<TEdo> SetRoot(IPitchClass<TEdo> root) {
        return ChordClassR<TEdo>.New(ToneClasses, root);
    }

    new public IChordClassB<TEdo> SetBass(IPitchClass<TEdo> bass) {
        return ChordClassB<TEdo>.New(ToneClasses, bass);
    }

    new public IChordClassS<TEdo> SetSoprano(IPitchClass<TEdo> soprano) {
        return ChordClassS<TEdo>.New(ToneClasses, soprano);
    }

    /// <summary>
    /// Ordering and equality both delegate to singleton comparers, so the rules live in one place
    /// for all implementers.
    /// </summary>
    int IComparable<IChordClass<TEdo>>.CompareTo(IChordClass<TEdo>? other) {
        return ChordClassComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IChordClass<TEdo>>.Equals(IChordClass<TEdo>? other) {
        return ChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
