/*
 * Represents a note name without a range, with predefined instances for the seven names and
 * formatting delegated to a shared default formatter or to one the caller supplies.
 */
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Generic;

public class PitchClass : IPitchClass
{
    public NoteName NoteName { get; }

    public static PitchClass C = new PitchClass(NoteName.C);
    public static PitchClass D = new PitchClass(NoteName.D);
    public static PitchClass E = new PitchClass(NoteName.E);
    public static PitchClass F = new PitchClass(NoteName.F);
    public static PitchClass G = new PitchClass(NoteName.G);
    public static PitchClass A = new PitchClass(NoteName.A);
    public static PitchClass B = new PitchClass(NoteName.B);
    /// <summary>
    /// Lists the seven predefined instances in order from C to B; this works because static
    /// initializers run in textual order, so the seven fields above are already set.
    /// </summary>
    public static PitchClass[] ALL_FROM_C = new[] { C, D, E, F, G, A, B };

    public PitchClass(NoteName noteName) => NoteName = noteName;

    public override string ToString() => Format();

    public string Format(IFormatter<IPitchClass> formatter)
        => formatter.Format(this);

    public string Format()
        => _defaultFormatter.Format(this);

    private static readonly IFormatter<IPitchClass> _defaultFormatter = new PitchClassFormatter();
}
