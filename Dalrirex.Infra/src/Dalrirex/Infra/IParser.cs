/*
 * Turns an input string into a value of type T.
 */
namespace Dalrirex.Infra;

public interface IParser<T>
{
    T Parse(string input);
}
