/*
 * Extends the rooted chord with a bass class. Transposing moves tones, bass and root together, and
 * SetRoot and SetBass each swap one of the two while copying the rest. Every call builds a new
 * VoiceChordClassRB through New, whose argument order is tones, bass, root. Comparison and
 * equality go to RB-specific singleton comparers.
 */
using System;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordClassRB<TEdo> :
    IVoiceChordClassR<TEdo>, IVoiceChordClassB<TEdo>, IChordClassRB<TEdo>,
    Dalrirex.Common.IVoiceChordClassRB<IPitchClass<TEdo>>,
    ITransposable<IIntervalClass<TEdo>, IVoiceChordClassRB<TEdo>>,
    IComparable<IVoiceChordClassRB<TEdo>>, IEquatable<IVoiceChordClassRB<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// Read through the IGetBassClass view, so the implementing class decides which bass is
    /// returned.
    /// </summary>
    new IPitchClass<TEdo> BassClass => ((IGetBassClass<IPitchClass<TEdo>>)this).BassClass;

    IVoiceChordClassRB<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassRB<TEdo>>.Transpose(IIntervalClass<TEdo> interval) => Transpose(interval);

    new IVoiceChordClassRB<TEdo> Transpose(IIntervalClass<TEdo> interval)
    {
        // All three parts move by the same interval, so the bass and root keep their positions
        // relative to the tones.
        return VoiceChordClassRB<TEdo>.New(
            ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
            BassClass.Transpose(interval),
            ((IVoiceChordClassR<TEdo>)this).Root.Transpose(interval));
    }

    new IVoiceChordClassRB<TEdo> SetRoot(IPitchClass<TEdo> root)
    {
        // Keeps the current bass; only the root is replaced.
        return VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, BassClass, root);
    }

    new IVoiceChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass)
    {
        // The root is read through the IVoiceChordClassR view, so that interface's Root member
        // supplies the value that is kept.
        return VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, ((IVoiceChordClassR<TEdo>)this).Root);
    }

    int IComparable<IVoiceChordClassRB<TEdo>>.CompareTo(IVoiceChordClassRB<TEdo>? other)
    {
        // Uses the RB comparer, so the bass is part of the ordering.
        return VoiceChordClassRBComparer<TEdo>.Instance.Compare(this, other);
    }

    bool IEquatable<IVoiceChordClassRB<TEdo>>.Equals(IVoiceChordClassRB<TEdo>? other)
    {
        return VoiceChordClassRBEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
