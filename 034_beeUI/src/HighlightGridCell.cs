/*
 * Sets a price cell's highlight from each new value: compared with the previous one it becomes UP,
 * DOWN or NEUTRAL, and the cell is redrawn.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace beeUI {
 public partial class HighlightGridCell : PriceGridCell {
  protected override void SetValue(object value) {
   try {
    double v = Parse<double>(value);

    // A NaN result leaves the previous value and highlight status unchanged.
    if (double.IsNaN(v))
     return;

    if (!double.IsNaN(m_prevValue))
     if (Math.Abs(m_prevValue - v) < double.Epsilon) {
      m_edited = false;
      m_lastUpdate = DateTime.Now;
      m_prevHighlistStatus = HighlighStatus.NEUTRAL;
     }
     else {
      m_edited = false;
      m_lastUpdate = DateTime.Now;
      // For example, 10.5 followed by 10.7 gives UP.
      if (v > m_prevValue)
       m_prevHighlistStatus = HighlighStatus.UP;
      else
       m_prevHighlistStatus = HighlighStatus.DOWN;
     }
    else if (m_supportsNeutral) {
     m_edited = false;
     m_lastUpdate = DateTime.Now;
     m_prevHighlistStatus = HighlighStatus.NEUTRAL;
    }
    else {
     m_prevHighlistStatus = HighlighStatus.NONE;
     m_prevValue = v;
     return;
    }

    // Not reached on the NONE branch, which records the first value itself without rendering.
    m_prevValue = v;
    InvalidateRender();
   }
   catch (Exception ex) {
    // Any failure is logged rather than passed on to the grid.
    zalneBex.Logger.Main.Error(ex);
   }
  }
 }
}
