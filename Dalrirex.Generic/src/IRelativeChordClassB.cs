/*
 * Extends the interval-class chord with a marked bass class and keeps that bass in step with the
 * tones. Transposition, rebasing and the absolute form apply the same operation to the tone
 * classes and to the bass, so a bass that was one of the tones maps to one of the mapped tones.
 * SetRoot adds a root and keeps the bass, and comparison goes to the IntervalChordClassB
 * singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    /// <summary>
    /// A chord context in terms of interval class types.
    /// </summary>
    public interface IRelativeChordClassB : IRelativeChordClass, IChordClassB<IIntervalClass>, IGetBassClass<IIntervalClass>,
        ITransposable<IIntervalClass, IRelativeChordClassB>, IComparable<IRelativeChordClassB>, IEquatable<IRelativeChordClassB>
    {
        new IIntervalClass BassClass { get => ((IGetBassClass<IIntervalClass>)this).BassClass; }

        // Transposition
        IRelativeChordClassB ITransposable<IIntervalClass, IRelativeChordClassB>.Transpose(IIntervalClass interval)
            => Transpose(interval);

        new IRelativeChordClassB Transpose(IIntervalClass interval)
            => RelativeChordClassB.New((from p in this.ToneClasses select p.Transpose(interval)),
                BassClass.Transpose(interval));

        IChordClassB AbsolutelyFrom(IPitchClass pitch)
            => ChordClassB.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(BassClass));
        
        IRelativeChordClassB RelativelyToBass() => RelativelyTo(BassClass);
        /// <summary>
        /// Rebasing on the bass maps the bass to the interval from the bass to itself, which
        /// becomes the new reference point.
        /// </summary>
        new IRelativeChordClassB RelativelyTo(IIntervalClass pitch)
            => RelativeChordClassB.New((from p in ToneClasses select pitch.GetIntervalTo(p)),
                pitch.GetIntervalTo(BassClass));

        /// <summary>
        /// Returns the root-and-bass variant, passing the bass before the root.
        /// </summary>
        new IRelativeChordClassRB SetRoot(IIntervalClass root) => RelativeChordClassRB.New(ToneClasses, BassClass, root);
        new IRelativeChordClassB SetBass(IIntervalClass bass) => RelativeChordClassB.New(ToneClasses, bass);

        // Comparison
        int IComparable<IRelativeChordClassB>.CompareTo(IRelativeChordClassB other) =>
            IntervalChordClassBComparer.Instance.Compare(this, other);

        bool IEquatable<IRelativeChordClassB>.Equals(IRelativeChordClassB other) =>
            IntervalChordClassBEqualityComparer.Instance.Equals(this, other);
    }
}
