/*
 * Shows a message and a progress bar that callers update through ReportProgress or ReportStatus.
 * Each report stores a tuple of message, value and maximum in shared state, then posts message
 * number 1025 to this control's handle. WndProc handles 0x401, which is the same number, by
 * fetching the pending tuple and passing it to UpdateProgress. UpdateProgress sets the label, the
 * bar and the percentage text. The static methods below each forward a single member access or
 * call; of their extra selector and key arguments, only ApplyChartActions reads them.
 */
namespace App.Ribbon
{
    using System;

    internal sealed partial class ProgressPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the shared slot for pending updates, the handle reference that reports are posted
        /// to, and the message label.
        /// </summary>
        private SplashForm.ViewState viewState;

        public ProgressPanel()
        {
            viewState = new SplashForm.ViewState();
            // The slot starts out null, and WndProc treats a null value as nothing to draw.
            viewState.sharedState = new calneVo.ThreadSafeObject<Tuple<string, int, int>>(null);
            InitializeComponent(); 
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.RefreshControl(this, 'ȟ', 624);
            // Makes sure a window handle exists before it is wrapped in the HandleRef that every
            // report posts to.
            if (!global::brameDor.Resources.Forms.Common.IsControlReady(this, '\u0004', 53))
            {
                this.CreateHandle(); 
            }
            viewState.handleRef = new System.Runtime.InteropServices.HandleRef(this, this.Handle);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            var pending = default(Tuple<string, int, int>);
            switch (m.Msg)
            {
                case 0x401:
                    // The result of Set(null) is the update to apply; a null result means no
                    // report is waiting. Every other message falls through to the base handler.
                    pending = viewState.sharedState.Set(null);
                    if (pending != null)
                    {
                        UpdateProgress(pending.Item1, pending.Item2, pending.Item3);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        public void ReportProgress(string message, int value, int maximum)
        {
            var update = new Tuple<string, int, int>(message, value, maximum);
            // The tuple is stored before the post, so it is already in place when WndProc reads
            // it.
            viewState.sharedState.Value = update;
            ChartSizeHelper.PostMessage(viewState.handleRef, 1025u, System.IntPtr.Zero, System.IntPtr.Zero, 'ˑ', '˗');
        }

        public void ReportStatus(string message, int value)
        {
            // int.MinValue marks the maximum as unset, so UpdateProgress keeps the bar's current
            // Maximum.
            var update = new Tuple<string, int, int>(message, value, int.MinValue);
            viewState.sharedState.Value = update;
            ChartSizeHelper.PostMessage(viewState.handleRef, 1025u, System.IntPtr.Zero, System.IntPtr.Zero, 'ʸ', 'ʾ');
        }

        private void UpdateProgress(string message, int value, int maximum)
        {
            double ratio;
            viewState.messageLabel.Text = message;
            // For example, ReportStatus with value 40 while the bar's Maximum is 100 gives a
            // maximum of 100 and a ratio of 0.4.
            if (maximum == int.MinValue)
            {
                maximum = progressBar.Maximum;
            }
            progressBar.Maximum = maximum;
            progressBar.Value = value;
            if (maximum > 0)
            {            
                // The cast to double avoids integer division, which would turn 40 / 100 into 0. A
                // maximum of zero or below skips the division and shows the fallback text instead.
                ratio = value / (double)maximum;
                progressBar.Text = ratio.ToString(SplashForm.DecodeString(13L, '\u009B', 3, 727892452), PowerSavingsPanel.GetCultureInfo(611, 'Ɉ'));
            }
            else
            {
                progressBar.Text = SplashForm.DecodeString(3L, '¬', 2, 727892249);
            }
            
            return;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Like the other forwarding helpers below, it ignores selector and key and returns the
        /// member directly.
        /// </summary>
        internal static System.Windows.Forms.ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, char selector, char key) where T0 : System.Windows.Forms.ListView
        {
            return listView.Columns;
        }

        internal static double RoundedRatio(double value, int digits, char selector, int key)
        {
            // Math.Round with only a digit count rounds midpoints to even, so 2.5 at zero digits
            // gives 2. Selector and key are not read.
            return Math.Round(value, digits);
        }

        internal static void SaveSettings<T0>(T0 settings, int selector, char key) where T0 : System.Configuration.SettingsBase
        {
            settings.Save();
        }

        internal static galdaLio.Analysis.OptionEvaluatorInput GetOptionEvaluatorInput<T0>(T0 strategy, short selector, short key) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
            return strategy.StrategyAnalysisGrid_GetUnderlyingInput();
        }

        internal static void WriteWorkspaceData<T0, T1>(T1 writer, T0 data, short selector, int key) where T0 : IxroLio.Tools.DpdWorkspaceData where T1 : System.IO.BinaryWriter
        {
            // The writer is passed first in the forwarded call, even though the type parameters
            // list the data type first.
            IxroLio.Tools.SerializationSupport.Write(writer, data);
        }

        internal static string GetProductVersion(short selector, char key)
        {
            return System.Windows.Forms.Application.ProductVersion;
        }

        internal static int CountItems<T0>(T0 collection, short selector, short key) where T0 : System.Collections.CollectionBase
        {
            return collection.Count;
        }

        internal static double GetVolatility<T0>(T0 evaluator, char selector, short key) where T0 : IxroLio.Tools.ctlOptionEvaluator
        {
            return evaluator.Volatility;
        }

        internal static void SetImmediateRecalc<T0>(T0 context, bool value, short selector, char key) where T0 : galdaLio.Strategies.StrategyContext
        {
            context.ImmediateRecalc = value;
        }

        internal static void SetDockCtrlTabKey<T0>(T0 manager, bool value, short selector, int key) where T0 : DevComponents.DotNetBar.DotNetBarManager
        {
            manager.EnableDockCtrlTabKey = value;
        }

        internal static void SetPadding<T0>(T0 element, Nevron.UI.NPadding padding, short selector, short key) where T0 : Nevron.UI.NUIElement
        {
            element.Padding = padding;
        }

        internal static void SetScheme<T0>(T0 palette, Nevron.UI.WinForm.Controls.ColorScheme scheme, int selector, int key) where T0 : Nevron.UI.WinForm.Controls.NPalette
        {
            palette.Scheme = scheme;
        }

        internal static void SetItemSpacing<T0>(T0 bar, int spacing, int selector, int key) where T0 : DevComponents.DotNetBar.Bar
        {
            bar.ItemSpacing = spacing;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackStyle<T0>(T0 item, int selector, char key) where T0 : DevComponents.DotNetBar.ProgressBarItem
        {
            return item.BackStyle;
        }

        internal static void ApplyChartActions<T0>(T0 chart, short selector, int key) where T0 : beeChart.ctlChart2
        {
            // For example, selector 0 and key 83 give 83 - 82 = 1, so Metastock data is imported.
            // Any result outside 0 to 2 does nothing.
            switch ((key ^ selector) - 82)
            {
                case 0:
                    chart.RibbonVZoomIn();
                    break;
                case 1:
                    chart.ImportDataMetastock();
                    break;
                case 2:
                    chart.RibbonEditData();
                    break;
            }
        }

        internal static bool LoadScanner<T0>(T0 scanner, bool value, short selector, short key) where T0 : garraTra.ctlScanner
        {
            // Returns the result of LoadStockScanner for the given flag unchanged.
            return scanner.LoadStockScanner(value);
        }
    }
}
