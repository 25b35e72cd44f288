/*
 * Three second-suspension choices: None, Sus2 and SusFlat2, in that order.
 */
namespace Dalrirex.Common
{
    public enum SecondSuspension
    {
        None,
        Sus2,
        SusFlat2,
    }
}
