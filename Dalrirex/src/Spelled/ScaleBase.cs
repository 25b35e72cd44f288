/*
 * Holds the state shared by spelled scales: an init-only Shape and Root, with Degrees and
 * EquivalenceRatio computed from them on first read and cached. Subclasses choose the spelled
 * degree type and supply the equality comparers used for membership. Interval queries are answered
 * by the shape alone, while Contains checks against the concrete degrees.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

///<summary>
/// A musical scale
/// </summary>
[DebuggerDisplay("{ToString()}")]
public abstract partial class ScaleBase<TEdo, TSplCls, TEnhCls>
    : IScale<IIntervalClass<TEdo>, TSplCls, IScaleShape<TEdo>>,
        Common.IScaleShape<Enharmonic.IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
    where TSplCls: IIntervalGSpace<TSplCls, IIntervalClass<TEdo>>
    where TEnhCls: IIntervalGSpace<TEnhCls, Enharmonic.IIntervalClass<TEdo>>
{
    /// <summary>
    /// Caches filled by the properties below; they stay valid for the object's life because Shape
    /// and Root are init-only.
    /// </summary>
    private Fraction? _equivalenceRatio;
    private IReadOnlyCollection<TSplCls>? _degrees;

    public required IScaleShape<TEdo> Shape { get; init; }
    IReadOnlyList<Enharmonic.IIntervalClass<TEdo>> Common.IScaleShape<Enharmonic.IIntervalClass<TEdo>>.
        IntervalDegrees => Shape.IntervalDegrees;

    IReadOnlyList<IIntervalClass<TEdo>> Common.IScaleShape<IIntervalClass<TEdo>>.IntervalDegrees =>
        Shape.IntervalDegrees;

    public required TSplCls Root { get; init; }

    /// <summary>
    /// The shape's interval degrees placed on the root, built on first read.
    /// </summary>
    public IReadOnlyCollection<TSplCls> Degrees => _degrees ??= Shape.IntervalDegrees.Select(i => Root.Transpose(i)).ToArray();
    public Fraction EquivalenceRatio => _equivalenceRatio ??= Op.GetAndValidateEquivalenceRatio(Shape.IntervalDegrees);

    /// <summary>
    /// Exact membership among the built degrees, judged by the subclass comparer rather than
    /// default equality.
    /// </summary>
    public bool Contains(TSplCls degree) => Degrees.Contains(degree, SpelledDegreeEqualityComparer);

    public bool ContainsInterval(IIntervalClass<TEdo> interval) => Shape.ContainsInterval(interval);

    public bool ContainsInterval(Enharmonic.IIntervalClass<TEdo> interval) => Shape.ContainsInterval(interval);

    protected abstract IEqualityComparer<TSplCls> SpelledDegreeEqualityComparer { get; }
    protected abstract IEqualityComparer<TEnhCls> EnharmonicDegreeEqualityComparer { get; }

    /// <summary>
    /// Prints the degrees in the shape's order, such as "{ a b c }"; a shape with no degrees gives
    /// "{  }".
    /// </summary>
    public override string ToString() => "{ " + string.Join(" ", Degrees.Select(d => d.ToString())) + " }";
}
