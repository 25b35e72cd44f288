namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with a known root.
    /// </summary>
    public interface IChordClassR<T> : IChordClass<T>, IGetRoot<T>
    {
    }
}
