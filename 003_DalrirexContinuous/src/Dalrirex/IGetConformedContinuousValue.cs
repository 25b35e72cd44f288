using Dalrirex.Continuous;

namespace Dalrirex;

/// <summary>
/// Exposes a pitch class reduced into one equivalence span, plus its rounded form.
/// </summary>
public interface IGetConformedContinuousValue
{
	/// <summary>
	/// Conformed pitch class in represented as a value between 0 and <see cref="EqRatio"/> inclusive, dependent on the EDO number.
	/// </summary>
	double ConformedContinuousValue { get; }

	/// <summary>
	/// The conformed pitch class as a rounded number.
	/// </summary>
	public double ConformedRoundedValue => Op.Round(this.ConformedContinuousValue);
}
