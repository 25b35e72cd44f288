/*
 * Orders spelled chords by giving the shared chord-ordering base a pitch comparer; use the
 * singleton Instance.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;
public class ChordComparer<TEdo> : ChordComparerBase<IChord<TEdo>, IPitch<TEdo>> where TEdo : IEdo<TEdo> {
    public static readonly ChordComparer<TEdo> Instance = new();
    protected override IComparer<IPitch<TEdo>> _pitchComparer => PitchComparer<TEdo>.Instance;
}
