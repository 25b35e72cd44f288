/*
 * Supplies ordering and equality comparers for spelled keyboard chords. Each class only fills in
 * the per-pitch comparer that its shared base class applies to the chords' pitches. Each also
 * exposes a ready-made Instance, though the public constructor still allows separate instances.
 */
using Dalrirex.Core;
using Dalrirex.Enharmonic;
using System.Collections.Generic;

namespace Dalrirex.Spelled
{
    public class KeyboardChordComparer<TEdo> : Dalrirex.Common.KeyboardChordComparerBase<
        IKeyboardChord<TEdo>
        , IPitch<TEdo>>
        where TEdo : IEdo<TEdo>
    {

        protected override IComparer<IPitch<TEdo>> _pitchComparer
        {
            get { return PitchComparer<TEdo>.Instance ; }
        }

        /// <summary>
        /// Static fields belong to each closed generic type, so there is one Instance per TEdo.
        /// </summary>
        public static readonly KeyboardChordComparer<TEdo> Instance = new();
        public KeyboardChordComparer()
        {
        }
    }

    public class KeyboardChordEqualityComparer<TEdo> : Dalrirex.Common.KeyboardChordEqualityComparerBase<
        IKeyboardChord<TEdo>, IPitch<TEdo>>
        where TEdo : IEdo<TEdo>
    {

        protected override IEqualityComparer<IPitch<TEdo>> _pitchEqualityComparer
        {
            get { return PitchEqualityComparer<TEdo>.Instance; }
        }

        public static readonly KeyboardChordEqualityComparer<TEdo> Instance = new();
        public KeyboardChordEqualityComparer()
        {
        }
    }
}
