/*
 * Default members for a chord made of interval classes with no root, bass or soprano.
 * Transposition, rebasing and the absolute form each map every tone class and wrap the result in a
 * new chord class. SetRoot, SetBass and SetSoprano copy the same tone classes into the variant
 * that also records that one marked tone. Membership, ordering and equality all go through the
 * interval-class comparer singletons.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    /// <summary>
    /// A chord-context in terms of interval class types.
    /// </summary>
    public interface IRelativeChordClass : IChordClass<IIntervalClass>, ITransposable<IIntervalClass, IRelativeChordClass>,
        IComparable<IRelativeChordClass>, IEquatable<IRelativeChordClass>
    {
        public new IReadOnlyCollection<IIntervalClass> ToneClasses => ((IChordClass<IIntervalClass>)this).ToneClasses;

        /// <summary>
        /// Tone classes match by IntervalClassEqualityComparer, so the test holds for any equal
        /// class, not just the same instance.
        /// </summary>
        bool IChordClass<IIntervalClass>.Contains(IIntervalClass pitchClass)
            => (from t in ToneClasses where IntervalClassEqualityComparer.Instance.Equals(t, pitchClass) select t).Any();

        IRelativeChordClass ITransposable<IIntervalClass, IRelativeChordClass>.Transpose(IIntervalClass interval)
            => Transpose(interval);

        new IRelativeChordClass Transpose(IIntervalClass interval)
            => RelativeChordClass.New(from p in ToneClasses select p.Transpose(interval));

        IChordClass AbsolutelyFrom(IPitchClass pitch)
            => ChordClass.New(ToneClasses.Select(pitch.Transpose));

        /// <summary>
        /// Each tone class becomes the interval from the given class to it, so the chord is seen
        /// from that class.
        /// </summary>
        IRelativeChordClass RelativelyTo(IIntervalClass interval)
            => RelativeChordClass.New(from p in ToneClasses select interval.GetIntervalTo(p));

        IRelativeChordClassR SetRoot(IIntervalClass root)
            => RelativeChordClassR.New(ToneClasses, root);

        IRelativeChordClassB SetBass(IIntervalClass bass)
            => RelativeChordClassB.New(ToneClasses, bass);

        IRelativeChordClassS SetSoprano(IIntervalClass soprano)
            => new RelativeChordClassS(ToneClasses, soprano);

        int IComparable<IRelativeChordClass>.CompareTo(IRelativeChordClass other) => RelativeChordClassComparer.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordClass>.Equals(IRelativeChordClass other) => RelativeChordClassEqualityComparer.Instance.Equals(this, other);
    }
}
