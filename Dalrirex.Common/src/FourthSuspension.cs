/*
 * Three fourth-suspension choices: None, Sus4 and SusSharp4, in that order.
 */
namespace Dalrirex.Common
{
    public enum FourthSuspension
    {
        None,
        Sus4,
        SusSharp4,
    }
}
