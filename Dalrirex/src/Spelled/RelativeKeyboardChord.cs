/*
 * Represents a keyboard chord whose left-hand and right-hand tones are intervals rather than fixed
 * pitches. The base class takes both hands, and this class supplies the interval comparers the
 * base uses for tone equality, tone ordering and class matching. Once the base has built the tone
 * classes, the constructor derives the equivalence ratio from them.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled
{
	public class RelativeKeyboardChord<TEdo>
	: ConformableKeyboardChordBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IRelativeKeyboardChord<TEdo>
	where TEdo : Core.IEdo<TEdo>
	{
		#region Equality & Comparing
		protected override IEqualityComparer<IIntervalClass<TEdo>> ClassEqualityComparer => IntervalClassEqualityComparer<TEdo>.Instance;
		protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
		protected override IComparer<IInterval<TEdo>> ToneComparer => IntervalComparer<TEdo>.Instance;
		#endregion
		
		public Fraction                 EquivalenceRatio { get; }

		#region New
		public static IRelativeKeyboardChord<TEdo> New(IEnumerable<IInterval<TEdo>> leftHand, IEnumerable<IInterval<TEdo>> rightHand)
		{
			return new RelativeKeyboardChord<TEdo>(leftHand, rightHand);
		}
		#endregion
		
		#region Private Constructor
		private RelativeKeyboardChord(IEnumerable<IInterval<TEdo>>	leftHand,
									  IEnumerable<IInterval<TEdo>>	rightHand)
			: base(leftHand, rightHand)
		{
			// This must run after base(...), so that ToneClasses is already filled from both
			// hands.
			EquivalenceRatio = Op.GetAndValidateEquivalenceRatio(ToneClasses);
		}
		#endregion
	}
}
