/*
 * Contract for a continuous value that can be replaced, yielding T.
 */
namespace Dalrirex;

public interface ISetContinuousValue<out T> : IGetContinuousValue
{
	T SetContinuousValue(double value);
}
