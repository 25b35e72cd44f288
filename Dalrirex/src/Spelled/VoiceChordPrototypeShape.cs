/*
 * Describes a chord shape with no root or bass, built on a voice shape. The interface's default
 * members read everything from Shape: voices, intervals, membership and voice counts, plus adding
 * a bass through SetBass. VoiceChordPrototypeShape keeps the voice shape and gives the base its
 * voices. CompareTo and Equals go through the singleton comparers, so both routes give the same
 * answers.
 */
using System;
using Dalrirex.Common;
using Dalrirex.Core;
using System.Collections.Generic;

namespace Dalrirex.Spelled;

public interface IVoiceChordPrototypeShape<TEdo>
    : IVoiceChordClassRShape<TEdo>,
      Common.IVoiceChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IVoiceChordBShape<TEdo>>,
      IComparable<IVoiceChordPrototypeShape<TEdo>>, IEquatable<IVoiceChordPrototypeShape<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public IVoiceChordBShape<TEdo> Shape
    {
        // The cast names the inherited Shape explicitly; writing Shape alone here would call this
        // same property again and recurse without end.
        get { return ((IChordPrototypeShape<IInterval<TEdo>, IIntervalClass<TEdo>, IVoiceChordBShape<TEdo>>)this).Shape; }
    }

    IReadOnlyList<IIntervalClass<TEdo>> IVoiceChordClassRShape<TEdo>.Voices { get { return Shape.Voices; } }
    IReadOnlyList<IIntervalClass<TEdo>> IHasVoices<IIntervalClass<TEdo>>.Voices { get { return Shape.Voices; } }

    IReadOnlyCollection<IIntervalClass<TEdo>> IChordClassShape<IIntervalClass<TEdo>>.Intervals { get { return Shape.Intervals; } }
    /// <summary>
    /// Membership goes through the shape viewed as IChordBShape, so that Contains decides which
    /// interval classes count.
    /// </summary>
    bool IChordClassShape<IIntervalClass<TEdo>>.ContainsInterval(IIntervalClass<TEdo> intervalClass) { return ((IChordBShape<TEdo>)Shape).Contains(intervalClass); }
    IEnumerable<(IIntervalClass<TEdo> Voice, int Count)> IHasVoices<IIntervalClass<TEdo>>.GetVoiceCounts()
    {
        // Counts come from the shape's interval voices; each voice is cast to an interval class
        // and its count is passed on unchanged.
        return ((IHasVoices<IInterval<TEdo>>)Shape).GetVoiceCounts().Select(c => ((IIntervalClass<TEdo>)c.Voice, c.Count));
    }

    /// <summary>
    /// Leaves this shape as it is and returns a new shape with a bass, made from the same voice
    /// shape and the given bass.
    /// </summary>
    public IVoiceChordPrototypeShapeB<TEdo> SetBass(IIntervalClass<TEdo> bass)
    {
        return VoiceChordPrototypeShapeB<TEdo>.New(Shape, bass);
    }

    /// <summary>
    /// CompareTo and Equals both defer to the shared comparers, so sorting and equality of these
    /// shapes match what those comparers report.
    /// </summary>
    int IComparable<IVoiceChordPrototypeShape<TEdo>>.CompareTo(IVoiceChordPrototypeShape<TEdo> other)
    {
        return VoiceChordPrototypeShapeComparer<TEdo>.Instance.Compare(this, other);
    }
    
    bool IEquatable<IVoiceChordPrototypeShape<TEdo>>.Equals(IVoiceChordPrototypeShape<TEdo> other)
    {
        return VoiceChordPrototypeShapeEqualityComparer<TEdo>.Instance.Equals(this, other);
    }
}

public class VoiceChordPrototypeShape<TEdo>
    : VoiceChordPrototypeShapeBase<IInterval<TEdo>, IIntervalClass<TEdo>>, IVoiceChordPrototypeShape<TEdo>
    where TEdo : IEdo<TEdo>
{
    private readonly IVoiceChordBShape<TEdo> _shape;
    
    protected override IEqualityComparer<IIntervalClass<TEdo>> ToneClassEqualityComparer { get { return IntervalClassEqualityComparer<TEdo>.Instance; } }

    protected override IComparer<IInterval<TEdo>> ToneComparer { get { return IntervalComparer<TEdo>.Instance; } }

    protected override IEqualityComparer<IInterval<TEdo>> ToneEqualityComparer { get { return IntervalEqualityComparer<TEdo>.Instance; } }

    public override IVoiceChordBShape<TEdo> Shape
    {
        get { return _shape; }
    }

    public static IVoiceChordPrototypeShape<TEdo> New(IVoiceChordBShape<TEdo> shape)
    {
        return new VoiceChordPrototypeShape<TEdo>(shape);
    }

    /// <summary>
    /// The shape's voices, doublings included, become the tones; null is passed as the second base
    /// argument.
    /// </summary>
    public VoiceChordPrototypeShape(IVoiceChordBShape<TEdo> shape)
        : base(shape.Voices, null)
    {
        // Kept for Shape; the base sees only the voices.
        _shape = shape;
    }
}

/// <summary>
/// Orders prototype shapes by giving the base IntervalClassComparer for interval classes and
/// VoiceChordShapeComparer for voice shapes; Instance is its shared copy.
/// </summary>
public class VoiceChordPrototypeShapeComparer<TEdo>
    : VoiceChordPrototypeShapeComparerBase<IVoiceChordPrototypeShape<TEdo>, IVoiceChordBShape<TEdo>, IInterval<TEdo>, IIntervalClass<TEdo>>
    where TEdo : IEdo<TEdo>
{
    public static readonly VoiceChordPrototypeShapeComparer<TEdo> Instance = new VoiceChordPrototypeShapeComparer<TEdo>();

    protected override IComparer<IIntervalClass<TEdo>> _classComparer { get { return IntervalClassComparer<TEdo>.Instance; } }

    protected override IComparer<IVoiceChordBShape<TEdo>> _shapeComparer { get { return VoiceChordShapeComparer<TEdo>.Instance; } }
}
