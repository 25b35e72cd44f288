/*
 * Orders relative keyboard chords by giving KeyboardChordComparerBase the enharmonic interval
 * comparer, which it uses for the voices.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class RelativeKeyboardChordComparer<TEdo>
    : KeyboardChordComparerBase<IRelativeKeyboardChord<TEdo>, IInterval<TEdo>>
    where TEdo : IEdo<TEdo>
{
    protected override IComparer<IInterval<TEdo>>
        _pitchComparer => Enharmonic.IntervalComparer<TEdo>.Instance;
    /// <summary>
    /// Shared instance; the public constructor still allows separate ones.
    /// </summary>
    public static readonly RelativeKeyboardChordComparer<TEdo> Instance = new();
    public RelativeKeyboardChordComparer() {
    }
}
