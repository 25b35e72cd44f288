/*
 * Spelled chord prototype built from a shape, a root and a bass, plus its ordering and equality
 * comparers. The factory passes the root transposed by every shape interval to the shared base
 * class, which then holds the tones and the bass. The many interface views of bass and tones all
 * forward to those base members. The comparers plug pitch-class and shape comparison into generic
 * base comparers and expose one shared Instance each.
 */
using System;
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Common;

namespace Dalrirex.Spelled {
    public partial class ChordPrototypeB<TEdo> : ChordPrototypeBase<IInterval<TEdo>, IPitchClass<TEdo>>, IChordPrototypeB<TEdo> where TEdo : IEdo<TEdo> {
        /// <summary>
        /// Set once in the constructor and only read through Shape.
        /// </summary>
        private readonly IChordBShape<TEdo> _shape;

        protected override IEqualityComparer<IPitchClass<TEdo>> ToneEqualityComparer { get { return PitchClassEqualityComparer<TEdo>.Instance; } }

        public override IChordBShape<TEdo> Shape { get { return _shape; } }

        public static IChordPrototypeB<TEdo> New(IChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bass) { return new ChordPrototypeB<TEdo>(shape, root, bass); }
        /// <summary>
        /// Tones are root.Transpose applied to each shape interval, so a shape with three intervals
        /// yields three tones. _shape is assigned after the base constructor runs, so it is still
        /// null during base construction.
        /// </summary>
        private ChordPrototypeB(IChordBShape<TEdo> shape, IPitchClass<TEdo> root, IPitchClass<TEdo> bass) : base(root, shape.Intervals.Select(root.Transpose), bass) { _shape = shape; }

        #region Explicit

        /// <summary>
        /// Each explicit implementation forwards to the base member, so every interface view
        /// returns the same bass and tone values.
        /// </summary>
        IPitchClass<TEdo> IChordPrototypeB<TEdo>.BassClass { get { return base.BassClass; } }
        IPitchClass<TEdo> IChordClassRB<TEdo>.BassClass { get { return base.BassClass; } }

        IPitchClass<TEdo> IChordClassB<TEdo>.BassClass { get { return base.BassClass; } }
        IReadOnlyCollection<IPitchClass<TEdo>> IChordClass<TEdo>.ToneClasses { get { return base.ToneClasses; } }
        Infra.Fraction Continuous.IChordClass.EquivalenceRatio { get { return base.EquivalenceRatio; } }
        IReadOnlyCollection<IPitchClass<TEdo>> Common.IChordClass<IPitchClass<TEdo>>.ToneClasses { get { return base.ToneClasses; } }
        bool Common.IChordClass<IPitchClass<TEdo>>.Contains(IPitchClass<TEdo> pitchClass) { return base.Contains(pitchClass); }
        IPitchClass<TEdo> Common.IGetBassClass<IPitchClass<TEdo>>.BassClass { get { return base.BassClass; } }

        #endregion
    }

    /// <summary>
    /// Instance is a shared singleton, and the base comparer receives the pitch-class and shape
    /// comparers through the two overrides.
    /// </summary>
    public class ChordPrototypeBComparer<TEdo> : ChordPrototypeBComparerBase<IChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> { public static readonly ChordPrototypeBComparer<TEdo> Instance = new ChordPrototypeBComparer<TEdo>();
        protected override IComparer<IPitchClass<TEdo>> _classComparer { get { return PitchClassComparer<TEdo>.Instance; } }
        protected override IComparer<IChordBShape<TEdo>> _shapeComparer { get { return ChordShapeComparer<TEdo>.Instance; } }
        public ChordPrototypeBComparer() { }
    }

    public class ChordPrototypeBEqualityComparer<TEdo> : ChordPrototypeBEqualityComparerBase<IChordPrototypeB<TEdo>, IChordBShape<TEdo>, IInterval<TEdo>, IPitchClass<TEdo>> where TEdo : IEdo<TEdo> { public static readonly ChordPrototypeBEqualityComparer<TEdo> Instance = new ChordPrototypeBEqualityComparer<TEdo>();
        protected override IEqualityComparer<IPitchClass<TEdo>> _classEqualityComparer { get { return PitchClassEqualityComparer<TEdo>.Instance; } }
        protected override IEqualityComparer<IChordBShape<TEdo>> _shapeEqualityComparer { get { return ChordShapeEqualityComparer<TEdo>.Instance; } }
        public ChordPrototypeBEqualityComparer() { }
    }
}
