/*
 * Registers a fixed set of market data feeds with the shared DataManager, routes its check and
 * error messages to the info and error logs, and then starts the feeds' history contexts;
 * Terminate shuts these down again. The remaining members are small static helpers that each set
 * or read one property on a UI control, settings object or event argument; their extra char, short
 * and int parameters do not affect the result.
 */
extern alias BarChartFeed;
extern alias ObbenoFeed;
using System.Windows.Forms;

using DataFeed;

namespace brameDor
{
    public static partial class DataManagerExt
    {
        /// <summary>
        /// Handler for DataManager.OnCheck; passes the message unchanged to the info log.
        /// </summary>
        static void DataManager_OnCheck(string p)
        {
            chart.Log.Info(p);
        }

        /// <summary>
        /// OnError counterpart of the handler above, logging the message at error level.
        /// </summary>
        static void DataManager_OnError(string p)
        {
            chart.Log.Error(p);
        }

        public static void Initialize()
        {
            #region Adding custom DataFeed here e.g. DataFeed.DataManager.AddDataFeed(new MyDataFeed());
            // Each call adds one feed instance, and all eight are registered before the history
            // contexts are initialized at the end of this method.
            DataManager.AddDataFeed(new BarChartFeed::BarChart.BarChart());
            DataManager.AddDataFeed(new IB.IBDataFeed());
            DataManager.AddDataFeed(new LannoVia.LannoVia());
            // The BarChartFeed:: and ObbenoFeed:: prefixes take the type from the assembly bound
            // to that extern alias, which keeps it apart from any same-named type in another
            // referenced assembly.
            DataManager.AddDataFeed(new ObbenoFeed::Obbeno.Obbeno());
            DataManager.AddDataFeed(new OblaRel.OblaRel());
            DataManager.AddDataFeed(new global::MetaStockDataFeed.DataFeed());
            DataManager.AddDataFeed(new Fendetix.Fendetix());
            DataManager.AddDataFeed(new Evdalor.Evdalor());
            
            #endregion  
            #region Events on loading history of the datafeeds configured and new data received

            // These use +=, so calling Initialize twice would attach each handler twice and log
            // every message twice.
            DataManager.OnCheck += new DataManager.OnDataManagerEventDelegate(DataManager_OnCheck);
            DataManager.OnError += new DataManager.OnDataManagerEventDelegate(DataManager_OnError);
            #endregion

            // This runs last, after the log handlers are attached, so any OnCheck or OnError event
            // raised while the history contexts start reaches the logs.
            HistoryContextManager.InitializeDatafeeds();
        }

        public static void Terminate()
        {
            // The feeds' history contexts are terminated before the data manager, so they stop while the
            // feeds they read from are still up.
            HistoryContextManager.TerminateAllDatafeeds();
            DataManager.Terminate();
        }

        #region DevComponents.DotNetBar.SuperGrid

        /// <summary>
        /// T is constrained to GridPanel, so the cast always succeeds and any GridPanel subclass
        /// can be passed.
        /// </summary>
        internal static void SetRowHeaderIndexOffset<T>(T p, int value, short unused1, int unused2) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            (p as DevComponents.DotNetBar.SuperGrid.GridPanel).RowHeaderIndexOffset = value;
        }

        #endregion

        #region IxroLio.Tools

        internal static void SetChartInput<T0, T1>(T1 p, T0 input, char unused1, char unused2) where T0 : galdaLio.Analysis.OptionEvaluatorInput where T1 : IxroLio.Tools.ctlOptionEvaluator
        {
            p.Chart2D_Input = input;
        }

        #endregion

        #region DevComponents.DotNetBar

        internal static void SetAutoOverflowEnabled<T>(T p, bool value, int unused1, short unused2) where T : DevComponents.DotNetBar.RibbonBar
        {
            (p as DevComponents.DotNetBar.RibbonBar).AutoOverflowEnabled = value;
        }

        #endregion

        #region IxroLio.Chain.Controls

        internal static void SetPriceIncrement<T0>(T0 p, double pincr, short unused1, char unused2) where T0 : IxroLio.Chain.Controls.WhatIfSettings
        {
            p.PriceIncrement = pincr;
        }

        #endregion

        #region IxroLio.Tools strategy

        internal static string GetStrategyFileName<TEventArgs>(TEventArgs e, short unused1, int unused2) where TEventArgs : IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs
        {
            return e.StrategyFileName;
        }

        #endregion

        #region garraTra

        internal static garraTra.ctlScanner LoadScanner(char unused1, char unused2)
        {
            // LoadStockScannerFromFile returns object. The as cast yields null instead of throwing
            // when that object is not a ctlScanner, so callers may receive null.
            object o = garraTra.ctlScanner.LoadStockScannerFromFile();
            return o as garraTra.ctlScanner;
        }

        #endregion

        #region Nevron.UI.WinForm

        internal static void SetPadding<T>(T p, Nevron.UI.NPadding padding, char unused1, char unused2) where T : Nevron.UI.WinForm.Controls.NPopup
        {
            (p as Nevron.UI.WinForm.Controls.NPopup).Padding = padding;
        }

        #endregion
    }
}
