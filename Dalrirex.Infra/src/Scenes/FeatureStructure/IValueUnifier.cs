/*
 * Tries to merge two values into one and returns whether it succeeded.
 */
namespace Scenes.FeatureStructure;

public interface IValueUnifier<TVal>
{
    bool TryUnify(TVal v1, TVal v2, out TVal unified);
}
