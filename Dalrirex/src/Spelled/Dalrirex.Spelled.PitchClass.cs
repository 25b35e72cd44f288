using Dalrirex.Core;
using Dalrirex.Common;
using Dalrirex.Enharmonic;

namespace Dalrirex.Spelled;

public static class PitchClass
{
    /// <summary>
    /// Factory that lets a caller name only TEdo and get the result as the interface type.
    /// </summary>
    public static IPitchClass<TEdo> New<TEdo>(NoteName noteName, int alteration) where TEdo : IEdo<TEdo>
        => new PitchClass<TEdo>(noteName, alteration);

    /// <summary>
    /// Keeps the note name and rescales the alteration to the alteration fraction of TEdo.
    /// </summary>
    public static IPitchClass<TEdo> InterpretIn<TEdo>(Spelling.IPitchClass pitchClass) where TEdo : IEdo<TEdo>
        => New<TEdo>(pitchClass.NoteName, Edo.GetSingleton<TEdo>().ScaleAlteration(pitchClass.AlterationFraction, pitchClass.Alteration));
}
