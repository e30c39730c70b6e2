// Out with them: the proxy classes their calls name
// and no file holds, with only the members a caller or a plain twin pins: SecuritySelectionForm (the other version of
// SecurityPickerForm: panel style's Border, group-by row's WatermarkText, grid Font), StrategyPartControl.2 and
// StrategyPanel.StaticProxies (the parts' FullRedraw, Form.ActiveForm), PositionImportControl.2 (the GUI thread test, the teardown
// that removes each chain handler the constructor adds, Logger.Iceberg). The string tables of the decoders are not in
// the source, so the decoders return no text; ResourceHelpers' and LookupKeys' decoder calls, which read the same tables
// (same key ranges and forms), point at ContextHelpers.DecodeString and LocalizedTextStore.GetText. The trailing keys are
// obfuscation and are ignored.
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class PendingOrdersForm
    {
        // The string table is not in the source.
        internal static string DecodeString(int id, int length, long key, int salt)
        {
            return string.Empty;
        }

        internal static void RedrawPart<T0>(T0 part, int key1, int key2) where T0 : AbstractPartControl
        {
            part.FullRedraw();
        }

        internal static Thread GetCurrentThread(int key1, int key2)
        {
            return Thread.CurrentThread;
        }

        internal static Form GetActiveForm(int key1, int key2)
        {
            return Form.ActiveForm;
        }

        internal static void SetItemBorder<T0>(T0 style, eBorderType border, char key1, char key2) where T0 : ItemStyle
        {
            style.Border = border;
        }

        internal static void SetWatermarkText<T0>(T0 row, string text, int key1, int key2) where T0 : GridGroupByRow
        {
            row.WatermarkText = text;
        }
    }

    internal static partial class ResourceHelpers
    {
        internal static void SetFont(Control control, System.Drawing.Font font, int key1, int key2)
        {
            control.Font = font;
        }

        internal static GridCell GetCell(GridCellCollection cells, GridColumn column, char key1, char key2)
        {
            return cells[column];
        }
    }

    internal static partial class ContextHelpers
    {
        // The string tables are not in the source.
        internal static string DecodeString(object unused, int length, int id)
        {
            return string.Empty;
        }

        internal static string GetString(int key1, int key2)
        {
            return string.Empty;
        }

        internal static string ႤႥ(int key1, int key2)
        {
            return string.Empty;
        }

        internal static zalneBex.Logger GetLogger(int key1, int key2)
        {
            return zalneBex.Logger.Iceberg;
        }

        internal static void ႰႤ<T0, T1>(T0 chain, T1 handler, int key1, int key2) where T0 : ctlChain where T1 : class
        {
            chain.OnSetOptionQuantity -= handler as ctlChain.OnSetOptionQuantityDelegate;
        }
    }

    internal static partial class LocalizedTextStore
    {
        // The string table is not in the source.
        internal static string GetText(int length, int id, int key)
        {
            return string.Empty;
        }
    }
}
