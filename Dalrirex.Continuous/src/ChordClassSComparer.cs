/*
 * Orders IChordClassS values through ChordClassSComparerBase, giving it PitchClassComparer to
 * order their pitch classes; Instance is one shared object.
 */
using System.Collections.Generic;
using Dalrirex.Common;

namespace Dalrirex.Continuous;

public class ChordClassSComparer : ChordClassSComparerBase<IChordClassS, IPitchClass>
{
    protected override IComparer<IPitchClass> _pitchComparer => PitchClassComparer.Instance;
    public static readonly ChordClassSComparer Instance = new();
}
