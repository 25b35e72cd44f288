/*
 * Exposes a read-only integer conformed enharmonic value for callers to read.
 */
namespace Dalrirex.Common
{
    public interface IGetConformedEnharmonicValue
    {
        int ConformedEnharmonicValue { get; }
    }
}
