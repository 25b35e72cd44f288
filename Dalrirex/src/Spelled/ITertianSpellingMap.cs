/*
 * Declares spelling of enharmonic intervals and chord-class shapes into tertian prototype forms.
 * Transpose yields another such map, and SetRoot turns the map into a pitch spelling map.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface ITertianSpellingMap<TEdo>
where TEdo : IEdo<TEdo>
{
  IInterval<TEdo> Spell(Dalrirex.Enharmonic.IIntervalClass<TEdo> interval);

  IChordPrototypeShape<TEdo> Spell(Dalrirex.Enharmonic.IChordClassRShape<TEdo> chordClassShape);

  IChordPrototypeShapeB<TEdo> Spell(Dalrirex.Enharmonic.IChordClassRShapeB<TEdo> chordClassShape);

  IPitchSpellingMap<TEdo> SetRoot(IPitchClass<TEdo> root);
  ITertianSpellingMap<TEdo> Transpose(Dalrirex.Enharmonic.IIntervalClass<TEdo> transposition);
}
