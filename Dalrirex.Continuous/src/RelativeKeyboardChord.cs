/*
 * Concrete keyboard chord of intervals. Left and right hands go separately to KeyboardChordBase,
 * which gets the interval comparers for tone equality and ordering. Construction goes only through
 * New, which returns IRelativeKeyboardChord.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class RelativeKeyboardChord : 
    KeyboardChordBase<IInterval>,
    IRelativeKeyboardChord
{
    protected override IEqualityComparer<IInterval> ToneEqualityComparer => IntervalEqualityComparer.Instance;

    protected override IComparer<IInterval> ToneComparer => IntervalComparer.Instance;


    public static IRelativeKeyboardChord New(IEnumerable<IInterval> leftHand, IEnumerable<IInterval> rightHand) => 
        new RelativeKeyboardChord(leftHand, rightHand);
    
    private RelativeKeyboardChord(IEnumerable<IInterval> leftHand, IEnumerable<IInterval> rightHand) : 
        base(leftHand, rightHand) {}
}
