/*
 * Maps pitches to frequencies in equal temperament by counting steps from a reference pitch of
 * known frequency and scaling by a fixed per-step factor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public class 
EqualTemperamentTuning<TEdo> : ITuning<TEdo>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// Computed once and shared by every tuning of the same TEdo; with OctaveDivision 12 it is
	/// 2^(1/12) ≈ 1.0595.
	/// </summary>
	static double _stepMultiplicator 
		= Math.Pow(2d, 1d 
			/ Edo.GetSingleton<TEdo>().OctaveDivision);
	IPitch<TEdo> _referencePitch;
	double _referenceFrequency;

	public EqualTemperamentTuning(IPitch<TEdo> referencePitch, double referenceFrequency)
	{
		_referencePitch = referencePitch;
		_referenceFrequency = referenceFrequency;
	}

	public double GetTuning(IPitch<TEdo> pitch)
	{
		// This is negative for pitches below the reference; 12 steps up in a 12-division yields
		// twice the reference frequency.
		var stepsCount 
			= pitch.EnharmonicValue 
			- _referencePitch.EnharmonicValue;
		return _referenceFrequency
			* Math.Pow(_stepMultiplicator, stepsCount);
	}

	public IEnumerable<double> GetTuning(
		IEnumerable<IPitch<TEdo>> pitches)
	{
		return pitches.Select(GetTuning);
	}
}
