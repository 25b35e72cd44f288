/*
 * Builds a two-hand keyboard chord of spelled pitches for one EDO type, handing the left- and
 * right-hand pitches to a shared base class and supplying the pitch and pitch-class comparers that
 * base works with. Outside code creates chords only through the static New factory. The private
 * constructor runs the base constructor first, then passes the resulting tone classes to a
 * validating helper and stores its result as EquivalenceRatio.
 */
using Dalrirex.Core;
using Dalrirex.Infra;
using System;
using System.Collections.Generic;

namespace Dalrirex.Spelled
{
    public class KeyboardChord<TEdo> : Dalrirex.Common.ConformableKeyboardChordBase<IPitch<TEdo>, IPitchClass<TEdo>>
        , IKeyboardChord<TEdo>
        where TEdo : IEdo<TEdo>
    {

        /// <summary>
        /// Each override returns a shared singleton, so the base gets the same comparer instance on
        /// every access.
        /// </summary>
        protected override IEqualityComparer<IPitchClass<TEdo>> ClassEqualityComparer
        {
            get{ return PitchClassEqualityComparer<TEdo>.Instance;}
        }

        protected override IEqualityComparer<IPitch<TEdo>> ToneEqualityComparer
        {
            get { return Dalrirex.Spelled.PitchEqualityComparer<TEdo>.Instance; }
        }

        protected override IComparer<IPitch<TEdo>> ToneComparer
        {
            get { return Dalrirex.Spelled.PitchComparer<TEdo>.Instance; }
        }

        public Fraction EquivalenceRatio { get; }

        /// <summary>
        /// Gets a new Object containing the given left-hand and right-hand Pitches.
        /// </summary>
        /// <param name="leftHand">The Pitches played by the left hand</param>
        /// <param name="rightHand">The Pitches played by the right hand</param>
        /// <returns></returns>
        public static IKeyboardChord<TEdo> New(
            IEnumerable<IPitch<TEdo>> leftHand
            , IEnumerable<IPitch<TEdo>> rightHand)
        {
            return new KeyboardChord<TEdo>(leftHand, rightHand);
        }

        private KeyboardChord(
            IEnumerable<IPitch<TEdo>> leftHand
            , IEnumerable<IPitch<TEdo>> rightHand
            ): base(leftHand, rightHand)
        {
            // This runs after base(leftHand, rightHand) has finished, so ToneClasses already
            // reflects both hands.
            this.EquivalenceRatio = Dalrirex.Continuous.Op.GetAndValidateEquivalenceRatio<IPitchClass<TEdo>>(this.ToneClasses);
        }
    }
}
