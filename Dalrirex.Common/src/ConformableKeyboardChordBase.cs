/*
 * Keeps a keyboard chord as two hands. The base class receives both hands joined together, while
 * LeftHand and RightHand each keep that hand's pitches sorted by ToneComparer, with doubled
 * pitches kept.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class ConformableKeyboardChordBase<TPtch, TPtchCls> : ConformableChordBase<TPtch, TPtchCls>, IKeyboardChord<TPtch>
    where TPtch : IAbstractlyConformable<TPtch, TPtchCls>
    where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls>
{
    public IReadOnlyList<TPtch> LeftHand { get; }

    public IReadOnlyList<TPtch> RightHand { get; }


    /// <summary>
    /// Both hand sequences are read once by Concat for the base and again below, so they must give
    /// the same items when enumerated twice.
    /// </summary>
    public ConformableKeyboardChordBase(IEnumerable<TPtch> leftHand, IEnumerable<TPtch> rightHand) : base(leftHand.Concat(rightHand))
    {
        LeftHand = leftHand.Order(ToneComparer).ToArray();
        RightHand = rightHand.Order(ToneComparer).ToArray();
    }


    public override string ToString()
    {
        string lhs = string.Join(" ", LeftHand.Select(t => t!.ToString()));
        string rhs = string.Join(" ", RightHand.Select(t => t!.ToString()));
        // The left hand is printed before the bar and the right hand after it, as in "[ l1 l2 | r1
        // r2 ]".
        return $"[ {lhs} | {rhs} ]";
    }
}
