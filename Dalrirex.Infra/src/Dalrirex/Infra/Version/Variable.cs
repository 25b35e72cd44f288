/*
 * A mutable value whose version starts at zero and goes up by one on each update.
 */
namespace Dalrirex.Infra.Version;
using Dalrirex.Infra;

public class Variable<TVal>(TVal originalalue) : IValue<TVal>
{
    public int VersionId { get; private set; } = 0;
    
    public event IValue.VersionUpdatedEventHandler? OnVersionUpdated;
    public TVal Value { get; private set; } = originalalue;

    public void UpdateValue(TVal value)
    {
        Value = value;
        VersionId++;
        // The event is raised last, so handlers read the new value and version.
        OnVersionUpdated?.Invoke(this);
    }
}
