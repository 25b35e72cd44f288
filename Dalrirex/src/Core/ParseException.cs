/*
 * Exception raised when text cannot be parsed; each of its four constructors passes its message,
 * inner exception or serialization data straight to the base Exception.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Dalrirex.Core;

[Serializable]
public class ParseException : Exception
{
    public ParseException ()
    {
    }

    public ParseException (string message) : base (message)
    {
    }

    public ParseException (string message, Exception innerException) : base (message, innerException)
    {
    }

    protected ParseException (SerializationInfo info, StreamingContext context): base (info, context)
    {
    }
}
