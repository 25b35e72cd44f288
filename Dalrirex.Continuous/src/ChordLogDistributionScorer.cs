/*
 * Scores a chord by how far its tones lie from a logarithmically spaced reference chord that
 * shares its bass and span. GetScore builds the reference from the chord's bass, soprano and voice
 * count, then sums the absolute per-voice differences and adds one, so a chord that matches the
 * reference exactly scores 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Dalrirex.Continuous;

public class ChordLogDistributionScorer
{
    double _coef = 1;

    public ChordLogDistributionScorer(double coef) => _coef = coef;

	public double GetScore(IChord chord)
	{
		IChord referenceDistribution = GetReferenceDistribution(chord);
		double distance = GetDistance(chord, referenceDistribution);

		return 1 + distance;
	}

	private double GetDistance(IChord fst, IChord snd)
	{
		if (fst.Tones.Count() != snd.Tones.Count())
		{
			throw new ArgumentException("Chords should have the same voice count.");
		}

		return fst.Tones.Zip(snd.Tones, (p1, p2) => Math.Abs(p2.ContinuousValue - p1.ContinuousValue)).Sum();
	}

	private IChord GetReferenceDistribution(IChord chord)
	{
		var width = chord.Soprano.ContinuousValue - chord.Bass.ContinuousValue;
		var voices = chord.Tones.Count();

		List<double> vals = new();

		var denominator = Math.Log2(1 + _coef);
		for (int i = 0; i < voices; i++)
		{
			var k = (double) i / (voices - 1);
			// With 3 voices and coef 1, k runs 0, 0.5, 1, giving offsets 0, log2(1.5)/log2(2) ≈
			// 0.585 of width, and the full width.
			double val = Math.Log2(1 + _coef * k) / denominator * width;
			vals.Add(val);
		}

		// The values are offsets above the bass, where the reference chord starts.
		return Chord.New(vals.Select(v => (IPitch) new Pitch(chord.Bass.ContinuousValue + v)));
	}
}
