/*
 * Builds the skew chart's context menu and converts the control's state to and from a
 * TSkewChartData snapshot. The menu is rebuilt each time it opens and is shown only when a
 * strategy with a main underlying and an options chain exists. BuildChartData packs the current
 * selection, the marked skewness status and the calculator's realtime call and put points into
 * sorted dictionaries. ApplyChartData reverses this: it passes the realtime points to the
 * calculator, rebuilds the marked status from the first call and put entries, and finally replaces
 * the selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Classes;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness : AbstractPartControl
    {
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // Clearing first stops items from piling up, because new items and handlers are
                // added on every opening.
                contextMenu.Items.Clear();

                if (strategy == null || strategy.MainUnderlying == null || strategy.MainUnderlying.OptionsChain == null)
                {
                    // Cancelling keeps an empty menu from appearing when there is no options chain
                    // to act on.
                    e.Cancel = true;
                    return;
                }

                ToolStripMenuItem sampleMenuItem = new ToolStripMenuItem(IxroLio.Volatility.Resources.CtlSkewness.GetTextA());
                contextMenu.Items.Add(sampleMenuItem);
                ToolStripMenuItem loadMenuItem = new ToolStripMenuItem(IxroLio.Volatility.Resources.CtlSkewness.GetTextF());
                contextMenu.Items.Add(loadMenuItem);
                ToolStripMenuItem saveMenuItem = new ToolStripMenuItem(IxroLio.Volatility.Resources.CtlSkewness.GetTextJ());
                contextMenu.Items.Add(saveMenuItem);
                ToolStripMenuItem resetMenuItem = new ToolStripMenuItem(IxroLio.Volatility.Resources.CtlSkewness.GetVolatilityViewSettingsText());
                contextMenu.Items.Add(resetMenuItem);

                // The handlers are attached to freshly created items, so each opening wires each
                // handler exactly once.
                sampleMenuItem.Click += OnSampleClicked;
                loadMenuItem.Click += OnLoadClicked;
                saveMenuItem.Click += OnSaveClicked;
                resetMenuItem.Click += OnResetClicked;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure leaves the menu partly filled
                // or empty rather than breaking the UI event.
                Logger.Iceberg.Error(ex);
            }
        }

        internal TSkewChartData BuildChartData()
        {
            // A missing selection or status becomes String.Empty, DateTime.MinValue and 0.0, and
            // ApplyChartData treats a MinValue expiry as nothing to restore.
            TSkewChartData data = new TSkewChartData() { TradingClass = Selection != null ? Selection.TradingClass : String.Empty,
                                                           Expiry = Selection != null ? Selection.Expiry : DateTime.MinValue,
                                                           MarkDateTime = skewnessStatus != null ? skewnessStatus.SnapshotDateTime : DateTime.MinValue,
                                                           MarkedSkewness = skewnessStatus != null ? skewnessStatus.Skewness : 0.0
                                                         };

            ConcurrentDictionary<double, double> callData = new ConcurrentDictionary<double, double>();
            ConcurrentDictionary<double, double> putData = new ConcurrentDictionary<double, double>();
            ConcurrentDictionary<double, double> callRealtimeData = new ConcurrentDictionary<double, double>();
            ConcurrentDictionary<double, double> putRealtimeData = new ConcurrentDictionary<double, double>();

            if (skewnessStatus != null)
            {
                // On these fresh dictionaries, AddOrUpdate inserts the given value, and the update
                // callback runs only for an existing key, so each side holds at most one marked
                // point.
                callData.AddOrUpdate(skewnessStatus.CallStrike, skewnessStatus.CallVolatility, GetCallVolatility);
                putData.AddOrUpdate(skewnessStatus.PutStrike, skewnessStatus.PutVolatility, GetPutVolatility);
            }

            if (skewCalculator != null)
            {
                // The calculator fills the realtime dictionaries that are passed in here.
                skewCalculator.GetData(callRealtimeData, putRealtimeData);
            }

            // The SortedDictionary copies order the points by ascending strike, so strikes 110, 95
            // and 100 become 95, 100 and 110.
            data.CallData = new SortedDictionary<double, double>(callData);
            data.PutData = new SortedDictionary<double, double>(putData);
            data.CallRealtimeData = new SortedDictionary<double, double>(callRealtimeData);
            data.PutRealtimeData = new SortedDictionary<double, double>(putRealtimeData);
            return data;
        }

        internal void ApplyChartData(TSkewChartData data)
        {
            if (data != null)
            {
                // A MinValue or MaxValue expiry means there is no usable selection, and returning
                // here also leaves Selection unchanged.
                if (data.Expiry == DateTime.MinValue || data.Expiry == DateTime.MaxValue)
                {
                    return;
                }
                if (strategy != null)
                {
                    Underlying strategyUnderlying = strategy.MainUnderlying;
                    if (strategyUnderlying != null)
                    {
                        // Without an options chain, the method returns before both the calculator
                        // update and the selection change.
                        if (strategy.MainUnderlying.OptionsChain == null)
                        {
                            return;
                        }
                        if (skewCalculator != null)
                        {
                            // The realtime data is applied even when the marked call or put data
                            // is empty.
                            skewCalculator.SetData(data.CallRealtimeData, data.PutRealtimeData, data.TradingClass, data.Expiry);
                            if (data.CallData != null && data.PutData != null && data.CallData.Count > 0 && data.PutData.Count > 0)
                            {
                                // For data written by BuildChartData, each side holds at most one
                                // marked point, so the first entry is that point.
                                KeyValuePair<double, double> callFirst = data.CallData.FirstOrDefault();
                                KeyValuePair<double, double> putFirst = data.PutData.FirstOrDefault();
                                skewnessStatus = new SkewnessStatus
                                {
                                    CallStrike = callFirst.Key,
                                    CallVolatility = callFirst.Value,
                                    PutStrike = putFirst.Key,
                                    PutVolatility = putFirst.Value,
                                    SnapshotDateTime = data.MarkDateTime
                                };
                            }
                        }
                    }
                }
                // Selection is replaced whenever the expiry is valid, even if the strategy or its
                // underlying is null.
                Selection = new OptionChainTradingClassExpirySelection(data.TradingClass, data.Expiry);
            }
        }
    }
}
