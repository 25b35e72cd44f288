
/*
 * Declares a catalogue of named intervals for one tuning type, covering unison, octave and every
 * quality from seconds to sevenths, plus a few compound intervals. Callers fetch a fixed interval
 * by name instead of building it.
 */
namespace Dalrirex.Core;
using Dalrirex.Spelled;

public interface INamedIntervals<TEdo> where TEdo : IEdo<TEdo>
{
  /// <summary>
  /// These two bounds are typed as the enharmonic interval class, unlike every IInterval member
  /// below.
  /// </summary>
  Dalrirex.Enharmonic.IIntervalClass<TEdo> LowestPossibleThird { get; }
  Dalrirex.Enharmonic.IIntervalClass<TEdo> HighestPossibleThird { get; }

  IInterval<TEdo> Unison { get; }

  IInterval<TEdo> Octave { get; }

  IInterval<TEdo> Diminished2nd { get; }
  IInterval<TEdo> Minor2nd { get; }
  IInterval<TEdo> Major2nd { get; }
  IInterval<TEdo> Augmented2nd { get; }

  /// <summary>
  /// Compound intervals appear only for the 9th, 10th and 11th, and only in the qualities listed
  /// here.
  /// </summary>
  IInterval<TEdo> Major9th { get; }
  IInterval<TEdo> Minor9th { get; }

  IInterval<TEdo> Diminished3rd { get; }
  IInterval<TEdo> Minor3rd { get; }
  IInterval<TEdo> Major3rd { get; }
  IInterval<TEdo> Augmented3nd { get; }

  IInterval<TEdo> Minor10th { get; }
  IInterval<TEdo> Major10th { get; }

  IInterval<TEdo> Diminished4th { get; }
  IInterval<TEdo> Perfect4th { get; }
  IInterval<TEdo> Augmented4th { get; }

  IInterval<TEdo> Perfect11th { get; }
  IInterval<TEdo> Augmented11th { get; }

  IInterval<TEdo> Diminished5th { get; }
  IInterval<TEdo> Perfect5th { get; }
  IInterval<TEdo> Augmented5th { get; }

  IInterval<TEdo> Diminished6th { get; }
  IInterval<TEdo> Minor6th { get; }
  IInterval<TEdo> Major6th { get; }
  IInterval<TEdo> Augmented6th { get; }

  IInterval<TEdo> Diminished7th { get; }
  IInterval<TEdo> Minor7th { get; }
  IInterval<TEdo> Major7th { get; }
  IInterval<TEdo> Augmented7th { get; }
}
