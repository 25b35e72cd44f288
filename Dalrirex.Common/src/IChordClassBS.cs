namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with known bass and soprano classes.
    /// </summary>
    public interface IChordClassBS<T> : IChordClassB<T>, IChordClassS<T>
    {
    }
}
