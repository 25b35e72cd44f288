/*
 * Exposes a read-only integer range, and ISetRange adds the matching setter.
 */
namespace Dalrirex.Common
{
    public interface IGetRange
    {
        int Range { get; }
    }
}
