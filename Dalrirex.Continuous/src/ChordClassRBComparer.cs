/*
 * Orders IChordClassRB values through ChordClassRBComparerBase, giving it PitchClassComparer to
 * order their pitch classes; Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class ChordClassRBComparer : ChordClassRBComparerBase<IChordClassRB, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassRBComparer Instance = new();
}
