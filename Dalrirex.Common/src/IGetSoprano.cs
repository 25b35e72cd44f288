/*
 * Gives SopranoClass a default, the Soprano pitch itself, since every TPtch is a TPtchCls.
 */
namespace Dalrirex.Common;

public interface IGetSoprano<TPtch, TPtchCls> : IGetSopranoClass<TPtchCls> where TPtch : TPtchCls {
    TPtch Soprano { get; }
    TPtchCls IGetSopranoClass<TPtchCls>.SopranoClass => Soprano;
}
