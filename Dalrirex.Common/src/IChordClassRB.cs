namespace Dalrirex.Common
{
    /// <summary>
    /// A chord class with a known root and bass class.
    /// </summary>
    public interface IChordClassRB<T> : IChordClassR<T>, IChordClassB<T>
    {
    }
}
