/*
 * Orders enharmonic keyboard chords by giving the shared keyboard chord comparison base the pitch
 * comparer; Instance is a ready-made shared comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class KeyboardChordComparer<TEdo> : KeyboardChordComparerBase<IKeyboardChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly KeyboardChordComparer<TEdo> Instance = new();

    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
}
