/*
 * Declares parsing of single strings into spelled objects: interval classes, Roman-numeral
 * degrees, intervals, pitch classes, pitches, tonal keys, chords, chord shapes and chord classes.
 */
using Dalrirex.Harmony;
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface ISpellingParser<TEdo>
where TEdo : IEdo<TEdo>
{
  IIntervalClass<TEdo> ParseIntervalClass(string intervalClassStr);

  IIntervalClass<TEdo> ParseRomanDegree(string romanDegree);

  IInterval<TEdo> ParseInterval(string intervalStr);

  IInterval<TEdo> ParseAscendingInterval(string s);

  IInterval<TEdo> ParseAlteredDegree(string s);

  IPitchClass<TEdo> ParsePitchClass(string s);

  IPitch<TEdo> ParsePitch(string s);

  ITonalKey<TEdo> ParseTonalKey(string val);

  IChord<TEdo> ParseChord(string s);

  IRelativeChord<TEdo> ParseChordShape(string s);

  IChordClassB<TEdo> ParseChordClass(string s);
}
