/*
 * Sorts interval classes into a fixed priority, first by conformed degree and then, when degrees
 * are equal, by a degree-specific ranking of the conformed alteration.
 */
using System.Collections.Generic;
using Dalrirex.Core;
using Dalrirex.Spelling;

namespace Dalrirex.Spelled
{
  public class ConformedIntervalExtensionPriorityComparer<TEdo> : IComparer<IIntervalClass<TEdo>>
  where TEdo : IEdo<TEdo>
  {
    public int Compare(IIntervalClass<TEdo> x, IIntervalClass<TEdo> y) {
      // Degrees rank in the order 1, 5, 3, 7, 2, 6, 4, so a 3rd sorts before a 7th. An unlisted
      // degree gets -1 from IndexOf and sorts first.
      var degreeOrder = Array.IndexOf(DEGREE_ORDER, x.ConformedDegree);
      var yDegreeOrder = Array.IndexOf(DEGREE_ORDER, y.ConformedDegree);
      if (degreeOrder.CompareTo(yDegreeOrder) != 0) {
        return degreeOrder.CompareTo(yDegreeOrder);
      }

      // Only x's degree picks the table, which is enough because both degrees are equal by this
      // point.
      var alterationOrder = PERFECT_DEGREES.Contains(x.ConformedDegree) ? PERFECT_ORDER :
        x.ConformedDegree == 7 ? SEVENTHS_ORDER :
        MINOR_MAJOR_ORDER;
      // The alteration is doubled and then integer-divided by AlterationFraction before the
      // lookup. On a 4th, for example, a scaled 0 ranks before 2, and 2 ranks before -2.
      var alterationIdx = Array.IndexOf(alterationOrder, x.ConformedAlteration * 2 / _edo.AlterationFraction);
      var yAlterationIdx = Array.IndexOf(alterationOrder, y.ConformedAlteration * 2 / _edo.AlterationFraction);
      return alterationIdx.CompareTo(yAlterationIdx);
    }

    readonly TEdo _edo = Edo.GetSingleton<TEdo>();
    static int[] DEGREE_ORDER = [1, 5, 3, 7, 2, 6, 4];
    static int[] PERFECT_DEGREES = [1, 4, 5];
    static int[] PERFECT_ORDER = [0, 2, -2, 1, -1];
    static int[] MINOR_MAJOR_ORDER = [0, -2, 2, -4, -1, 1, -3];
    static int[] SEVENTHS_ORDER = [-4, -2, 0, 2, -3, -1, 1];
  }
}
