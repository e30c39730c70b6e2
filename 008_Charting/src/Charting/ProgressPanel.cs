/*
 * A user control whose constructor builds its child controls, plus static generic helpers that
 * each forward one call or property access to a chart, dialog, stream, editor, tab control or
 * gauge layout. The helpers share no state and can be called in any order. Generic text arguments
 * are cast through object to string, so passing a non-string throws InvalidCastException.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Charting
{
    internal sealed partial class ProgressPanel : UserControl
    {
        public ProgressPanel()
        {
            // Creates the label, progress bar and panels; ProgressBar stays null until this has
            // run.
            InitializeComponent();
        }

        internal static Guid GetOrderGuid<T0>(T0 order, int key, char salt) where T0 : DataFeed.RealMarketOrder
        {
            return order.ID;
        }

        internal static int GetObjectCount2<T0>(T0 chart, STOCKCHARTXLib.ObjectType objectType, short key, char salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.GetObjectCount(objectType);
        }

        internal static Form ShowTaskDialog<T0, T1, T2>(T0 title, T2 message, bool flag, T1 owner, short key, short salt) where T0 : class where T1 : IWin32Window where T2 : class
        {
            // The dialog result is turned into a Form with "as", so any other result gives null
            // rather than an exception.
            object result = beeUI.beeDialogs.ShowTaskMessage((string)(object)title, (string)(object)message, flag, owner);
            return result as Form;
        }

        /// <summary>
        /// The dialog is cast to FolderBrowserDialog, so any other CommonDialog subclass throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetFolderDescription<T0, T1>(T1 dialog, T0 description, short key, short salt) where T0 : class where T1 : CommonDialog
        {
            ((FolderBrowserDialog)(object)dialog).Description = (string)(object)description;
        }

        internal static System.Drawing.Color GetBackGradient<T0>(T0 chart, short key, short salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            // Returns the chart's CandleUpOutlineColor.
            return chart.CandleUpOutlineColor;
        }

        internal static void AddUserSymbol<T0, T1, T2>(T1 chart, STOCKCHARTXLib.SymbolType symbolType, T2 name, T0 text, short key, short salt) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX where T2 : class
        {
            chart.AddUserSymbolObject(symbolType, (string)(object)name, (string)(object)text);
        }

        internal static bool ColorsDiffer(System.Drawing.Color first, System.Drawing.Color second, char key, int salt)
        {
            // Color inequality also compares name and known-color state, so Color.Red and
            // Color.FromArgb(255, 0, 0) count as different even though their ARGB values match.
            return first != second;
        }

        internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, char key, char salt) where T0 : Stream
        {
            // May return fewer bytes than count; 0 means the end of the stream.
            return stream.Read(buffer, offset, count);
        }

        internal static void DisplayLastTick<T0, T1>(T0 chart, T1 seriesName, double value, char key, int salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
            chart.ShowLastTick((string)(object)seriesName, value);
        }

        internal static void SetInputAlignment<T0>(T0 control, DevComponents.Editors.eHorizontalAlignment alignment, short key, char salt) where T0 : DevComponents.Editors.VisualControlBase
        {
            control.InputHorizontalAlignment = alignment;
        }

        internal static void SetSelectedTab<T0>(T0 tabControl, int index, short key, int salt) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.SelectedTabIndex = index;
        }

        internal static void SetFillColor<T0, T1>(T1 layout, T0 fillColor, char key, short salt) where T0 : DevComponents.Instrumentation.GradientFillColor where T1 : DevComponents.Instrumentation.TickMarkLayout
        {
            layout.FillColor = fillColor;
        }
    }
}
