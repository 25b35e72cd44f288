using System.Collections.Generic;

namespace Dalrirex.Core
{
    using Enharmonic;
    using Dalrirex.Common;
    using Dalrirex.Infra;

    /// <summary>
    /// Self-referencing generic so each EDO type can be fetched as a singleton and compared with
    /// other EDO types.
    /// </summary>
    public interface IEdo<TEdo> where TEdo : IEdo<TEdo>
    {
        Fraction EquivalenceRatio { get; }
        int OctaveDivision { get; }
        double StepRatio { get; }
        int AlterationFraction { get; }
        (int Degree, int Value) Conform(int degreeChange, int enharmonicValue);
        IReadOnlyList<int> NaturalSteps { get; }
        /// <summary>
        /// Returns the signed difference folded into roughly half an octave either side of zero.
        /// </summary>
        int ConformedDistance(int naturalSemitones, int realSemitones);
        /// <summary>
        /// Degree changes beyond seven span octaves, and negative changes yield negative values.
        /// </summary>
        int GetEnharmonicValue(int degreeChange);
        int GetEnharmonicValue(NoteName noteName);
        /// <summary>
        /// Gets whether an <see cref="IEnharmonicSpelling"/> with a certain alteration fraction can be interpreted in this EDO.
        /// </summary>
        bool IsInterpretable(IGetAlterationFraction spelling);
        /// <summary>
        /// Scales an alteration from one EDO to match this one.
        /// </summary>
        int ScaleAlteration(int alterationFraction, int alteration);
        /// <summary>
        /// Gets whether the target EDO is a superset of this one, such that every interval in this EDO can be expressed in the target EDO as well.
        /// </summary>
        bool IsReinterpretableIn<TTargetEdo>() where TTargetEdo : IEdo<TTargetEdo>;
        /// <summary>
        /// If this EDO is reinterpretable in <typeparamref name="TTargetEdo"/>, gets the integer scaling factor converting alterations in this EDO into alterations in the target EDO.
        /// </summary>
        int GetAlterationScalingTo<TTargetEdo>() where TTargetEdo : IEdo<TTargetEdo>;
    }
}
