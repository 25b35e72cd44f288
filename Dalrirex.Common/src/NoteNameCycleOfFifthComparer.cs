/*
 * Ranks note names F C G D A E B as 0 to 6, so Compare(G, D) compares 2 with 3 and returns a
 * negative value.
 */
using System;
using System.Collections.Generic;
namespace Dalrirex.Common;

public class NoteNameCycleOfFifthComparer : IComparer<NoteName>
{
	public int Compare(NoteName x, NoteName y)
		=> GetValue(x).CompareTo(GetValue(y));

	/// <summary>
	/// Any other NoteName value throws NotImplementedException, so Compare fails on it.
	/// </summary>
	private int GetValue(NoteName n) => n switch
	{
		NoteName.F => 0,
		NoteName.C => 1,
		NoteName.G => 2,
		NoteName.D => 3,
		NoteName.A => 4,
		NoteName.E => 5,
		NoteName.B => 6,
		_ => throw new NotImplementedException()
	};
}
