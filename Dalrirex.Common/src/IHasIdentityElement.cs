/*
 * Reports whether a value is the identity element of its group.
 */
namespace Dalrirex.Common
{
    public interface IHasIdentityElement
    {
        bool IsIdentity { get; }
    }
}
