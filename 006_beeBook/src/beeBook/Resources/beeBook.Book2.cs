// Members of the beeBook resource/proxy holder that ctlBook2's pieces call. The string and colour tables
// the decoders read (DecodeString, DecodeText, DecodeStringResource, puH, GetColorByIndex) and the
// resource texts (BadOrder, ...) are not in the source: they return no text / no colour.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.UI.WinForm.Controls;

namespace beeBook.Resources
{
    internal sealed partial class beeBook
    {
        internal static string DecodeString(object unused, int key, int length, int salt) => "";
        internal static string DecodeText(object unused, int key, int length, int salt) => "";

        internal static string BadOrder => "";
        internal static string BadPrice => "";
        internal static string InvalidPrice => "";
        internal static string MakingRealOrder => "";
        internal static string CannotCreateCombOrder => "";
        internal static string KeepPendingOrders => "";
        internal static string ConfirmCancelOrders => "";
        internal static string CancelPendingOrdersForInstrument => "";
        internal static string AreYouSure => "";
        internal static string OrderEditMessage() => "";
        internal static string OrderEditCaption() => "";
        internal static string DefaultPriceTitle() => "";
        internal static string BidPriceTitle() => "";
        internal static string AskPriceTitle() => "";
        internal static string MidPriceTitle() => "";
        internal static string PositionPriceTitle() => "";
        internal static string ClearOrdersCaption() => "";
        internal static string ConfirmClearOrdersCaption() => "";
        internal static string ConfirmClearOrdersText() => "";
        internal static string ClearOrdersButtonText() => "";
        internal static string CancelButtonText() => "";
        internal static string CancelOrderFailedText() => "";
        internal static string CancelOrderFailedReasonText() => "";
        internal static string ClearOrdersErrorText() => "";

        internal static object GetCellValue<T0>(T0 cell, int key1, int key2) where T0 : GridCell => cell.Value;
        internal static GridItemsCollection GetRows<T0>(T0 container, char key1, int key2) where T0 : GridContainer => container.Rows;
        internal static void BeginPanelUpdate<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.BeginDataUpdate();

        internal sealed partial class ControlAccessors
        {
            internal static string DecodeStringResource(object unused, int key, int length, char salt) => "";
            internal static string puH(string encoded) => "";
            internal static string FormatText<T0, T1>(T1 format, T0 argument, int key1, int key2) where T1 : class
                => string.Format(format as string, argument);
            internal static object FindDataFeed<T0>(T0 symbol, char key1, int key2) where T0 : DataFeed.SymbolSelection
                => DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
            internal static Color GetColorByIndex(int index, char key) => Color.Empty;
            internal static void ResetGridPanel<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.EndDataUpdate();
            internal static int MeasureControlEdge<T0>(T0 control, int key1, char key2) where T0 : Control
            {
                switch ((key1 ^ key2) - 80)
                {
                    case 0: return control.Left;
                    case 1: return control.Top;
                    case 2: return control.Width;
                }
                return 0;
            }
            internal static Form ShowTaskDialog<T0, T1, T2>(T0 text, T2 caption, bool modal, T1 owner, char key1, int key2) where T0 : class where T1 : IWin32Window where T2 : class
                => beeUI.beeDialogs.ShowTaskMessage(caption as string, text as string, modal, owner);
        }
    }
}
