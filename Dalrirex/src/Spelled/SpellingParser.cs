/*
 * Builds one parser for each kind of musical text in a given tuning and exposes a Parse method for
 * each. The accidental parser chosen by the Semitone or Quartertone factory is shared by the
 * pitch-class, Roman-numeral and altered-degree parsers. The pitch, list and tonal-key parsers are
 * all built on that single pitch-class parser, so they read accidentals the same way.
 */
using Dalrirex.Spelling;
using Dalrirex.Core;
using Dalrirex.Infra;
using Dalrirex.Harmony;

namespace Dalrirex.Spelled
{
  public class SpellingParser<TEdo> : ParserBase, ISpellingParser<TEdo>
      where TEdo : IEdo<TEdo>
  {
    private readonly IParserCombinator<IntervalClass<TEdo>> _conformedIntervalParser;
    private readonly IParserCombinator<IPitchClass<TEdo>> _pitchClassParser;
    private readonly IParserCombinator<IPitchClass<TEdo>[]> _pitchClassListParser;
    private readonly IParserCombinator<IPitch<TEdo>> _pitchParser;
    private readonly IParserCombinator<IPitch<TEdo>[]> _pitchListParser;
    private readonly IParserCombinator<IIntervalClass<TEdo>> _romanNumeralDegreeParser;
    private readonly IParserCombinator<IInterval<TEdo>> _accidentalIntervalParser;
    private readonly IParser<IInterval<TEdo>> _intervalParser;
    private readonly IParserCombinator<Interval<TEdo>> _ascendingIntervalParser;
    private readonly IParser<IRelativeChord<TEdo>> _chordShapeParser;
    private readonly IParserCombinator<ITonalKey<TEdo>> _tonalKeyParser;

    public static ISpellingParser<TEdo> Semitone() => new SpellingParser<TEdo>(new SemitoneAccidentalParser());
    public static ISpellingParser<TEdo> Quartertone() => new SpellingParser<TEdo>(new QuartertoneAccidentalParser());
    /// <summary>
    /// Order matters here: the pitch-class parser must exist before the list, pitch and key parsers
    /// that take it, and the pitch parser must exist before the pitch-list parser.
    /// </summary>
    private SpellingParser(IParserCombinator<int> accidentalParser)
    {
      // These parsers take no accidental parser, so the factory choice does not affect them.
      _conformedIntervalParser = new IntervalClassParser<TEdo>();
      _intervalParser = new IntervalParser<TEdo>();
      _ascendingIntervalParser = new IntervalAscendingParser<TEdo>();
      _chordShapeParser = new ChordShapeParser<TEdo>();

      _pitchClassParser = new PitchClassParser<TEdo>(accidentalParser);
      _pitchClassListParser = new PitchClassListParser<TEdo>(_pitchClassParser);
      _pitchParser = new PitchParser<TEdo>(_pitchClassParser);
      _romanNumeralDegreeParser = new RomanNumeralDegreeParser<TEdo>(accidentalParser);
      _accidentalIntervalParser = new AccidentalIntervalParser<TEdo>(accidentalParser);
      _pitchListParser = new PitchListParser<TEdo>(_pitchParser);
      _tonalKeyParser = new TonalKeyParser<TEdo>(_pitchClassParser);
    }

    public IIntervalClass<TEdo> ParseIntervalClass(string s) => _conformedIntervalParser.Parse(s);
    public IInterval<TEdo> ParseInterval(string s) => _intervalParser.Parse(s);
    public IInterval<TEdo> ParseAscendingInterval(string s) => _ascendingIntervalParser.Parse(s);
    public IInterval<TEdo> ParseAlteredDegree(string s) => _accidentalIntervalParser.Parse(s);
    public IIntervalClass<TEdo> ParseRomanDegree(string s) => _romanNumeralDegreeParser.Parse(s);
    public IPitchClass<TEdo> ParsePitchClass(string s) => _pitchClassParser.Parse(s);
    public IPitch<TEdo> ParsePitch(string s) => _pitchParser.Parse(s);
    public IRelativeChord<TEdo> ParseChordShape(string s) => _chordShapeParser.Parse(s);

    public IChord<TEdo> ParseChord(string s)
    {
      // Each parsed pitch goes through Pitch.InterpretIn for TEdo. The sequence is lazy, so that
      // work happens when Chord.New enumerates it.
      var pitches = _pitchListParser.Parse(s).Select(Pitch.InterpretIn<TEdo>);
      return Chord<TEdo>.New(pitches);
    }
    public IChordClassB<TEdo> ParseChordClass(string s)
    {
      var pitchClasses = _pitchClassListParser.Parse(s).Select(PitchClass.InterpretIn<TEdo>);
      // The first listed pitch class becomes the root, and an empty list makes First throw. The
      // lazy sequence is enumerated again when the chord class is built.
      var root = pitchClasses.First();
      return ChordClassB<TEdo>.New(pitchClasses, root);
    }

    public ITonalKey<TEdo> ParseTonalKey(string val)
    {
      return _tonalKeyParser.Parse(val);
    }
  }
}
