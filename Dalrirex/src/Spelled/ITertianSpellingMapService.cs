/*
 * Declares the per-EDO spelling service. Its default members reduce chord classes and relative
 * chord classes to their shapes and then delegate to the three core members.
 */
using Dalrirex.Core;

namespace Dalrirex.Spelled;

public interface ITertianSpellingMapService<TEdo> where TEdo : IEdo<TEdo>
{
	ITertianSpellingMap<TEdo> GetSpellingMap(IReadOnlyCollection<IIntervalClass<TEdo>> spelledIntervals);
	IEnumerable<ITertianSpellingMap<TEdo>> GetSpellingMaps(Dalrirex.Enharmonic.IChordClassRShape<TEdo> chordClassShape);
	IChordPrototypeShape<TEdo> GetPrototype(IChordClassRShape<TEdo> chordClass);

	public ITertianSpellingMap<TEdo> GetSpellingMap(IChordClassRShape<TEdo> chordClassShape) => GetSpellingMap(chordClassShape.Intervals);
	public ITertianSpellingMap<TEdo> GetSpellingMap(IChordClassR<TEdo> chordClass) => GetSpellingMap(chordClass.GetShape());
	public ITertianSpellingMap<TEdo> GetSpellingMap(IRelativeChordClassR<TEdo> chordClass) => GetSpellingMap(chordClass.GetShape());

	/// <summary>
	/// The prototype is computed once from the shape, then anchored at the root, absolutely for a
	/// chord class and relatively for a relative one.
	/// </summary>
	public IChordPrototype<TEdo> GetPrototype(IChordClassR<TEdo> chordClass) => GetPrototype(chordClass.GetShape()).AbsolutelyFrom(chordClass.Root);
	public IRelativeChordPrototype<TEdo> GetPrototype(IRelativeChordClassR<TEdo> chordClass) => GetPrototype(chordClass.GetShape()).RelativelyTo(chordClass.Root);
}
