/*
 * Extends IGetRange with SetRange, which returns a T for a given range.
 */
namespace Dalrirex.Common
{
    public interface ISetRange<out T> : IGetRange
    {
        T SetRange(int range);
    }
}
