namespace Dalrirex.Common
{
    /// <summary>
    /// Responsible for a scale in a concrete pitch form.
    /// </summary>
    /// <typeparam name="TIntvCls"></typeparam>
    /// <typeparam name="TPtchCls"></typeparam>
    public interface IScale<TIntvCls, TPtchCls, TSclShp> : 
        IScaleShape<TIntvCls>, IGetRoot<TPtchCls>
    {
        /// <summary>
        /// Root-free shape of this scale.
        /// </summary>
        TSclShp Shape { get; }

        /// <summary>
        /// Membership of a concrete pitch class.
        /// </summary>
        bool Contains(TPtchCls degree);
    }
}
