/*
 * Tests enharmonic keyboard chords for equality by giving the shared keyboard chord equality base
 * the pitch equality comparer; Instance is a ready-made shared comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class KeyboardChordEqualityComparer<TEdo> : KeyboardChordEqualityComparerBase<IKeyboardChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly KeyboardChordEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
}
