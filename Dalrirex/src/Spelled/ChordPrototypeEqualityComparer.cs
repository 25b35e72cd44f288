/*
 * Decides whether two spelled chord prototypes are equal by giving the shared base equality
 * comparer pitch-class and chord-shape equality comparers, exposed through one static Instance.
 */
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public class ChordPrototypeEqualityComparer<TEdo> : ChordPrototypeEqualityComparerBase<IChordPrototype<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>>
	where TEdo : IEdo<TEdo>
{
	public static readonly ChordPrototypeEqualityComparer<TEdo> Instance = new ChordPrototypeEqualityComparer<TEdo>();

	protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;
	protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer => ChordShapeEqualityComparer<TEdo>.Instance;
}
