/*
 * Extends IGetJustRatio with SetJustRatio, which returns a T for a given Fraction.
 */
using Dalrirex.Infra;


namespace Dalrirex.Common
{
    public interface ISetJustRatio<out T> : IGetJustRatio
    {
        T SetJustRatio(Fraction value);
    }
}
