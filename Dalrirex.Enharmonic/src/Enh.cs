/*
 * Raises the equivalence ratio to enharmonicValue/divisionCount; for ratio 2, 12 divisions and
 * value 7 this gives 2^(7/12) ≈ 1.498.
 */
using System;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;

public static class Enh
{
	public static double 
	GetContinuousValue(
		this Fraction equivalenceRatio,
		int divisionCount, int enharmonicValue)
	{
		return 
			Math.Pow((double)equivalenceRatio, 
				(double)enharmonicValue/(double)divisionCount);
	}
}
