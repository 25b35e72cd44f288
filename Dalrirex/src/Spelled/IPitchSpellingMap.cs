/*
 * Declares how enharmonic pitch classes, pitches and chords are converted into spelled forms.
 * Pitch classes, pitches and plain chords also have a bool-returning TrySpell form, while voice
 * and keyboard chords have only Spell.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;


public interface IPitchSpellingMap<TEdo>
  where TEdo : IEdo<TEdo>

{
  IPitchClass<TEdo> Spell(Dalrirex.Enharmonic.IPitchClass<TEdo> pitch);

  bool TrySpell(Dalrirex.Enharmonic.IPitchClass<TEdo> pitch, out IPitchClass<TEdo> spelled);

  IPitch<TEdo> Spell(Dalrirex.Enharmonic.IPitch<TEdo> pitch);

  bool TrySpell(Dalrirex.Enharmonic.IPitch<TEdo> pitch, out IPitch<TEdo> spelled);

  IChord<TEdo> Spell(Dalrirex.Enharmonic.IChord<TEdo> chord);
  bool TrySpell(Dalrirex.Enharmonic.IChord<TEdo> chord, out IChord<TEdo> spelled);
  IVoiceChord<TEdo> Spell(Dalrirex.Enharmonic.IVoiceChord<TEdo> chord);
  IKeyboardChord<TEdo> Spell(Dalrirex.Enharmonic.IKeyboardChord<TEdo> chord);
}
