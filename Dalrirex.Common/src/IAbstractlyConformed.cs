/*
 * Class-form counterpart whose SetRange takes an integer range and returns a T.
 */
namespace Dalrirex.Common
{
    public interface IAbstractlyConformed<T, TCls>
    {
        T SetRange(int range);
    }
}
