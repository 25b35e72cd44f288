namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with a known soprano class.
    /// </summary>
    public interface IChordClassS<T> : IChordClass<T>, IGetSopranoClass<T>
    {
    }
}
