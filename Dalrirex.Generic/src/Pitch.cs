using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

/// <summary>
/// A note name in the octave given by Range; the base holds the note name as its pitch class.
/// </summary>
public class Pitch : PitchClass, IPitch
{
    public int Range { get; }

    public Pitch(NoteName noteName, int range) : base(noteName) => Range = range;

    public override string ToString() => _defaultFormatter.Format(this);

    private static readonly IFormatter<IPitch> _defaultFormatter = new PitchStandardFormatter();
}
