/*
 * Declares the contracts for parsing scale and chord-scale shapes from text, and for querying sets
 * of chord scales that are either rooted on a pitch class or held relative to one. RelativelyTo
 * turns a rooted set into the relative form, and AbsolutelyFrom turns a relative set back into a
 * rooted one. Callers can move between the two forms while narrowing either with Match.
 */
using Dalrirex.Core;
using PlayRootOptions = Dalrirex.Common.PlayRootOptions;

namespace Dalrirex.Harmony;
using Dalrirex.Spelled;
public interface IChordScaleParser<TEdo>
  where TEdo : IEdo<TEdo>
{
  IScaleShape<TEdo> ParseScaleShape(string str);
  IChordScaleShape<TEdo> ParseChordScaleShape(string str);
  ChordScaleShapeSet<TEdo> ParseChordScaleShapeSet(string str);
  /// <summary>
  /// The params overload returns the interface, while the single-string overload returns the
  /// concrete set type.
  /// </summary>
  IChordScaleShapeSet<TEdo> ParseChordScaleShapeSet(params string[] str);
}

public interface IChordScaleSet<TEdo>
  where TEdo : IEdo<TEdo>
{
  IPitchClass<TEdo> Root { get; }
  bool IsEmpty { get; }

  IChordScaleSet<TEdo> Match(ChordScaleQuery<TEdo> chord);

  IEnumerable<IChordScale<TEdo>> GetChordScales();
  IEnumerable<IChordClassR<TEdo>> GetChordClasses(PlayRootOptions playRoot = default);
  IEnumerable<IChordClassRB<TEdo>> GetChordClassesB(PlayRootOptions playRoot = default);
  IEnumerable<IChordClassR<TEdo>> GetMinimalChordClasses();
  IEnumerable<IChordClassR<TEdo>> GetMaximalChordClasses();

  IEnumerable<ChordScaleSet<TEdo>> GetSimpleChordScaleSets();

  IRelativeChordScaleSet<TEdo> RelativelyTo(IPitchClass<TEdo> pitchClass);
}

public partial interface IChordScaleShapeSet<TEdo>
  where TEdo : IEdo<TEdo>
{
  bool IsEmpty { get; }

  IChordScaleShapeSet<TEdo> Match(ChordScaleShapeQuery<TEdo> query);
  IEnumerable<IChordScaleSet<TEdo>> Match(ChordScaleQuery<TEdo> query);

  IEnumerable<ChordScaleShapeSet<TEdo>> GetSimpleChordScaleSets();
}

public partial interface IRelativeChordScaleSet<TEdo>
  where TEdo : IEdo<TEdo>
{
  bool IsEmpty { get; }

  IRelativeChordScaleSet<TEdo> Match(RelativeChordScaleQuery<TEdo> query);

  IEnumerable<IRelativeChordScale<TEdo>> GetChordScales();
  IEnumerable<RelativeChordScaleSet<TEdo>> GetSimpleChordScaleSets();
  IChordScaleSet<TEdo> AbsolutelyFrom(IPitchClass<TEdo> root);
  IRelativeChordScaleSet<TEdo> RelativelyTo(IIntervalClass<TEdo> transposition);
}
