/*
 * Exposes a read-only integer value named AlterationFraction to callers.
 */
namespace Dalrirex.Common
{
    public interface IGetAlterationFraction
    {
        int AlterationFraction { get; }
    }
}
