/*
 * Maps pitches of a given EDO to numeric tuning values, either one at a time or for a whole
 * sequence.
 */
using System.Collections.Generic;

namespace Dalrirex
{
    using Dalrirex.Core;
    using Dalrirex.Enharmonic;

    public interface ITuning<TEdo> where TEdo : IEdo<TEdo>
    {
        double GetTuning(IPitch<TEdo> pitch);
        IEnumerable<double> GetTuning(IEnumerable<IPitch<TEdo>> pitches);
    }
}
