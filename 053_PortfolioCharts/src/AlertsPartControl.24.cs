/*
 * Saves the grid's column layout to a file under the layout folder as a list of integers and
 * restores it, converting between integers and Security.Properties values. Loading and saving
 * build the same path and report failures the same way: log, then show a task error dialog.
 * BarStatistics is a value summary of a BarSerie that takes its dates and close price from the
 * first and last bars.
 */
using System;
using System.Collections.Generic;
using System.IO;

using beeUI;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class CellElement : GridPanel
        {
            /// <summary>
            /// Reads the saved integers, converts each to Security.Properties and passes the list
            /// to ApplyMixedViewColumns with true. If the file does not yield a List&lt;int&gt;, a
            /// load error is reported instead and no columns are applied.
            /// </summary>
            public void LoadPositions()
            {
                string LayoutFilename = Path.Combine(IxroLio.UI.Global.layoutFolder, ctlPortfolio.GridLayoutFilename);
                if (string.IsNullOrEmpty(LayoutFilename))
                {
                    return;
                }
                // The result is typed as object, so the type test below is what tells a successful
                // load from a failed one.
                object exported = LoadSave.LoadFromFile<List<int>>(LayoutFilename);
                if (exported is List<int> layout)
                {
                    // Record
                    List<Security.Properties> GridCardProperties = new List<Security.Properties>();
                    foreach (var x in layout)
                    {
                        try
                        {
                            // A conversion that throws is swallowed by the empty catch and that
                            // entry is left out, so the applied list can be shorter than the
                            // file's list.
                            Security.Properties data = (Security.Properties)x;
                            GridCardProperties.Add(data);
                        }
                        catch { }
                    }

                    ApplyMixedViewColumns(GridCardProperties, true);
                }
                else
                {
                    // The error text starts from the resource message. When
                    // Security.Constants.TaskException holds an Exception, that exception is
                    // logged and its message is appended on a new line; otherwise only the text is
                    // logged.
                    string message = ctlPortfolio.GridLayoutLoadError;
                    object GridLoadSaveException = Security.Constants.TaskException;
                    if (GridLoadSaveException is Exception)
                    {
                        Logger.Iceberg.Error(GridLoadSaveException as Exception);
                        message = string.Concat(message, Environment.NewLine, (GridLoadSaveException as Exception).Message);
                    }
                    else
                    {
                        Logger.Iceberg.Error(message);
                    }
                    beeDialogs.ShowTaskError(ctlPortfolio.TaskStatus_Label, message, false, null);
                }
            }

            /// <summary>
            /// Casts each collected column property to int and writes the list to the same path
            /// LoadPositions reads, so a saved layout can be restored there. If
            /// CollectColumnProperties returns anything other than a
            /// List&lt;Security.Properties&gt;, nothing is written and no error is shown.
            /// </summary>
            public void SavePositions()
            {
                object current = CollectColumnProperties();
                if (current is List<Security.Properties>)
                {
                    List<int> layout = new List<int>();
                    foreach (var x in (current as List<Security.Properties>))
                    {
                        layout.Add((int)x);
                    }
                    string GridFilename = Path.Combine(IxroLio.UI.Global.layoutFolder, ctlPortfolio.GridLayoutFilename);
                    if (string.IsNullOrEmpty(GridFilename))
                    {
                        return;
                    }
                    // SaveToFile signals failure by returning false, and the error is then
                    // reported like a failed load but with the save message.
                    if (!LoadSave.SaveToFile<List<int>>(layout, GridFilename))
                    {
                        string message = ctlPortfolio.GridLayoutSaveError;
                        object GridLoadSaveException = Security.Constants.TaskException;
                        if (GridLoadSaveException is Exception)
                        {
                            Logger.Iceberg.Error(GridLoadSaveException as Exception);
                            message = string.Concat(message, Environment.NewLine, (GridLoadSaveException as Exception).Message);
                        }
                        else
                        {
                            Logger.Iceberg.Error(message);
                        }
                        beeDialogs.ShowTaskError(ctlPortfolio.TaskStatus_Label, message, false, null);
                    }
                }
            }
        }

        /// <summary>
        /// The constructor fills only FirstDate, LastDate, BarCount and ClosePrice from the series;
        /// OpenPrice, Sum, Lowest, Highest and Label keep their starting values.
        /// </summary>
        private struct BarStatistics
        {
            #region "Date" properties
            public DateTime FirstDate;
            public DateTime LastDate;
            #endregion

            #region "Security" properties
            public int BarCount;
            public double ClosePrice;
            public double OpenPrice;
            public double Multiplier;
            public double Divisor;
            public double Sum;
            public double Lowest;
            public double Highest;
            public string Label;
            #endregion

            public BarStatistics(BarSerie Strategy)
            {
                #region "Date" properties
                // Dates stay at DateTime.MinValue when the series is null or has no bars.
                FirstDate = LastDate = DateTime.MinValue;
                #endregion

                #region "Security" properties
                // A null series counts as zero bars, so no element is read.
                BarCount = (Strategy != null ? Strategy.Count : 0);
                ClosePrice = OpenPrice = 0;
                // Multiplier and Divisor start at 1, so scaling a value by them leaves it
                // unchanged.
                Multiplier = Divisor = 1;
                Sum = Lowest = Highest = 0;
                Label = String.Empty;
                //
                if (BarCount > 0)
                {
                    #region "Date" properties
                    // For a series of three bars, FirstDate comes from index 0, while LastDate and
                    // ClosePrice come from index 2.
                    FirstDate = (Strategy[0] as BarInterface).Date;
                    //
                    var last = (Strategy[Strategy.Count - 1] as BarInterface);
                    //
                    LastDate = last.Date;
                    #endregion

                    #region "Performance & Statistics" properties
                    ClosePrice = last.Close;
                    #endregion
                }
                #endregion
            }
        }
    }
}
