/*
 * Runs a bar list through BuildBarList and tells the user the outcome: a task message on success,
 * or an error dialog containing the exception message on failure. A null return means there is
 * nothing to add to the template.
 */
using miraFen.Resources;
using lorreRia;
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace miraFen
{
    public partial class ctlChart
    {
        private List<Bar> NormalizeBars(List<Bar> bars)
        {
            bool successfullyConverted = false;
            List<Bar> result = null;

            try
            {

                result = null;
                try
                {
                    result = BuildBarList(bars);

                    successfullyConverted = true;
                }
                catch (Exception exc)
                {
                    // The result is reset to null so that callers skip the template update after a
                    // conversion failure.
                    result = null;
                    zalneBex.Logger.Main.Error(exc);
                    beeUI.beeDialogs.ShowTaskError(miraFen.Resources.ctlChart.LocalizedText042(),
                            string.Format(miraFen.Resources.ctlChart.LocalizedText041(), exc.Message), true, null);
                    successfullyConverted = false;
                }

                // The success message depends only on BuildBarList not throwing; it is shown even
                // if BuildBarList returned null.
                if (successfullyConverted)
                {
                    beeUI.beeDialogs.ShowTaskMessage(miraFen.Resources.ctlChart.LocalizedText040(), miraFen.Resources.ctlChart.LocalizedText002(),
                            true, null);
                }
            }
            catch (Exception ex)
            {
                // The outer catch handles failures in the dialog calls themselves; it logs them
                // and returns null.
                zalneBex.Logger.Main.Error(ex);
                result = null;
            }

            return result;
        }
    }
}
