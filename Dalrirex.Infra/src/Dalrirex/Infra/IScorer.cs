/*
 * Produces a score for a value, returned wrapped in a Scored<T>.
 */
namespace Dalrirex.Infra;

public interface IScorer<T>
{
    Scored<T> GetScore(T value);
}
