/*
 * Orders relative keyboard chords by reusing the generic keyboard chord comparison in its base
 * class, with interval ordering plugged in for the individual tones.
 */
using System.Collections;
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Spelled
{
	public class RelativeKeyboardChordComparer<TEdo>
	: KeyboardChordComparerBase<IRelativeKeyboardChord<TEdo>, IInterval<TEdo>>
	where TEdo : Core.IEdo<TEdo>
	{
		#region Singleton Instance
		/// <summary>
		/// One shared instance; the class declares no instance fields of its own, so callers can
		/// reuse it.
		/// </summary>
		public static readonly RelativeKeyboardChordComparer<TEdo> Instance = new RelativeKeyboardChordComparer<TEdo>();
		#endregion
		
		#region Constructor
		public RelativeKeyboardChordComparer()
		{

		}
		#endregion
		
		#region Properties
		protected override IComparer<IInterval<TEdo>> _pitchComparer => IntervalComparer<TEdo>.Instance;
		#endregion
	}
}
