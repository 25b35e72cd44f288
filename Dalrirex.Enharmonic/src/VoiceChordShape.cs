/*
 * Defines chord shapes as interval sequences that turn into concrete chords. AbsolutelyFrom
 * transposes a starting pitch by each voice interval and yields a pitch voice chord. RelativelyTo
 * adds a fixed interval to each voice and yields a relative chord. Comparison and equality go to
 * the shared shape comparers, so a shape orders and matches the same way inside and outside
 * collections.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic;

public interface IVoiceChordBShape<TEdo>
	: IVoiceChordShape<IInterval<TEdo>>,
	  IChordShape<IInterval<TEdo>>,
	  IHasVoices<IInterval<TEdo>>,
	  IComparable<IVoiceChordBShape<TEdo>>,
	  IEquatable<IVoiceChordBShape<TEdo>>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// These default members are reachable only through an IVoiceChordBShape reference; New already
	/// returns that type.
	/// </summary>
	public bool 
	Contains(IInterval<TEdo> tone)
	{
		// Match is by enharmonic value, so any interval with the same value counts as contained.
		return this.Intervals.Any(
			t => IntervalEqualityComparer<TEdo>
				.Instance.Equals(t, tone));
	}

	public IVoiceChord<TEdo> 
	AbsolutelyFrom(IPitch<TEdo> pitch)
	{
		return VoiceChord<TEdo>.New(
			this.Voices.Select(  pitch.Transpose));
	}

	public IRelativeVoiceChord<TEdo> RelativelyTo(IInterval<TEdo> interval)
	{
		return RelativeVoiceChord<TEdo>.New(
			this.Voices.Select(interval.Add));
	}
		
	/// <summary>
	/// The explicit implementation routes to the singleton comparer so that CompareTo and
	/// collection sorting agree.
	/// </summary>
	int IComparable<IVoiceChordBShape<TEdo>>.CompareTo(
		IVoiceChordBShape<TEdo>? other) 
	{
		return VoiceChordShapeComparer<TEdo>.Instance
			.Compare(this, other);
	}
	
	bool IEquatable<IVoiceChordBShape<TEdo>>.Equals(
		IVoiceChordBShape<TEdo>? other) 
	{
		return VoiceChordShapeEqualityComparer<TEdo>.Instance
		.Equals(this, other);
	}
}

public class VoiceChordBShape<TEdo> 
	:  VoiceChordShapeBase<IInterval<TEdo>>,
		IVoiceChordBShape<TEdo>
	where TEdo : IEdo<TEdo>
{
	/// <summary>
	/// These comparers feed the base class its interval ordering and equality by enharmonic value.
	/// </summary>
	protected override IEqualityComparer<IInterval<TEdo>> 
	EqualityComparer 
	=> IntervalEqualityComparer<TEdo>.Instance;
	
	protected override IComparer<IInterval<TEdo>> 
	Comparer 
	=> IntervalComparer<TEdo>.Instance;

	public static IVoiceChordBShape<TEdo> 
	New(IEnumerable<IInterval<TEdo>> intervals)
	{
		return new VoiceChordBShape<TEdo> (intervals);
	}
	
	private VoiceChordBShape (
		IEnumerable<IInterval<TEdo>> tones)
		: base(tones)
	{
	}
}
