/*
 * Declares how enharmonic intervals, interval classes and chord-class shapes are converted into
 * spelled ones. The interval and interval-class overloads also have a TrySpell form that reports
 * success as a bool. SetRoot produces a pitch spelling map anchored at a root.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;


public interface IIntervalSpellingMap<TEdo>
where TEdo : IEdo<TEdo>
{
  IIntervalClass<TEdo> Spell(Dalrirex.Enharmonic.IIntervalClass<TEdo> interval);

  bool TrySpell(Dalrirex.Enharmonic.IIntervalClass<TEdo> interval, out IIntervalClass<TEdo> spelled);

  IInterval<TEdo> Spell(Dalrirex.Enharmonic.IInterval<TEdo> interval);

  bool TrySpell(Dalrirex.Enharmonic.IInterval<TEdo> interval, out IInterval<TEdo> spelled);

  IPitchSpellingMap<TEdo> SetRoot(IPitchClass<TEdo> root);

  IChordClassRShapeB<TEdo> Spell(Dalrirex.Enharmonic.IChordClassRShapeB<TEdo> shapeB);

  IChordClassRShape<TEdo> Spell(Dalrirex.Enharmonic.IChordClassRShape<TEdo> shape);
}
