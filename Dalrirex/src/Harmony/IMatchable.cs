namespace Dalrirex.Harmony;

/// <summary>
/// A set that a query narrows to the part of it that matches, given as the same kind of set.
/// </summary>
public interface IMatchable<TSelf, TQuery>
{
    TSelf Match(TQuery query);
}
