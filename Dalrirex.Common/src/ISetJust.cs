/*
 * Counts how many times a just ratio is contained, and adds or sets it a number of times, once by
 * default.
 */
using Dalrirex.Infra;

namespace Dalrirex.Common
{
    public interface ISetJust<T>
    {
        int ContainedJust(Fraction justRatio);

        T AddJust(Fraction justRatio, int times = 1);

        T SetJust(Fraction justRatio, int times = 1);
    }
}
