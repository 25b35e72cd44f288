/*
 * Lets T produce its class form TCls, whose SetRange returns a T.
 */
namespace Dalrirex.Common
{
    public interface IAbstractlyConformable<T, TCls> 
        where T : IAbstractlyConformable<T, TCls>
        where TCls : IAbstractlyConformed<T, TCls>
    {
        TCls Conform();
    }
}
