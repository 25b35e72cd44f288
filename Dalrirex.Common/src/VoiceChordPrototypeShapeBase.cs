/*
 * Like VoiceChordPrototypeBase but without a root: it passes only an optional bass to the base
 * class. It sorts the given tones into Voices with ToneComparer, rejects an empty list, and counts
 * equal tones under ToneEqualityComparer for GetVoiceCount and GetVoiceCounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordPrototypeShapeBase<TIntv, TIntvCls>
	: ChordPrototypeShapeBase<TIntv, TIntvCls>
	, IVoiceChordPrototypeShape<TIntv, TIntvCls, IVoiceChordShape<TIntv>>
	where TIntv : IGetEquivalenceRatio
	where TIntvCls : class
{
	protected readonly IDictionary<TIntv, int> _voiceCounts;

	protected abstract IComparer<TIntv> ToneComparer { get; }

	protected abstract IEqualityComparer<TIntv> ToneEqualityComparer { get; }

	public abstract override IVoiceChordShape<TIntv> Shape { get; }

	public IReadOnlyList<TIntv> Voices { get; }

	protected VoiceChordPrototypeShapeBase(
			IEnumerable<TIntv> tones
			, TIntvCls? bass = default
		)
		: base(bass)
	{
		// ToneComparer and ToneEqualityComparer are read during this constructor, before derived
		// constructors run, so overrides must already work at that point.
		Voices = tones.Order(ToneComparer).ToArray();
		if (Voices.Count == 0)
		{
			throw new ArgumentException("Voice chord class can't be empty");
		}
		_voiceCounts = Voices
				.GroupBy(t => t, ToneEqualityComparer)
				.ToDictionary(g => g.Key, g => g.Count(), ToneEqualityComparer)!;
	}

	public int GetVoiceCount(TIntv tone)
	{
		// A tone absent from the voices yields 0 rather than throwing.
		if (_voiceCounts.TryGetValue(tone, out int count))
		{
			return count;
		}
		return 0;
	}

	public IEnumerable<(TIntv, int)> GetVoiceCounts()
	{
		return _voiceCounts
			.Select(kv => (kv.Key, kv.Value))
			.OrderBy(o => o.Item1, ToneComparer);
	}

	public override string ToString()
	{
		string bassStr = IntervalToBass is null ? string.Empty : $"{IntervalToBass} | ";
		// With IntervalToBass set, the text reads like { b | 1x2 3x1 }, where b is the bass's
		// text; otherwise it reads { 1x2 3x1 }. Each Shape interval shows its voice count.
		return $"{{ {bassStr}{string.Join(" ", Shape.Intervals.Select(t => $"{t}x{this.GetVoiceCount(t)}"))} }}";
	}
}
