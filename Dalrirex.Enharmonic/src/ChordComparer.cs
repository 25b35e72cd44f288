/*
 * Orders enharmonic chords by giving the shared chord comparison base the pitch comparer; Instance
 * is a ready-made shared comparer.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class ChordComparer<TEdo> : ChordComparerBase<IChord<TEdo>, IPitch<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly ChordComparer<TEdo> Instance = new();

    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
}
