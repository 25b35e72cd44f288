/*
 * Specializes the generic prototype comparer for spelled chords by giving it a pitch-class
 * comparer and a voice-shape comparer. How the base class combines the two is decided there.
 * IVoiceChordPrototype.CompareTo reaches this class through the shared Instance.
 */
using System.Collections.Generic;

using DalrirexCommon = Dalrirex.Common;
using DalrirexSpelling = Dalrirex.Spelling;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled;

/// <summary>
/// Compares voice chord prototypes.
/// </summary>
public class VoiceChordPrototypeComparer<TEdo>
    : VoiceChordPrototypeComparerBase<IVoiceChordPrototype<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    /// <summary>
    /// This single stateless instance is shared by all callers.
    /// </summary>
    public static readonly VoiceChordPrototypeComparer<TEdo> Instance = new VoiceChordPrototypeComparer<TEdo>();

    /// <summary>
    /// Orders the pitch classes the base class compares.
    /// </summary>
    protected override IComparer<IPitchClass<TEdo>> _classComparer
        => PitchClassComparer<TEdo>.Instance;

    /// <summary>
    /// Orders the voice shapes.
    /// </summary>
    protected override IComparer<IVoiceChordBShape<TEdo>> _shapeComparer
        => VoiceChordShapeComparer<TEdo>.Instance;
}
