namespace Dalrirex.Common
{
    /// <summary>
    /// A constructs that rperesents abstract chord, that consist of abstract
    /// intervals, without a pitch.
    /// </summary>
    /// <typeparam name="TIntv"></typeparam>
    /// <typeparam name="TChordShape"></typeparam>
    public interface IChordPrototype<TIntv, TPtchCls, TChordShape> : 
        IGetRoot<TPtchCls>
    {
        /// <summary>
        /// Shape paired with the root from IGetRoot. TIntv is not used by any member shown here.
        /// </summary>
        TChordShape Shape { get; }
    }
}
