/*
 * Adds a soprano class to the bass-marked interval-class chord. Every transformation maps the tone
 * classes, the bass and the soprano together through RelativeChordClassBS.New, so all three move
 * in step. The chord can be rebased on either its bass or its soprano. SetBass and SetSoprano
 * replace one marker and keep the other, and ordering and equality use the BS singleton comparers.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    /// <summary>
    /// A chord-context in terms of interval class types.
    /// </summary>
    public interface IRelativeChordClassBS : IRelativeChordClassB, IRelativeChordClassS, IChordClassBS<IIntervalClass>,
        ITransposable<IIntervalClass, IRelativeChordClassBS>, IComparable<IRelativeChordClassBS>, IEquatable<IRelativeChordClassBS>
    {
        IRelativeChordClassBS ITransposable<IIntervalClass, IRelativeChordClassBS>.Transpose(IIntervalClass interval)
            => Transpose(interval);

        new IRelativeChordClassBS Transpose(IIntervalClass interval)
            => RelativeChordClassBS.New(
                (from p in ToneClasses select p.Transpose(interval)),
                BassClass.Transpose(interval),
                SopranoClass.Transpose(interval));

        /// <summary>
        /// Each interval class is applied to the given pitch class, giving pitch classes for the
        /// tones, the bass and the soprano, passed in that order.
        /// </summary>
        IChordClassBS AbsolutelyFrom(IPitchClass pitch) =>
            ChordClassBS.New(ToneClasses.Select(pitch.Transpose),
                pitch.Transpose(BassClass), pitch.Transpose(SopranoClass));

        IRelativeChordClassBS RelativelyToBass() => RelativelyTo(BassClass);
        IRelativeChordClassBS RelativelyToSoprano() => RelativelyTo(SopranoClass);
        new IRelativeChordClassBS RelativelyTo(IIntervalClass interval)
            => RelativeChordClassBS.New((from p in ToneClasses select interval.GetIntervalTo(p)),
                interval.GetIntervalTo(BassClass), interval.GetIntervalTo(SopranoClass));

        /// <summary>
        /// Replacing one marker leaves the tone classes as they are, and the new bass is not added
        /// to them here.
        /// </summary>
        new IRelativeChordClassBS SetBass(IIntervalClass bass) => RelativeChordClassBS.New(ToneClasses, bass, SopranoClass);
        new IRelativeChordClassBS SetSoprano(IIntervalClass soprano) => RelativeChordClassBS.New(ToneClasses, BassClass, soprano);

        int IComparable<IRelativeChordClassBS>.CompareTo(IRelativeChordClassBS other) =>
            RelativeChordClassBSComparer.Instance.Compare(this, other);
        
        bool IEquatable<IRelativeChordClassBS>.Equals(IRelativeChordClassBS other) =>
            RelativeChordClassBSEqualityComparer.Instance.Equals(this, other);
    }
}
