/*
 * Decides equality of relative keyboard chords through the generic keyboard chord equality in its
 * base class, with interval equality plugged in for the individual tones.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
	public class RelativeKeyboardChordEqualityComparer<TEdo>
	: KeyboardChordEqualityComparerBase<IRelativeKeyboardChord<TEdo>, IInterval<TEdo>>
	where TEdo : Core.IEdo<TEdo>
	{
		#region Singleton Instance
		public static readonly RelativeKeyboardChordEqualityComparer<TEdo> Instance = new RelativeKeyboardChordEqualityComparer<TEdo>();
		#endregion
		
		#region Constructor
		public RelativeKeyboardChordEqualityComparer()
		{
	
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// This is the same interval equality that RelativeKeyboardChord uses for its own tones, so
		/// the two stay consistent.
		/// </summary>
		protected override IEqualityComparer<IInterval<TEdo>> _pitchEqualityComparer => IntervalEqualityComparer<TEdo>.Instance;
		#endregion
	}
}
