/*
 * Three root-playing choices. Always comes first, so it is the enum's default value.
 */
namespace Dalrirex.Common
{
    public enum PlayRootOptions
    {
        Always,
        Sometimes,
        Never,
    }
}
