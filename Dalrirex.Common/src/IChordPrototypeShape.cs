namespace Dalrirex.Common
{
    /// <summary>
    /// A constructs that rperesents abstract chord, that consist of abstract
    /// intervals, without a pitch.
    /// </summary>
    /// <typeparam name="TIntv"></typeparam>
    /// <typeparam name="TChordShape"></typeparam>
    public interface IChordPrototypeShape<TIntv, TIntvCls, TChordShape>
    {
        /// <summary>
        /// Shape of the abstract chord. The type parameters TIntv and TIntvCls are not used by any
        /// member shown here.
        /// </summary>
        TChordShape Shape { get; }
    }
}
