/*
 * Floor division and remainder: (-7).Modulo(3) is 2, and (-7).Quotient(3) is -3.
 */
namespace Dalrirex.Infra;

public static class IntExtensions
{
    public static int Modulo(this int x, int y) => ((x % y) + y) % y;

    public static int Quotient(this int x, int y) => (x - x.Modulo(y)) / y;
}
