/*
 * Gives the spelled voice chord class that has both a bass and a soprano its default behaviour as
 * interface methods. Transpose moves every tone class, the bass and the soprano by the same
 * interval class. SetBass and SetSoprano replace one of the two and keep the rest. All three build
 * their result through VoiceChordClassBS.New. Ordering and equality go to shared comparer
 * singletons.
 */
using System;
using System.Linq;

using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Spelling;

using Dalrirex.Core;

namespace Dalrirex.Spelled
{
    public interface IVoiceChordClassBS<TEdo>
    : Enharmonic.IVoiceChordClassBS<TEdo>, IVoiceChordClassB<TEdo>, IVoiceChordClassS<TEdo>, IChordClassBS<TEdo>,
      Common.IVoiceChordClassBS<IPitchClass<TEdo>>,
      ITransposable<IIntervalClass<TEdo>, IVoiceChordClassBS<TEdo>>,
      IComparable<IVoiceChordClassBS<TEdo>>, IEquatable<IVoiceChordClassBS<TEdo>>
	where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Routes the generic ITransposable call to the Transpose below, so both ways of calling
        /// give the same kind of result.
        /// </summary>
        IVoiceChordClassBS<TEdo> ITransposable<IIntervalClass<TEdo>, IVoiceChordClassBS<TEdo>>.Transpose(IIntervalClass<TEdo> interval)
            => Transpose(interval);

        /// <summary>
        /// Bass and soprano are shifted separately from ToneClasses and passed on as their own
        /// arguments.
        /// </summary>
        new IVoiceChordClassBS<TEdo> Transpose(IIntervalClass<TEdo> interval)
            => VoiceChordClassBS<TEdo>.New(
                ((IVoiceChordClass<TEdo>)this).ToneClasses
                    .Select(p => p.Transpose(interval)),
                ((IVoiceChordClassB<TEdo>)this).BassClass.Transpose(interval),
                ((IVoiceChordClassS<TEdo>)this).SopranoClass.Transpose(interval));

        new IVoiceChordClassBS<TEdo> SetBass(IPitchClass<TEdo> bass)
            => VoiceChordClassBS<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, bass, ((IVoiceChordClassS<TEdo>)this).SopranoClass);

        new IVoiceChordClassBS<TEdo> SetSoprano(IPitchClass<TEdo> soprano)
            => VoiceChordClassBS<TEdo>.New(((IVoiceChordClass<TEdo>)this).ToneClasses, ((IVoiceChordClassB<TEdo>)this).BassClass, soprano);

        /// <summary>
        /// Ordering is decided by the comparer singleton, not by the type that implements this
        /// interface.
        /// </summary>
        int IComparable<IVoiceChordClassBS<TEdo>>.CompareTo(IVoiceChordClassBS<TEdo> other)
            => VoiceChordClassBSComparer<TEdo>.Instance.Compare(this, other);

        bool IEquatable<IVoiceChordClassBS<TEdo>>.Equals(IVoiceChordClassBS<TEdo> other)
            => VoiceChordClassBSEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}
