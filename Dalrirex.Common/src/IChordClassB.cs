namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with a known bass class.
    /// </summary>
    public interface IChordClassB<T> : IChordClass<T>, IGetBassClass<T>
    {
    }
}
