/*
 * Adds a root class to the interval-class chord and carries it through every operation.
 * Transposition, rebasing and the absolute form map the root along with the tone classes, and
 * rebasing on the root gives the chord as seen from it. SetBass keeps the root and yields the
 * root-and-bass variant, and comparison uses the IntervalChordClassR singletons.
 */
using System;
using System.Linq;
using Dalrirex.Common;

namespace Dalrirex.Generic
{
    /// <summary>
    /// A chord context in terms of interval class types.
    /// </summary>
    public interface IRelativeChordClassR : IRelativeChordClass, IChordClassR<IIntervalClass>, IGetRoot<IIntervalClass>,
        ITransposable<IIntervalClass, IRelativeChordClassR>, IComparable<IRelativeChordClassR>, IEquatable<IRelativeChordClassR>
    {
        /// <summary>
        /// Reads the root through the IGetRoot view, so the implementing class supplies the single
        /// stored value.
        /// </summary>
        new IIntervalClass Root { get => ((IGetRoot<IIntervalClass>)this).Root; }
 
        // Transposition
        IRelativeChordClassR ITransposable<IIntervalClass, IRelativeChordClassR>.Transpose(IIntervalClass interval) =>
            Transpose(interval);

        new IRelativeChordClassR Transpose(IIntervalClass interval) =>
            RelativeChordClassR.New(from p in this.ToneClasses select p.Transpose(interval),
                Root.Transpose(interval));

        IChordClassR AbsolutelyFrom(IPitchClass pitch) =>
            ChordClassR.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(Root));

        IRelativeChordClassR RelativelyToRoot() => RelativelyTo(Root);
        new IRelativeChordClassR RelativelyTo(IIntervalClass pitch) =>
            RelativeChordClassR.New(from p in ToneClasses select pitch.GetIntervalTo(p), pitch.GetIntervalTo(Root));

        new IRelativeChordClassR SetRoot(IIntervalClass root) => RelativeChordClassR.New(ToneClasses, root);
        /// <summary>
        /// The new bass goes second and the current root third, the same order SetRoot uses in the
        /// bass-marked chord.
        /// </summary>
        new IRelativeChordClassRB SetBass(IIntervalClass bass) => RelativeChordClassRB.New(ToneClasses, bass, Root);
        
        // Comparison
        int IComparable<IRelativeChordClassR>.CompareTo(IRelativeChordClassR other) =>
            IntervalChordClassRComparer.Instance.Compare(this, other);
        
        bool IEquatable<IRelativeChordClassR>.Equals(IRelativeChordClassR other) =>
            IntervalChordClassREqualityComparer.Instance.Equals(this, other);
    }
}
