/*
 * Gives BassClass a default, the Bass pitch itself, since every TPtch is a TPtchCls.
 */
namespace Dalrirex.Common;

public interface IGetBass<TPtch, TPtchCls> : IGetBassClass<TPtchCls> where TPtch : TPtchCls {
    TPtch Bass { get; }
    TPtchCls IGetBassClass<TPtchCls>.BassClass => Bass;
}
