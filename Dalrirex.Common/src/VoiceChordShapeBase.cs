/*
 * Chord shape that keeps every voice, including repeats. The constructor sorts the voices into
 * Voices with the base's Comparer, refuses an empty list, and counts equal voices with the base's
 * EqualityComparer. The count queries and ToString read that table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Infra;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class VoiceChordShapeBase<TIntv>
	: ChordShapeBase<TIntv>, IVoiceChordShape<TIntv>
	where TIntv : IHasDirection
{
	protected readonly IDictionary<TIntv, int> _voiceCounts;

	public IReadOnlyList<TIntv> Voices { get; }

	public VoiceChordShapeBase(IEnumerable<TIntv> voices) : base(voices)
	{
		Voices = voices.Order(Comparer).ToArray();
		if (Voices.Count == 0)
		{
			throw new ArgumentException("Chord can't be empty");
		}
		_voiceCounts = Voices
			.GroupBy(p => p, EqualityComparer)
			.ToDictionary(g => g.Key, g => g.Count(), EqualityComparer);
	}

	public int GetVoiceCount(TIntv pitch)
	{
		if (_voiceCounts.TryGetValue(pitch, out int count))
		{
			return count;
		}
		return 0;
	}

	public IEnumerable<(TIntv, int)> GetVoiceCounts()
	{
		return _voiceCounts
			.Select(kv => (kv.Key, kv.Value))
			.OrderBy(o => o.Item1, Comparer);
	}

	public override string ToString()
	{
		// Counts above 1 get an x suffix, so voices 1, 1, 3 print as [ 1x2 3 ].
		string voices = String.Join(" ", GetVoiceCounts().Select(t => t.Item2 is var n && n > 1 ? $"{t.Item1}x{n}" : $"{t.Item1}"));
		return $"[ {voices} ]";
	}
}
