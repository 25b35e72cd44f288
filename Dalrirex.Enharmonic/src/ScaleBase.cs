/*
 * Holds what scale types share: a required shape and root, plus degrees and an equivalence ratio
 * derived from them on first read and cached in private fields. DebuggerDisplay calls ToString,
 * which reads Degrees, so inspecting a scale in the debugger fills that cache.
 */
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Continuous;
using Dalrirex.Core;
using Dalrirex.Infra;

namespace Dalrirex.Enharmonic;


[DebuggerDisplay("{ToString()}")]
public abstract partial class ScaleBase<TEdo, TPtchCls> : Dalrirex.Common.IScale<IIntervalClass<TEdo>, TPtchCls, IScaleShape<TEdo>>, Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>, IGetRoot<TPtchCls>
     where TEdo : IEdo<TEdo>
     where TPtchCls : IIntervalGSpace<TPtchCls, IIntervalClass<TEdo>>
{
    /// <summary>
    /// Computed once by Op.GetAndValidateEquivalenceRatio, so a shape that fails validation is only
    /// reported when EquivalenceRatio is first read, not at construction.
    /// </summary>
    private Fraction? _equivalenceRatio;
    private IReadOnlyCollection<TPtchCls>? _degrees;

    protected abstract IEqualityComparer<TPtchCls> DegreeEqualityComparer { get; }

    public virtual required IScaleShape<TEdo> Shape { get; init; }
    /// <summary>
    /// Passes straight through to the shape.
    /// </summary>
    public IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees => Shape.IntervalDegrees;

    public virtual required TPtchCls Root { get; init; }

    /// <summary>
    /// The shape's interval degrees applied to the root, built on first read and cached.
    /// </summary>
    public IReadOnlyCollection<TPtchCls> Degrees => _degrees ??= [.. Shape.IntervalDegrees.Select(Root.Transpose)];

    public Fraction EquivalenceRatio => _equivalenceRatio ??= Op.GetAndValidateEquivalenceRatio(Shape.IntervalDegrees);

    /// <summary>
    /// Runs Enumerable.Contains on the cached Degrees, which builds them on first use.
    /// </summary>
    public bool Contains(TPtchCls degree) => Degrees.Contains(degree);
    bool Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> degree) => Shape.ContainsInterval(degree);

    /// <summary>
    /// Degrees appear in the shape's stored order, space-separated inside braces.
    /// </summary>
    public override string ToString()
        => "{ " + string.Join(" ", Degrees.Select(d => d.ToString())) + " }";
}
