/*
 * Reports ascending or descending direction, plus the inherited IsIdentity check.
 */
namespace Dalrirex.Common
{
    public interface IHasDirection : IHasIdentityElement
    {
        bool IsAscending { get; }
        bool IsDescending { get; }
    }
}
