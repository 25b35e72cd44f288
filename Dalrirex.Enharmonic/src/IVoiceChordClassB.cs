/*
 * Adds a marked bass class to a chord class of pitch classes. Members read the tone classes
 * through the IVoiceChordClass<TEdo> view and carry BassClass into each chord they build. Adding a
 * root or a soprano therefore yields a class with two marks, and ordering and equality use
 * bass-aware shared comparers.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordClassB<TEdo>
    : IVoiceChordClass<TEdo>,
        IChordClassB<TEdo>,
        Common.IVoiceChordClassB<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IVoiceChordClassB<TEdo>>,
        IComparable<IVoiceChordClassB<TEdo>>,
        IEquatable<IVoiceChordClassB<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Reads the bass through the Common bass view, so the implementing class has to supply it
    /// there.
    /// </summary>
    new IPitchClass<TEdo> BassClass
        => ((Common.IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

    IVoiceChordClassB<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassB<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval)
        => Transpose(interval);

    /// <summary>
    /// The bass is moved by the same interval as the tone classes, so it stays in step with the
    /// other tones after transposing.
    /// </summary>
    new IVoiceChordClassB<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => VoiceChordClassB<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval));

    /// <summary>
    /// Keeps the existing bass and adds the root, giving a class marked with both.
    /// </summary>
    new IVoiceChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root)
        => VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, root);

    /// <summary>
    /// Keeps the existing bass and adds the soprano, giving a class marked with both.
    /// </summary>
    new IVoiceChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> sopranoClass)
        => VoiceChordClassBS<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, sopranoClass);

    int IComparable<IVoiceChordClassB<TEdo>>.CompareTo(IVoiceChordClassB<TEdo> other)
        => VoiceChordClassBComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClassB<TEdo>>.Equals(IVoiceChordClassB<TEdo> other)
        => VoiceChordClassBEqualityComparer<TEdo>.Instance.Equals(this, other);
}
