/*
 * Values carry a version number and raise an event when it changes.
 */
namespace Dalrirex.Infra.Version;

public interface IHasVersionId
{
    int VersionId { get; }
}

public interface IValue : IHasVersionId
{
    public delegate void VersionUpdatedEventHandler(object sender);
    event VersionUpdatedEventHandler OnVersionUpdated;
}
