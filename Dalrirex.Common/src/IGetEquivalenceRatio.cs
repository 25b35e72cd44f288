/*
 * Exposes a read-only equivalence ratio as a Fraction from Dalrirex.Infra.
 */
using Dalrirex.Infra;

namespace Dalrirex.Common
{
    public interface IGetEquivalenceRatio
    {
        Fraction EquivalenceRatio { get; }
    }
}
