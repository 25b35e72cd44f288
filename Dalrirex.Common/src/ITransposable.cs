namespace Dalrirex.Common
{
    // In mathematical term, a "transposable" is a type of set that is a subject of a
    // group operation. "A group sits on" a group operation, in a sense mathematical
    // group is a set that's able to be acted on.
    public interface ITransposable<TIntv, TTrans>
    {
        /// <summary>
        /// Returns a new TTrans moved by the interval.
        /// </summary>
        TTrans Transpose(TIntv interval);
    }
}
