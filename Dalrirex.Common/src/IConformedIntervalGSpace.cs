using System;
using System.Linq;
namespace Dalrirex.Common;

/// <summary>
/// Abstract conformed interval space. Interval- and pitch-spaces 
/// (1) are converted to an abstract technical form by removing some aspects peculiar to their optimal form, for example,
/// interval space vs interval group/simple space, or belonging to a particular octave,
/// abstract form is used for some technical processing, for example, to compare two spaces for equivalence
/// (2) receive some convenient properties and methods to simplify analysis and work.
/// </summary>
public interface IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls> :
    IAbstractlyConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>,
    IIntervalGSpace<TPtchCls, TIntvCls>,
    ITransposable<TIntvCls, TPtchCls>,
    IComparable<TPtchCls>,
    IEquatable<TPtchCls>,
    IAbstractlyConformed<TPtch, TPtchCls>,
    IConformed<TPtch, TPtchCls>,
    IGetEquivalenceRatio
    where TPtch : IIntervalGSpace<TPtch, TIntv>
    where TIntv : IIntervalGroup<TIntv>
    where TPtchCls : IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls>
    where TIntvCls : IConformedIntervalGroup<TIntv, TIntvCls> {

    /// <summary>
    /// The reversed comparison sign swaps the roles, so the search runs from other to this while
    /// reusing the same helper.
    /// </summary>
    public TIntv GetSmallestIntervalFrom(TPtchCls other) =>
        GetSmallestIntervalTo(other, this, -CompareTo(other));

    public TIntv GetSmallestIntervalTo(TPtchCls other) =>
        GetSmallestIntervalTo(this, other, CompareTo(other));

    /// <summary>
    /// Both pitch classes are placed in concrete ranges, and the shorter of the two candidate
    /// intervals from fst to snd is picked.
    /// </summary>
    private TIntv GetSmallestIntervalTo(IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls> fst, IConformedIntervalGSpace<TPtch, TIntv, TPtchCls, TIntvCls> snd, int cmp) {
        // Equal classes give a unison at range zero, so no interval has to be measured.
        if (cmp == 0) {
            return GetUnison().SetRange(0);
        }
        (int fstIx, int sndIx) = cmp == 1 ? (0, 1) : (-1, 0);
        var fstTo = fst.SetRange(0).GetIntervalTo(snd.SetRange(fstIx));
        var sndTo = fst.SetRange(0).GetIntervalTo(snd.SetRange(sndIx));
        var fstToAsc = fstTo.Reverse();
        // Ties go to sndTo, which makes the choice deterministic when both directions have the
        // same size.
        return (sndTo.CompareTo(fstToAsc) <= 0) ? sndTo : fstTo;
    }
}
