/*
 * The seven natural note letters, with underlying values running from C as 0 to B as 6.
 */
namespace Dalrirex.Common
{
    public enum NoteName
    {
        C,
        D,
        E,
        F,
        G,
        A,
        B
    }
}
