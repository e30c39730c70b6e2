using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using renlaVel;
using zalneBex;

// Proxy wrappers the part's code calls under these names, written from their calls (trailing
// char/int arguments are obfuscation; where a wrapper stands for several calls, key1 ^ key2
// selects the call, as in the wrappers of this kind the tree holds).

namespace DataFeed
{
    public partial class CtlHistoryParameters
    {
        internal static double ComputeDividendRatio<T0>(T0 entry, char key1, int key2) where T0 : DividendEntry => entry.DividendAmount;
    }

    public partial class HistoryContextEvents
    {
        internal static double ComputeScaledValue(double value, int key1, int key2) => (key1 ^ key2) == 123 ? Math.Log10(value) : Math.Abs(value);
    }

    public partial class MultiLegOrderRequest
    {
        internal const string Price2StringFormat = "#,##0.00####";
    }

    public static partial class DataFeedUtils
    {
        internal static string StringFormatCurrencyAmount(int decimals, int key) => "#,##0." + new string('#', decimals);
    }

    /// <summary>Settings of the running program that the forms read.</summary>
    internal static class RuntimeSettings
    {
        internal static string IconFilename => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Application.ico");
    }

    public partial class OrderBracketsInfo
    {
        internal static void SuspendLayout<T0>(T0 control, char key1, char key2) where T0 : Control => control.SuspendLayout();
    }

    public partial class ChartTrailingStop
    {
        internal static bool Focus<T0>(T0 control, int key1, int key2) where T0 : Control => control.Focus();
    }
}

namespace DataFeed.Resources
{
    internal sealed partial class CtlBaseBook
    {
        internal static void Ⴄ<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) == 97) control.SuspendLayout();
            else control.ResumeLayout(false);
        }
    }

    internal sealed partial class ctlOrderManager
    {
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : class => (domain as AppDomain).BaseDirectory;
    }

    internal sealed partial class BaseOrderManager
    {
        internal static string Combine<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class => Path.Combine(first as string, second as string, third as string);

        internal static void SetIcon<T0, T1>(T0 form, T1 icon, int key1, char key2) where T0 : Form where T1 : class => form.Icon = icon as Icon;
    }
}

namespace App.Charting
{
    internal static class OrderConfirmationForm
    {
        internal static bool PathExists<T0>(T0 path, char key1, int key2) where T0 : class => File.Exists(path as string);
    }
}

namespace DataFeed
{
    public abstract partial class IChartSource
    {
        /// <summary>The key-information documents of an order, from the feed that trades it.</summary>
        public System.Collections.Generic.List<string> GetKIDs(ComboRealMarketOrder order)
        {
            var request = order.GetMultiLegOrderRequest();
            if (request == null)
                return null;
            return AvailableDataFeeds.GetBySymbolSelection(request.SymbolSelection)?.GetKIDs(request);
        }
    }

    public partial class ChartSourceAssetElement
    {
        internal static bool IsControlAvailable<T0>(T0 control, int key1, char key2) where T0 : Control => control.IsHandleCreated;
    }

    public partial class ChartTrailingStop
    {
        internal static void PrepareControlLayout<T0>(T0 control, char key1, char key2) where T0 : Control => control.SuspendLayout();
    }

    public partial class OpenInterestByStrike
    {
        internal static string GetElementTag(string text, int key1, int key2) => text.Trim();
    }

    public partial class FrmGenericEditOrder
    {
        internal static void CreateDirectory<T0>(T0 path, int key1, int key2) where T0 : class => Directory.CreateDirectory(path as string);
    }

    public partial class ChartOrderParameters
    {
        internal static string Format<T0, T1>(T0 format, T1 argument, int key1, char key2) where T0 : class where T1 : class => string.Format(format as string, argument);
    }

    public partial class OpenInterestDistribution
    {
        public partial class ChartDataItem
        {
            internal static DevComponents.DotNetBar.SuperGrid.GridCell GetCell<T0, T1>(T1 cells, T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridCellCollection => cells[column];
        }
    }
}

namespace App.Charting
{
    /// <summary>Holds a value for JSON serialization.</summary>
    internal sealed class ValueWrapper<T>
    {
        public T Value { get; }

        public ValueWrapper(T value) { Value = value; }
    }

    /// <summary>Holds a value for JSON serialization.</summary>
    internal sealed class ValueBox<T>
    {
        public T Value { get; }

        public ValueBox(T value) { Value = value; }
    }

    /// <summary>Display symbols of ISO currency codes.</summary>
    internal static class Currencies
    {
        internal static bool TryGetCurrencySymbol(string currencyCode, out string currencySymbol)
        {
            currencySymbol = null;
            return ControlHelper.TryGetSymbol(currencyCode, ref currencySymbol, 0, '\0');
        }
    }

    internal sealed partial class OrderEntryPanel
    {
        internal static void AttachMouseLeave<T0, T1>(T0 control, T1 handler, char key1, char key2) where T0 : Control where T1 : Delegate => control.MouseLeave += handler as EventHandler;
    }

    internal sealed partial class ChartSourceAssetsSettingsPanel
    {
        /// <summary>Holds the key selector the feed names are sorted by.</summary>
        private sealed class InstanceHolder
        {
            internal static readonly InstanceHolder Instance = new InstanceHolder();

            internal string Normalize(string name) => name;
        }
    }
}

namespace DataFeed.ChartSources
{
    public partial class FrmChartOrderQuantity
    {
        internal static string Combine<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class => Path.Combine(first as string, second as string);
    }
}

namespace DataFeed
{
    public partial class FrmOrderConfirmation
    {
        // A multi-leg request is an OrderRequest; the built confirmation dialog shows it.
        private static bool ConfirmMultiLegOrder(MultiLegOrderRequest request, double price, ref bool askConfirmation) => ConfirmOrder(request, price, ref askConfirmation);
    }

    public partial class OrderBracketsInfo
    {
        internal static byte GetColorComponent(ref Color color, int key1, char key2) => (key1 ^ key2) == 77 ? color.G : color.B;
    }

    public partial class OpenInterestByStrike
    {
        public partial class ChartDataItem
        {
            internal static void ApplyColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control => control.BackColor = color;
        }
    }

    public partial class MultiLegOrderRequest
    {
        internal static object GetGridColumn<T0, T1, T2>(T2 grid, T0 id, T1 panel, int key1, int key2) where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel where T2 : beeUI.beeSuperGrid => grid.GetColumnByID(id, panel);
    }

    public partial class OpenInterestOptionPain
    {
        internal static void ApplyPanelSettings<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.ReadOnly = value;
    }

    /// <summary>Columns that keep their place and stay visible whatever layout the user picks.</summary>
    internal static class SmartMovableColumns
    {
        internal static bool IsSmartMoveable(DevComponents.DotNetBar.SuperGrid.GridColumn column) => column.IsHFrozen;
    }

    // Texts the order grid shows; their table is not in the source, so each text is empty.
    internal static class LanguageParameters
    {
        internal static string CSV_FILES_FILTER => string.Empty;
    }

    /// <summary>Number formats of the order grid.</summary>
    internal static class Format
    {
        internal const string Price = "#,##0.00####";
    }

    public partial class ctlOrderManager
    {
        // The icon of the panel's tool bar shows or hides the legend, as the legend tool does.
        private void OnIconClicked(object sender, EventArgs e) => ShowHideLegend();
    }
}

namespace DataFeed.Resources
{
    /// <summary>Number formats of the order grid.</summary>
    internal static class Formats
    {
        internal const string Integer = "#,##0";
    }

    // Texts the order grid shows; their table is not in the source, so each text is empty.
    internal sealed partial class CtlBaseBook
    {
        internal static string Tial => string.Empty;
        internal static string View => string.Empty;
    }

    internal static class ChartCustomColumnsSettings
    {
        internal static string Item => string.Empty;
        internal static string Value => string.Empty;
    }
}

namespace DataFeed.Resources.Forms
{
    internal static class BaseOrderManager
    {
        // Texts of the cancel confirmation; their table is not in the source, so each text is empty.
        internal static class ctlOrderManager
        {
            internal static string ႠႤ() => string.Empty;
            internal static string ႨႡ() => string.Empty;
        }
    }
}

namespace DataFeed
{
    internal static class FormSizeExtensions
    {
        /// <summary>Fits the form into the working area of the screen the mouse is on.</summary>
        internal static void SetSizeToActive(this Form form)
        {
            var area = Screen.FromPoint(Cursor.Position).WorkingArea;
            form.Size = new Size(Math.Min(form.Width, area.Width), Math.Min(form.Height, area.Height));
        }
    }
}

namespace DataFeed.ChartSources
{
    public partial class SingleAsset
    {
        /// <summary>The arguments of one AddMarketOrderControl call, so the call can be made again on the parent's thread.</summary>
        private sealed class OrderControlArgs
        {
            public SingleAsset Owner;
            public Side Side;
            public Control Parent;
            public Point Location;
            public Action<RealMarketOrder> OrderCallback;

            internal void CreateOrderControl() => Owner.AddMarketOrderControl(Side, Parent, Location, OrderCallback);
        }

        /// <summary>Removes the market order panel when it is cancelled, and places its order when it is submitted.</summary>
        private sealed class ControlCleanup
        {
            public OrderControlArgs Context;
            public ChartMarketOrderParameters Parameters;

            internal void RemoveControl()
            {
                try
                {
                    Parameters.Visible = false;
                    Context.Parent.Controls.Remove(Parameters);
                    Parameters.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }

            internal void SubmitRealOrder(OrderRequest request)
            {
                try
                {
                    RemoveControl();
                    var dataFeed = AvailableDataFeeds.GetBySymbolSelection(Context.Owner.GetSymbolSelection());
                    if (dataFeed == null || !FrmOrderConfirmation.AskOrderConfirm(request, double.NaN, ref Context.Owner.m_askOrderConfirmation))
                        return;
                    if (!dataFeed.PrepareOrder(request, out var order, out var error) || order == null || !dataFeed.SendPreparedOrder(request, order.ID, out error))
                    {
                        Logger.Main.Error(error);
                        return;
                    }
                    Context.OrderCallback?.Invoke(order);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
        }
    }
}

namespace App.Charting
{
    // Handlers the built constructor (ChartSourceAssetsSettingsPanel.Construction.cs) attaches; no piece in the
    // tree holds their bodies. The designer applies the texts and the grid edits its cells itself.
    internal sealed partial class ChartSourceAssetsSettingsPanel
    {
        private void Localize() { }

        private void OnGridBeginEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e) { }

        private void OnGridEndEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e) { }
    }
}
