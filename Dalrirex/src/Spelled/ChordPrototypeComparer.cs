/*
 * Orders spelled chord prototypes by plugging the pitch-class comparer and the chord-shape
 * comparer into the shared base comparer, exposed through one static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ChordPrototypeComparer<TEdo> : ChordPrototypeComparerBase<IChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordPrototypeComparer<TEdo> Instance = new ChordPrototypeComparer<TEdo>();

	protected override IComparer<IPitchClass<TEdo>> _classComparer => PitchClassComparer<TEdo>.Instance;
	protected override IComparer<IChordBShape<TEdo>> _shapeComparer => ChordShapeComparer<TEdo>.Instance;
}
