/*
 * Exposes a read-only just ratio as a Fraction from Dalrirex.Infra.
 */
using Dalrirex.Infra;

namespace Dalrirex.Common
{
    public interface IGetJustRatio
    {
        Fraction JustRatio { get; }
    }
}
