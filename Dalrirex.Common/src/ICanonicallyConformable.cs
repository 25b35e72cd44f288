namespace Dalrirex.Common
{
    /// <summary>
    /// A value that conforms to its class form under its own, canonical equivalence, so it needs no
    /// ratio.
    /// </summary>
    public interface ICanonicallyConformable<T, TCls>
        : IAbstractlyConformable<T, TCls>
        where T : IAbstractlyConformable<T, TCls>
        where TCls : IAbstractlyConformed<T, TCls>
    {
    }
}
