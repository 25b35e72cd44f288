using System.Collections.Generic;

using DalrirexCommon = Dalrirex.Common;
using DalrirexSpelling = Dalrirex.Spelling;
using DalrirexSpelled = Dalrirex.Spelled;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

/// <summary>
/// Compares voice chord prototypes for equality using equality comparers of the root pitch class and the shape.
/// </summary>
public class VoiceChordPrototypeEqualityComparer<TEdo>
    : DalrirexCommon.VoiceChordPrototypeEqualityComparerBase<IVoiceChordPrototype<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordPrototypeEqualityComparer<TEdo> Instance = new VoiceChordPrototypeEqualityComparer<TEdo>();

    /// <summary>
    /// Roots are matched with the pitch class equality comparer, so two prototypes are equal only
    /// when this comparer and the shape comparer both report equality.
    /// </summary>
    protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer
        => PitchClassEqualityComparer<TEdo>.Instance;

    protected override IEqualityComparer<DalrirexSpelled.IVoiceChordBShape<TEdo>> _shapeEqualityComparer
        => VoiceChordShapeEqualityComparer<TEdo>.Instance;
}
