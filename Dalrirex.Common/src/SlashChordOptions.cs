/*
 * Three slash-chord choices. Sometimes comes first, so it is the enum's default value.
 */
namespace Dalrirex.Common
{
    public enum SlashChordOptions
    {
        Sometimes,
        Always,
        Never,
    }
}
