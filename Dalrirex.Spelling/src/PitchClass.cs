/*
 * Holds a note name with an alteration and its fraction, normalised at construction, and formats
 * itself with PitchFormatter unless another formatter is passed.
 */
using System.Diagnostics;
using Dalrirex.Common;
using Dalrirex.Infra;

namespace Dalrirex.Spelling;

[DebuggerDisplay("{ToString()}")]
public partial class PitchClass : IPitchClass
{
    public NoteName NoteName { get; }
    public int Alteration { get; }
    public int AlterationFraction { get; }

    /// <summary>
    /// Alteration and fraction are stored as the pair returned by Op.Normalize, not as passed.
    /// </summary>
    public PitchClass(NoteName noteName, int alteration, int alterationFraction = 1)
    {
        NoteName = noteName;
        (Alteration, AlterationFraction) = Op.Normalize(alteration, alterationFraction);
    }

    public override string ToString() => Format();
    public string Format() => Format(PitchFormatter.Instance);
    public string Format(IFormatter<IPitchClass> formatter) => formatter.Format(this);

    public static IPitchClass C { get; } = new PitchClass(NoteName.C, 0);
}
