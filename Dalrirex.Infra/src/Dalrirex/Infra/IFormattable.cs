/*
 * Contracts for turning values into strings, either directly or through a supplied formatter.
 */
namespace Dalrirex.Infra;

public interface IFormattable
{
    public string Format();
}

public interface IFormattable<T> : IFormattable
{
    public string Format(IFormatter<T> formatter);
}

public interface IFormatter<T>
{
    public string Format(T value);
}
