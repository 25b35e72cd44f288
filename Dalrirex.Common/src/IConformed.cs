namespace Dalrirex.Common
{
    /// <summary>
    /// Counterpart of IConformable. The class form knows the equivalence ratio it was conformed
    /// under.
    /// </summary>
    public interface IConformed<T, TCls> : IAbstractlyConformed<T, TCls>, IGetEquivalenceRatio
    {
    }
}
