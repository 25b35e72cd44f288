/*
 * Defines a spelled chord made of pitch classes, with a bass pitch class and a soprano given as a
 * concrete pitch. Its default members never change the receiver: setters and transposition build a
 * fresh value through the VoiceChordClassBSx factory. Ordering and equality are handed to shared
 * comparer instances, so the comparison logic lives in one place.
 */
using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Enharmonic;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
    
    public interface IVoiceChordClassBSx<TEdo>
        : Dalrirex.Enharmonic.IVoiceChordClassBSx<TEdo>,
        IVoiceChordClassBS<TEdo>,
        IChordClassBSx<TEdo>,
        Dalrirex.Common.IVoiceChordClassBSx<IPitch<TEdo>, IPitchClass<TEdo>>,
        ITransposable<IInterval<TEdo>, IVoiceChordClassBSx<TEdo>>,
        IComparable<IVoiceChordClassBSx<TEdo>>,
        IEquatable<IVoiceChordClassBSx<TEdo>>
        where TEdo : Core.IEdo<TEdo>
    {
        /// <summary>
        /// Keeps the current tone classes and soprano and replaces only the bass class.
        /// </summary>
        public IVoiceChordClassBSx<TEdo> SetBass(IPitchClass<TEdo> bass)
            => VoiceChordClassBSx<TEdo>.New(ToneClasses, bass, Soprano);
        public IVoiceChordClassBSx<TEdo> SetSoprano(IPitch<TEdo> soprano)
            => VoiceChordClassBSx<TEdo>.New(ToneClasses, BassClass, soprano);
        /// <summary>
        /// The explicit generic member forwards to the typed Transpose below, so callers through
        /// ITransposable get the same result.
        /// </summary>
        IVoiceChordClassBSx<TEdo> ITransposable<
            IInterval<TEdo>,
            IVoiceChordClassBSx<TEdo>
        >.Transpose(IInterval<TEdo> interval)
            => Transpose(interval);
        /// <summary>
        /// Moves each tone class, the bass class and the soprano pitch by the same interval, then
        /// rebuilds the chord through the factory.
        /// </summary>
        new IVoiceChordClassBSx<TEdo> Transpose(IInterval<TEdo> interval)
            => VoiceChordClassBSx<TEdo>.New(
                ToneClasses.Select(p => p.Transpose(interval)),
                BassClass.Transpose(interval),
                Soprano.Transpose(interval));
        /// <summary>
        /// Delegates to the singleton comparers, so interface-level sorting and equality match
        /// direct comparer use.
        /// </summary>
        int IComparable<IVoiceChordClassBSx<TEdo>>.CompareTo(IVoiceChordClassBSx<TEdo>? other)
            => VoiceChordClassBSxComparer<TEdo>.Instance.Compare(this, other);
        bool IEquatable<IVoiceChordClassBSx<TEdo>>.Equals(IVoiceChordClassBSx<TEdo>? other)
            => VoiceChordClassBSxEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
