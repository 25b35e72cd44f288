/*
 * Decodes a byte array as UTF-8 text and returns the whole string; StreamReader consumes a leading
 * byte order mark.
 */
using System.IO;
using System.Text;

namespace Dalrirex.Infra;

public static class Resources
{
    public static string ReadResource(byte[] resource)
    {
        using (MemoryStream ms = new MemoryStream(resource))
        using (StreamReader reader = new StreamReader(ms, Encoding.UTF8))
        {
            return reader.ReadToEnd();
        }
    }
}
