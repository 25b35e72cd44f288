/*
 * Adds to a sorted pitch chord the set of classes its pitches conform to. That set is built on
 * first read and then cached, and class membership checks run against it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dalrirex.Infra;

namespace Dalrirex.Common;

[DebuggerDisplay("{ToString()}")]
public abstract class ConformableChordBase<TPtch, TPtchCls> : ChordBase<TPtch>, IChordClass<TPtchCls> where TPtch : IAbstractlyConformable<TPtch, TPtchCls> where TPtchCls : IAbstractlyConformed<TPtch, TPtchCls> {
    protected HashSet<TPtchCls> _toneClasses;

    protected abstract IEqualityComparer<TPtchCls> ClassEqualityComparer { get; }

    /// <summary>
    /// The set is built after construction, so ClassEqualityComparer is first read here rather than
    /// in the constructor.
    /// </summary>
    public IReadOnlyCollection<TPtchCls> ToneClasses => _toneClasses ?? (_toneClasses = new(Tones.Select(t => t.Conform()), ClassEqualityComparer));

    public ConformableChordBase(IEnumerable<TPtch> tones) : base(tones) {
    }

    public bool Contains(TPtchCls tone) => ToneClasses.Contains(tone);
}
