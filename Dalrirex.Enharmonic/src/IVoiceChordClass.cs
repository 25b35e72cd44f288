/*
 * Gives a chord class of pitch classes its default members, with the tone classes read from the
 * Common chord-class view. Transposing maps every class and rebuilds through
 * VoiceChordClass<TEdo>.New. SetRoot, SetBass and SetSoprano pass the same tone classes, plus one
 * marked class, to the matching factory. Comparison and equality go through shared comparer
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordClass<TEdo>
    : IChordClass<TEdo>,
        Common.IVoiceChordClass<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IVoiceChordClass<TEdo>>,
        IComparable<IVoiceChordClass<TEdo>>,
        IEquatable<IVoiceChordClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    new IReadOnlyCollection<IPitchClass<TEdo>> ToneClasses
        => ((Common.IChordClass<IPitchClass<TEdo>>)this).ToneClasses;

    IVoiceChordClass<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClass<TEdo>>.Transpose(
        IIntervalClass<TEdo> interval)
        => Transpose(interval);

    /// <summary>
    /// New recomputes and validates the equivalence ratio, so the transposed chord is checked again
    /// rather than reusing this chord's ratio.
    /// </summary>
    new IVoiceChordClass<TEdo> Transpose(IIntervalClass<TEdo> interval)
        => VoiceChordClass<TEdo>.New(ToneClasses.Select(p => p.Transpose(interval)));

    /// <summary>
    /// This chord is left as it is; the result wraps the same tone classes with the root marked.
    /// </summary>
    new IVoiceChordClassR<TEdo> SetRoot(IPitchClass<TEdo> root)
        => VoiceChordClassR<TEdo>.New(ToneClasses, root);

    new IVoiceChordClassB<TEdo> SetBass(IPitchClass<TEdo> bassClass)
        => VoiceChordClassB<TEdo>.New(ToneClasses, bassClass);

    new IVoiceChordClassS<TEdo> SetSoprano(IPitchClass<TEdo> sopranoClass)
        => VoiceChordClassS<TEdo>.New(ToneClasses, sopranoClass);

    int IComparable<IVoiceChordClass<TEdo>>.CompareTo(IVoiceChordClass<TEdo> other)
        => VoiceChordClassComparer<TEdo>.Instance.Compare(this, other);

    bool IEquatable<IVoiceChordClass<TEdo>>.Equals(IVoiceChordClass<TEdo> other)
        => VoiceChordClassEqualityComparer<TEdo>.Instance.Equals(this, other);
}
