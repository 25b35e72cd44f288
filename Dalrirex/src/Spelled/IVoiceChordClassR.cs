/*
 * Models a spelled chord class with a root: the default interface members give it transposition, a
 * way to add a bass, ordering and equality. Transpose rebuilds the chord through
 * VoiceChordClassR.New, shifting every tone class and the root by the same interval. Ordering and
 * equality go to shared singleton comparers.
 */
using System;
using System.Linq;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordClassR<TEdo>
        : Enharmonic.IVoiceChordClassR<TEdo>, IVoiceChordClass<TEdo>, IChordClassR<TEdo>,
        Common.IVoiceChordClassR<IPitchClass<TEdo>>,
        ITransposable<IIntervalClass<TEdo>, IVoiceChordClassR<TEdo>>,
        IComparable<IVoiceChordClassR<TEdo>>, IEquatable<IVoiceChordClassR<TEdo>>
        where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Reads the root through the IGetRoot view of this object.
        /// </summary>
        IPitchClass<TEdo> Root => ((IGetRoot<IPitchClass<TEdo>>)this).Root;

        /// <summary>
        /// Forwards to the new Transpose so both ways of calling give the same chord.
        /// </summary>
        IVoiceChordClassR<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassR<TEdo>>.Transpose(
            IIntervalClass<TEdo> interval) => Transpose(interval);

        /// <summary>
        /// The root moves with the tones, so it stays the same chord member after transposing.
        /// </summary>
        new IVoiceChordClassR<TEdo> Transpose(IIntervalClass<TEdo> interval) =>
            VoiceChordClassR<TEdo>.New(
                ((IVoiceChordClass<TEdo>)this).ToneClasses.Select(p => p.Transpose(interval)),
                Root.Transpose(interval));

        /// <summary>
        /// Keeps the tone classes and the root unchanged and only adds the bass pitch class.
        /// </summary>
        new IVoiceChordClassRB<TEdo> SetBass(IPitchClass<TEdo> bass) =>
            VoiceChordClassRB<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, Root);

        int IComparable<IVoiceChordClassR<TEdo>>.CompareTo(
                IVoiceChordClassR<TEdo> other) =>
            VoiceChordClassRComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IVoiceChordClassR<TEdo>>.Equals(
                IVoiceChordClassR<TEdo> other) =>
            VoiceChordClassREqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
