/*
 * Builds a spelled chord prototype from a shape and a root. The constructor transposes the root by
 * each of the shape's intervals and hands the resulting pitch classes to the base class, which
 * holds the tone set. The shape itself is kept here to back Shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using Dalrirex.Generic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public class ChordPrototype<TEdo> : ChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IChordPrototype<TEdo>
	where TEdo : IEdo<TEdo>
{
	private readonly IChordBShape<TEdo> shape;

	/// <summary>
	/// Gives the base class the pitch-class comparer it uses to decide whether two tones count as
	/// the same.
	/// </summary>
	protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

	public override IChordBShape<TEdo> Shape
	{
		get { return shape; }
	}

	public static IChordPrototype<TEdo> New(IChordBShape<TEdo> shape, IPitchClass<TEdo> root)
	{
		return new ChordPrototype<TEdo>(shape, root);
	}

	public ChordPrototype(IChordBShape<TEdo> shape, IPitchClass<TEdo> root)
		: base(root, shape.Intervals.Select(root.Transpose), null)
	{
		this.shape = shape;
	}

	IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses => ToneClasses;
	Fraction Continuous.IChordClass.EquivalenceRatio => EquivalenceRatio;
	IReadOnlyCollection<IPitchClass<TEdo>> Common.IChordClass<IPitchClass<TEdo>>.ToneClasses => ToneClasses;

	bool Common.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass) => Contains(pitchClass);
}
