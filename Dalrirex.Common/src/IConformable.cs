/*
 * Lets T produce its class form TCls, conformed by a Fraction equivalence ratio.
 */
using Dalrirex.Infra;

namespace Dalrirex.Common
{
    public interface IConformable<T, TCls> 
        where T : IConformable<T, TCls>
        where TCls : IConformed<T, TCls>
    {
        TCls Conform(Fraction equivalenceRatio);
    }
}
