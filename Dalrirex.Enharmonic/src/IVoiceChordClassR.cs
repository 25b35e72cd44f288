/*
 * Gives chords of pitch classes with a root their shared behaviour. Transposing moves every tone
 * class and the root by one interval into a new VoiceChordClassR. Setting a bass keeps the tones
 * and root and returns a VoiceChordClassRB. Ordering and equality go to singleton comparers, and
 * none of these methods changes the chord itself.
 */
using System;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordClassR<TEdo> :
    IVoiceChordClass<TEdo>, IChordClassR<TEdo>,
    Dalrirex.Common.IVoiceChordClassR<IPitchClass<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IVoiceChordClassR<TEdo>>,
    IComparable<IVoiceChordClassR<TEdo>>, IEquatable<IVoiceChordClassR<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Read through the IGetRoot view, so the implementing class's explicit IGetRoot member
    /// supplies the value.
    /// </summary>
    new IPitchClass<TEdo> Root => ((IGetRoot<IPitchClass<TEdo>>)this).Root;

    /// <summary>
    /// Routes the generic ITransposable call to the Transpose below, so both views give the same
    /// result.
    /// </summary>
    IVoiceChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassR<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

    new IVoiceChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        // Tones and root move by the same interval, so the root keeps its place among the tones.
        return VoiceChordClassR<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)), Root.Transpose(interval));
    }

    new IVoiceChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass)
    {
        // Only the bass is new; tones and root pass through unchanged.
        return VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, Root);
    }

    int IComparable<IVoiceChordClassR<TEdo>>.CompareTo(IVoiceChordClassR<TEdo>? other)
    {
        // Every implementing class is ordered by the one shared comparer, so mixed implementations
        // compare consistently.
        return VoiceChordClassRComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IVoiceChordClassR<TEdo>>.Equals(IVoiceChordClassR<TEdo>? other)
    {
        return VoiceChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
