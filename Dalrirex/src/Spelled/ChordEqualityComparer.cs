/*
 * Tests spelled chords for equality by passing the pitch equality comparer to the shared base
 * logic; Instance is the reusable singleton.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
public class ChordEqualityComparer<TEdo> : ChordEqualityComparerBase<IChord<TEdo>, IPitch<TEdo>> where TEdo : IEdo<TEdo> {
    public static readonly ChordEqualityComparer<TEdo> Instance = new();
    protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer => PitchEqualityComparer<TEdo>.Instance;
}
