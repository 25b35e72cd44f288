/*
 * Defines the spelled chord-scale shape interface and the chord scale built on it. The interface
 * re-exposes its degree views typed with spelled intervals, turns a shape into an absolute scale
 * from a pitch or a relative one from an interval, and routes ordering and equality to the
 * singleton comparers declared here. Those comparers only supply an interval-based degree comparer
 * to their generic bases. ChordScaleBase places the Shape on a Root: its degrees are the shape
 * degrees transposed by Root, cached on first read, then filtered by function. Subclasses supply
 * the spelled and enharmonic tone comparers that the Contains and TryGetDegree lookups depend on.
 */
using System.Diagnostics;
using Dalrirex.Common;
using static Dalrirex.Common.ChordScaleFunction;
using Dalrirex.Continuous;
using Dalrirex.Enharmonic;
using Dalrirex.Infra;

namespace Dalrirex.Spelled;

public interface IChordScaleShape<TEdo> : IScaleShape<TEdo>, Dalrirex.Enharmonic.IChordScaleShape<TEdo>, Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>, IComparable<IChordScaleShape<TEdo>>, IEquatable<IChordScaleShape<TEdo>>
  where TEdo : IEdo<TEdo>
{
  IEnumerable<IChordPrototypeShapeB<TEdo>> GetChordClassesB(PlayRootOptions rootPlayed = PlayRootOptions.Always);
  IEnumerable<IChordPrototypeShape<TEdo>> GetChordClasses(PlayRootOptions rootPlayed = PlayRootOptions.Always);

  ///<summary>Most spare vertical pitch collection associated with this ChordScaleShape</summary>
  IChordPrototypeShape<TEdo> GetMinimalChordClass();

  ///<summary>Most abundant vertical pitch collection associated with this ChordScaleShape</summary>
  IChordPrototypeShape<TEdo> GetMaximalChordClass();

  #region Proto Overrides

  #region Proto Interface Method overrides

  /// <summary>
  /// These explicit members return the spelled-interval sequences as the enharmonic-typed ones,
  /// which relies on the covariance of IReadOnlyList and IEnumerable over the degree type.
  /// </summary>
  IReadOnlyList<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.Degrees => Degrees;
  IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.HarmonicTones => HarmonicTones;
  IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.ChordTones => ChordTones;
  IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.HarmonicTensions => HarmonicTensions;
  IEnumerable<IChordScaleShapeDegree<Enharmonic.IInterval<TEdo>>> Dalrirex.Common.IChordScaleShape<Enharmonic.IInterval<TEdo>>.MelodicTensions => MelodicTensions;

  #endregion

  #region interface hiding

  /// <summary>
  /// The cast picks the Common interface member instead of this hiding member, so the call does not
  /// resolve back to itself; the concrete type must implement that Common member.
  /// </summary>
  new IReadOnlyList<IChordScaleShapeDegree<IInterval<TEdo>>> Degrees => ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).Degrees;
  new IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTones => ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).HarmonicTones;
  new IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> ChordTones => ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).ChordTones;
  new IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> HarmonicTensions => ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).HarmonicTensions;
  new IEnumerable<IChordScaleShapeDegree<IInterval<TEdo>>> MelodicTensions => ((Dalrirex.Common.IChordScaleShape<IInterval<TEdo>>)this).MelodicTensions;

  #endregion

  /// <summary>
  /// Either factory call pairs this shape with the given pitch or interval class.
  /// </summary>
  new IChordScale<TEdo> AbsolutelyFrom(IPitchClass<TEdo> pitch) => ChordScale<TEdo>.New(this, pitch);
  new IRelativeChordScale<TEdo> RelativelyTo(IIntervalClass<TEdo> interval) => RelativeChordScale<TEdo>.New(this, interval);

  #endregion

  /// <summary>
  /// Delegating to the shared comparers keeps CompareTo and Equals consistent with any code that
  /// uses those comparers directly.
  /// </summary>
  int IComparable<IChordScaleShape<TEdo>>.CompareTo(IChordScaleShape<TEdo>? other) => ChordScaleShapeComparer<TEdo>.Instance.Compare(this, other);
  bool IEquatable<IChordScaleShape<TEdo>>.Equals(IChordScaleShape<TEdo>? other) => ChordScaleShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
}

public class ChordScaleShapeComparer<TEdo> : ChordScaleShapeComparerBase<IChordScaleShape<TEdo>, IInterval<TEdo>>
  where TEdo : IEdo<TEdo>
{
  public static readonly ChordScaleShapeComparer<TEdo> Instance = new();

  /// <summary>
  /// A new degree comparer wrapping IntervalComparer is built on every read of this property.
  /// </summary>
  protected override IComparer<IChordScaleShapeDegree<IInterval<TEdo>>> _degreeComparer => new ChordScaleShapeDegreeComparer<IInterval<TEdo>>(IntervalComparer<TEdo>.Instance);
}

public class ChordScaleShapeEqualityComparer<TEdo> : ChordScaleShapeEqualityComparerBase<IChordScaleShape<TEdo>, IInterval<TEdo>>
  where TEdo : IEdo<TEdo>
{
  public static readonly ChordScaleShapeEqualityComparer<TEdo> Instance = new();

  /// <summary>
  /// As with the ordering comparer, a fresh wrapper around IntervalEqualityComparer is created on
  /// each read.
  /// </summary>
  protected override IEqualityComparer<IChordScaleShapeDegree<IInterval<TEdo>>> _degreeEqualityComparer => new ChordScaleShapeDegreeEqualityComparer<IInterval<TEdo>>(IntervalEqualityComparer<TEdo>.Instance);
}

[DebuggerDisplay("{ToString()}")]
public abstract partial class ChordScaleBase<TEdo, TSplCls, TEnhCls> : IChordScale<IInterval<TEdo>, TSplCls, IChordScaleShape<TEdo>>, IGetRoot<TSplCls>, Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>
  where TEdo : IEdo<TEdo>
  where TSplCls : IIntervalGSpace<TSplCls, IIntervalClass<TEdo>>, TEnhCls
  where TEnhCls : IIntervalGSpace<TEnhCls, Enharmonic.IIntervalClass<TEdo>>
{
  #region Implementation
  /// <summary>
  /// Holds the deferred Select query, not materialized results, so every enumeration of Degrees
  /// runs ToDegree again for each shape degree.
  /// </summary>
  private IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>>? _degrees;
  /// <summary>
  /// Null until EquivalenceRatio is first read.
  /// </summary>
  private Fraction? _equivalenceRatio;
  #endregion

  #region IChordScale Implementation
  /// <summary>
  /// Both members are required and init-only, so Root and Shape are fixed once the object exists
  /// and the caches stay consistent with them.
  /// </summary>
  public virtual required IChordScaleShape<TEdo> Shape { get; init; }
  public required TSplCls Root { get; init; }
  public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>> Degrees => _degrees ??= Shape.Degrees.Select(ToDegree);
  IReadOnlyList<IIntervalClass<TEdo>> Dalrirex.Common.IScaleShape<IIntervalClass<TEdo>>.IntervalDegrees => IntervalDegrees;
  public IReadOnlyList<IIntervalClass<TEdo>> IntervalDegrees => ((IScaleShape<TEdo>)Shape).IntervalDegrees;
  public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>> ChordTones => Degrees.Where(static d => d.Function.Equals(ChordScaleFunction.ChordTone));
  public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>> HarmonicTensions => Degrees.Where(static d => d.Function.Equals(HarmonicTension));
  /// <summary>
  /// Harmonic tones are the union of chord tones and harmonic tensions; melodic tensions are left
  /// out.
  /// </summary>
  public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>> HarmonicTones => Degrees.Where(static d => d.Function.Equals(ChordScaleFunction.ChordTone) || d.Function.Equals(HarmonicTension));
  public IEnumerable<IChordScaleDegree<IInterval<TEdo>, TSplCls>> MelodicTensions => Degrees.Where(static d => d.Function.Equals(MelodicTension));
  /// <summary>
  /// Computed from the shape's interval degrees by Op on first read and then reused, so validation
  /// runs at that first read, not at construction.
  /// </summary>
  public Fraction EquivalenceRatio => _equivalenceRatio ??= Op.GetAndValidateEquivalenceRatio(((IScaleShape<TEdo>)Shape).IntervalDegrees);
  /// <summary>
  /// Returns the first degree whose tone matches under the subclass's spelled comparer; if none
  /// matches, degree is null and the result is false.
  /// </summary>
  public bool TryGetDegree(TSplCls tone, out IChordScaleDegree<IInterval<TEdo>, TSplCls>? degree)
    => (degree = Degrees.FirstOrDefault(d => SpelledToneEqualityComparer.Equals(d.Tone, tone))) is not null;
  public bool ContainsInterval(IIntervalClass<TEdo> degree)
  {
    var eqCmp = IntervalClassEqualityComparer<TEdo>.Instance;
    return IntervalDegrees.Any(i => eqCmp.Equals(i, degree));
  }
  /// <summary>
  /// Same scan as the overload above, but compares with the Enharmonic interval-class comparer
  /// instead of the spelled one.
  /// </summary>
  public bool ContainsInterval(Enharmonic.IIntervalClass<TEdo> degree)
  {
    var eqCmp = Enharmonic.IntervalClassEqualityComparer<TEdo>.Instance;
    return IntervalDegrees.Any(i => eqCmp.Equals(i, degree));
  }
  public bool Contains(TSplCls degree) => Degrees.Any(d => SpelledToneEqualityComparer.Equals(d.Tone, degree));
  /// <summary>
  /// The constraint TSplCls : TEnhCls lets each spelled tone be handed to the enharmonic comparer.
  /// </summary>
  public bool Contains(TEnhCls degree) => Degrees.Any(d => EnharmonicToneEqualityComparer.Equals(d.Tone, degree));
  #endregion

  #region GOverrides
  /// <summary>
  /// Supplied by subclasses; TryGetDegree and both Contains overloads use these comparers.
  /// </summary>
  protected abstract IEqualityComparer<TSplCls> SpelledToneEqualityComparer { get; }
  protected abstract IEqualityComparer<TEnhCls> EnharmonicToneEqualityComparer { get; }
  #endregion

  /// <summary>
  /// Places a shape degree on Root, keeping its interval and function.
  /// </summary>
  private IChordScaleDegree<IInterval<TEdo>, TSplCls> ToDegree(IChordScaleShapeDegree<IInterval<TEdo>> d)
    => new ChordScaleDegree<IInterval<TEdo>, TSplCls>(d.Interval, d.Function, Root.Transpose(d.Interval));

  /// <summary>
  /// Renders as the root in brackets followed by the shape's formatted degrees.
  /// </summary>
  public override string ToString() => $"❬ [{Root}] {(Shape as ChordScaleShape<TEdo>).FormatDegrees()} ❭";
}
