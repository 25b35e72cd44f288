/*
 * Base for a rooted chord prototype that also records how many voices sit on each interval. The
 * constructor sorts the intervals into Voices with the subclass's comparer, rejects an empty list,
 * and groups equal intervals into a count table. GetVoiceCount and GetVoiceCounts read that table,
 * and ToString prints each Shape interval with its count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordPrototypeBase<TIntv, TPtchCls>
	: ChordPrototypeBase<TIntv, TPtchCls>,
	  IVoiceChordPrototype<TIntv, TPtchCls, IVoiceChordShape<TIntv>>
	where TPtchCls : class, IGetEquivalenceRatio
{
	protected readonly IDictionary<TIntv, int> _voiceCounts;

	protected abstract IComparer<TIntv> IntervalComparer { get; }

	protected abstract IEqualityComparer<TIntv> IntervalEqualityComparer { get; }

	public abstract override IVoiceChordShape<TIntv> Shape { get; }

	public IReadOnlyList<TIntv> Voices { get; }

	protected VoiceChordPrototypeBase(
			TPtchCls root
			, IEnumerable<TIntv> intervals
			, IEnumerable<TPtchCls> toneClasses
			, TPtchCls? bass = default
		)
		: base(root, toneClasses, bass)
	{
		// IntervalComparer is abstract and read inside this constructor, before any derived
		// constructor body runs, so overrides must not depend on fields set there. The same holds
		// for IntervalEqualityComparer below.
		Voices = intervals.Order(IntervalComparer).ToArray();
		if (Voices.Count == 0)
		{
			throw new ArgumentException("Voice chord class can't be empty");
		}
		// Intervals the equality comparer deems equal share one entry. For example, number-like
		// intervals 5, 1, 3, 1 give Voices 1, 1, 3, 5 and counts of 1 twice, 3 once and 5 once.
		_voiceCounts = Voices
				.GroupBy(t => t, IntervalEqualityComparer)
				.ToDictionary(g => g.Key, g => g.Count(), IntervalEqualityComparer)!;
	}

	public int GetVoiceCount(TIntv tone)
	{
		if (_voiceCounts.TryGetValue(tone, out int count))
		{
			return count;
		}
		return 0;
	}

	public IEnumerable<(TIntv, int)> GetVoiceCounts()
	{
		// Dictionary enumeration order is not defined, so the pairs are sorted by interval before
		// being returned.
		return _voiceCounts
			.Select(kv => (kv.Key, kv.Value))
			.OrderBy(o => o.Item1, IntervalComparer);
	}

	public override string ToString()
	{
		string bassStr = BassClass is null ? string.Empty : $"{BassClass} | ";
		// A Shape interval missing from the voices prints with count 0. A chord on root C with no
		// bass and intervals printing as 1 and 3 with counts 2 and 1 reads { [C] 1x2 3x1 }.
		return $"{{ [{Root}] {bassStr}{String.Join(" ", Shape.Intervals.Select(t => $"{t}x{this.GetVoiceCount(t)}"))} }}";
	}
}
