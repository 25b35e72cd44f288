/*
 * Tests enharmonic chords for equality by giving the shared chord equality base the pitch equality
 * comparer; Instance is a ready-made shared comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordEqualityComparer<TEdo> : ChordEqualityComparerBase<IChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordEqualityComparer<TEdo> Instance = new();

    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
}
