/*
 * The nested column panel saves and restores the set of visible security properties as a list of
 * integer codes through LoadSave, and reports any failure by logging it and showing a task error
 * dialog built from ctlPortfolio texts. The BarSummary struct condenses a BarSerie into its first
 * and last bar dates, its bar count and its last close, and leaves the other fields at neutral
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Helpers;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        #region internal partial class ColumnGridPanel

        internal sealed partial class ColumnGridPanel : GridPanel
        {
            /// <summary>
            /// A null result from LoadFromFile counts as a failed read; the method then reports the
            /// error and returns without changing the columns.
            /// </summary>
            public void LoadSecurities()
            {
                string path = beeUI.Globals.OpenDialog(GetFileExtensions(), IxroLio.UI.Global.layoutFolder,
                                                IxroLio.Portfolio.Properties.Resources.eModelSuspended);

                if (string.IsNullOrEmpty(path))
                    return;

                List<int> serie = LoadSave.LoadFromFile<List<int>>(path);

                if (serie == null)
                {
                    string fname = ctlPortfolio.PortfolioOpen();
                    Exception cer = LoadSave.GetLastException();

                    // When no exception is stored, only the base message is logged; otherwise the
                    // exception itself is logged and its message is appended to the dialog text.
                    if (cer == null)
                    {
                        Logger.Iceberg.Error(fname + Constants.EMPTY_VALUE);
                    }
                    else
                    {
                        Logger.Iceberg.Error(cer);

                        fname = fname + Constants.ARGUMENT_RESULT + cer.Message;
                    }

                    // show message
                    beeDialogs.ShowTaskError(ctlPortfolio.Missing(), fname, false, null);

                    return;
                }

                List<Security.Properties> l = new List<Security.Properties>();

                // Each stored code is cast back to Security.Properties in file order, and the list
                // goes to ShowSelectedColumns with true.
                foreach (int sec in serie)
                {
                    try
                    {
                        var local = (Security.Properties)sec;

                        l.Add(local);
                    }
                    catch
                    {
                    }
                }

                ShowSelectedColumns(l, true);
            }

            public void SaveSecurities()
            {
                // The pattern match returns early when CollectVisibleProperties yields null or
                // anything other than a List<Security.Properties>.
                if (!(CollectVisibleProperties() is List<Security.Properties> by))
                    return;

                List<int> m = new List<int>();

                foreach (Security.Properties added in by)
                {
                    // Properties are stored as their underlying ints, which LoadSecurities casts
                    // back, so both methods must keep the same List<int> format.
                    m.Add((int)added);
                }

                string sTitle = beeUI.Globals.SaveDialog(SelectFileExtensions(), IxroLio.UI.Global.layoutFolder,
                                                  IxroLio.Portfolio.Properties.Resources.ePText);

                if (string.IsNullOrEmpty(sTitle))
                    return;

                // Only a false result from SaveToFile goes on to the error reporting below, which
                // mirrors LoadSecurities.
                if (LoadSave.SaveToFile<List<int>>(m, sTitle))
                    return;

                string fname = ctlPortfolio.PortfolioSave();
                Exception exception = LoadSave.GetLastException();

                if (exception == null)
                {
                    Logger.Iceberg.Error(fname + Constants.EMPTY_VALUE);
                }
                else
                {
                    Logger.Iceberg.Error(exception);

                    fname = fname + Constants.ARGUMENT_RESULT + exception.Message;
                }

                // show message
                beeDialogs.ShowTaskError(ctlPortfolio.Missing(), fname, false, null);
            }
        }

        #endregion

        #region internal struct BarSummary

        internal struct BarSummary
        {
            public DateTime StartDate;
            public DateTime EndDate;
            public int BarCount;
            public double LastClose;
            public double High;
            public double Multiplier;
            public double Divisor;
            public double Low;
            public double Volume;
            public double Total;
            public string Label;

            /// <summary>
            /// A null or empty series leaves the dates at DateTime.MinValue, LastClose at 0 and
            /// Multiplier and Divisor at 1. Three bars, for example, take StartDate from item 0 and
            /// EndDate and LastClose from item 2.
            /// </summary>
            public BarSummary(BarSerie bs)
            {
                StartDate = EndDate = DateTime.MinValue;
                // The ?? 0 makes a null series count as empty, so bs is dereferenced only inside
                // the BarCount > 0 branch.
                BarCount = bs?.Count ?? 0;
                LastClose = High = 0;
                Multiplier = Divisor = 1;
                Low = Volume = Total = 0;
                Label = string.Empty;

                if (BarCount > 0)
                {
                    StartDate = bs.GetItem(0).Date;
                    BarInterface last = bs.GetItem(BarCount - 1);
                    EndDate = last.Date;
                    LastClose = last.Close;
                }
            }
        }

        #endregion
    }
}
