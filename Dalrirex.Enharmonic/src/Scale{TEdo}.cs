/*
 * A scale whose degrees are pitch classes, built from a shape and a root pitch class.
 */
using Dalrirex.Common;
using Dalrirex.Core;

namespace Dalrirex.Enharmonic
{
    using System.Collections.Generic;

    public class Scale<TEdo> : ScaleBase<TEdo, IPitchClass<TEdo>>, IScale<TEdo> where TEdo : IEdo<TEdo>
    {
        /// <summary>
        /// Pitch-class equality, through a shared comparer instance, decides when two degrees
        /// match.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> DegreeEqualityComparer => PitchClassEqualityComparer<TEdo>.Instance;

        public static IScale<TEdo> New(IScaleShape<TEdo> shape, IPitchClass<TEdo> root) => new Scale<TEdo> { Shape = shape, Root = root };
    }
}
