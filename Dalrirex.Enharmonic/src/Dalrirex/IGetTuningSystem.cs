/*
 * Exposes the tuning system instance of type TEdo that an implementing object uses.
 */
namespace Dalrirex
{
    using Dalrirex.Core;

    public interface IGetTuningSystem<TEdo> where TEdo : IEdo<TEdo>
    {
        TEdo TuningSystem { get; }
    }
}
