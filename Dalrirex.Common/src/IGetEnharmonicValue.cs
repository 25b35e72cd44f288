/*
 * Exposes a read-only integer enharmonic value for callers to read.
 */
namespace Dalrirex.Common
{
    public interface IGetEnharmonicValue
    {
        int EnharmonicValue { get; }
    }
}
