using Dalrirex.Continuous;

namespace Dalrirex;

/// <summary>
/// Exposes a pitch's position on the continuous scale, from which the rounded value is derived.
/// </summary>
public interface IGetContinuousValue
{
	/// <summary>
	/// Unconformed value, so it may lie outside a single equivalence span.
	/// </summary>
	double ContinuousValue { get; }

	/// <summary>
	/// The pitch class as a rounded number.
	/// </summary>
	public double RoundedValue => Op.Round(this.ContinuousValue);
}
