/*
 * Adds a root interval to a chord class made of intervals, with default methods that rebuild it
 * rather than change it. Transpose and RelativelyTo apply the same operation to every tone and to
 * the root, which keeps the root aligned with the tones. The new members hide those of
 * IRelativeChordClass, so their results keep a root.
 */
using System;
using System.Linq;
using Fraction = Dalrirex.Infra.Fraction;

namespace Dalrirex.Continuous;

public interface IRelativeChordClassR :
    IRelativeChordClass,
    Common.IChordClassR<IIntervalClass>,
    Common.ITransposable<IIntervalClass, IRelativeChordClassR>,
    IComparable<IRelativeChordClassR>,
    IEquatable<IRelativeChordClassR>
{
    IRelativeChordClassR Common.ITransposable<IIntervalClass, IRelativeChordClassR>.Transpose(IIntervalClass interval)
    {
        return RelativeChordClassR.New(
            ToneClasses.Select(p => p.Transpose(interval)),
            Root.Transpose(interval));
    }
    /// <summary>
    /// Turns the intervals into pitch classes by transposing pitch by each one, and does the same
    /// for the root, giving an IChordClassR anchored at pitch.
    /// </summary>
    public new IChordClassR AbsolutelyFrom(IPitchClass pitch)
    {
        return ChordClassR.New(ToneClasses.Select(pitch.Transpose), pitch.Transpose(Root));
    }

    public new IRelativeChordClassR RelativelyToRoot()
    {
        return RelativelyTo(Root);
    }

    public new IRelativeChordClassR RelativelyTo(IIntervalClass pitch)
    {
        return RelativeChordClassR.New(
            ToneClasses.Select(pitch.GetIntervalTo),
            pitch.GetIntervalTo(Root));
    }

    /// <summary>
    /// Replaces the root and keeps the tones. SetBass below keeps both the tones and the root and
    /// adds a bass.
    /// </summary>
    public new IRelativeChordClassR SetRoot(IIntervalClass root)
    {
        return RelativeChordClassR.New(this.ToneClasses, root);
    }

    public new IRelativeChordClassRB SetBass(IIntervalClass bass)
    {
        return RelativeChordClassRB.New(this.ToneClasses, bass, this.Root);
    }

    int IComparable<IRelativeChordClassR>.CompareTo(IRelativeChordClassR? other) => 
        IntervalChordClassRComparer.Instance.Compare(this, other);
    bool IEquatable<IRelativeChordClassR>.Equals(IRelativeChordClassR? other) => 
        IntervalChordClassREqualityComparer.Instance.Equals(this, other);
}
