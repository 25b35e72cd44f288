/*
 * Keeps a keyboard chord as two hands. The base class receives both hands' pitches joined, while
 * LeftHand and RightHand each hold one hand sorted by ToneComparer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;


[DebuggerDisplay("{ToString()}")]
public abstract class KeyboardChordBase<TPtch> : ChordBase<TPtch>, IKeyboardChord<TPtch>
{
    public IReadOnlyList<TPtch> LeftHand { get; }

    public IReadOnlyList<TPtch> RightHand { get; }


    public KeyboardChordBase(IEnumerable<TPtch> leftHand, IEnumerable<TPtch> rightHand) : base(leftHand.Concat(rightHand))
    {
        // The inputs are enumerated again after Concat in the base call, so they must give the
        // same items each time.
        LeftHand = leftHand.Order(ToneComparer).ToArray();
        RightHand = rightHand.Order(ToneComparer).ToArray();
    }


    public override string ToString()
    {
        string lhs = string.Join(" ", LeftHand.Select(t => t.ToString()));
        string rhs = string.Join(" ", RightHand.Select(t => t.ToString()));
        // The left hand comes before the bar and the right hand after it.
        return $"[ {lhs} | {rhs} ]";
    }
}
