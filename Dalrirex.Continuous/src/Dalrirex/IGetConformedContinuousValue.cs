using Dalrirex.Continuous;

namespace Dalrirex;

/// <summary>
/// Exposes a pitch class reduced into one equivalence span, plus its rounded form.
/// </summary>
public interface IGetConformedContinuousValue
{
	/// <summary>
	/// Conformed pitch class represented as a value from 1 up to, not including, the equivalence ratio.
	/// </summary>
	double ConformedContinuousValue { get; }

	/// <summary>
	/// The conformed pitch class as a rounded number.
	/// </summary>
	public double ConformedRoundedValue => Op.Round(this.ConformedContinuousValue);
}
