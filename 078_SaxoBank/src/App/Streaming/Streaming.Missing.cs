// Members of the streaming client, the search window and the order tickets that their files call and the tree
// does not hold, written from their callers; trailing char/int arguments of the proxies are obfuscation.
using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using WebSocketSharp;

namespace App.Streaming
{
    internal sealed partial class StreamingClient
    {
        // The decoder's table is not in the source.
        private static readonly object lookupTable = null;
        private static readonly object keyChars = null;

        internal sealed class MultiLegSubscribeContext { }
        internal sealed class ActivityMatch { }

        internal void Disconnect()
        {
            CloseSocket();
        }

        internal static OrderRequest ReadOrderRequest<T0>(T0 order, int keyA, int keyB) where T0 : SingleRealMarketOrder
        {
            return order.Request;
        }

        private sealed partial class SocketConnector
        {
            internal void OnMessage(object sender, MessageEventArgs e)
            {
                foreach (var message in ParseMessages(e.RawData))
                    owner.MessageQueue.Enqueue(message);
            }
        }
    }

    internal sealed partial class InstrumentSearchWindow
    {
        internal sealed class SearchCriteria { }
        internal sealed class SearchFilter { }
    }

    internal static partial class InstrumentCache2
    {
        internal sealed class ItemHolder { }
    }

    internal sealed partial class BalanceDetailsControl
    {
        internal sealed class BalanceBinder { }
    }

    internal sealed class ResourceAnchor { }

    internal sealed class ResourceKeyType { }

    internal sealed partial class TradeRecord
    {
        internal static void RegisterResourceResolver()
        {
        }

        internal static void ApplyGridOptions<T0>(T0 panel, bool value, int keyA, int keyB) where T0 : GridContainer
        {
            ((GridPanel)(object)panel).MultiSelect = value;
        }
    }

    internal static partial class CodeMarkerAttribute
    {
        internal static void ResetVisualInput<T0>(T0 input, int keyA, int keyB) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.RecalcLayout();
        }
    }

    internal static partial class ComboBoxHelper
    {
        internal static void Clear<T0>(T0 panel, int keyA, int keyB) where T0 : GridContainer
        {
            panel.Rows.Clear();
        }
    }

    internal sealed partial class MarginOverviewPanel
    {
        internal static DateTime GetBarDate<T0>(T0 bar, int keyA, int keyB) where T0 : BarInterface
        {
            return bar.Date;
        }

        // The given controls move the form they stand on while the left button drags them.
        internal static void SetupDragControls(Control owner, Control[] handles, char keyA, int keyB)
        {
            foreach (Control handle in handles)
            {
                System.Drawing.Point start = System.Drawing.Point.Empty;
                handle.MouseDown += (s, e) => start = e.Location;
                handle.MouseMove += (s, e) =>
                {
                    Form form = owner.FindForm();
                    if (e.Button == MouseButtons.Left && form != null)
                        form.Location = new System.Drawing.Point(form.Left + e.X - start.X, form.Top + e.Y - start.Y);
                };
            }
        }
    }

    internal sealed partial class BracketOrderPanel
    {
        internal static OrderRequest GetOrderResult<T0>(T0 form, int keyA, char keyB) where T0 : CtlGenericEditOrder
        {
            return form.Result;
        }
    }

    internal sealed partial class AccountDetailsPanel
    {
        internal static void SetAccountString<T0, T1>(T0 parameters, T1 account, char keyA, int keyB) where T0 : BrokerOrderParameters where T1 : class
        {
            parameters.AccountString = (string)(object)account;
        }
    }
}

namespace SaxoBank.Resources.Controls.AccountDetails
{
    // The header texts' table is not in the source.
    internal sealed partial class CtlAccountBalance
    {
        internal static string LookupText()
        {
            return "";
        }

        internal static string LookupFallbackText()
        {
            return "";
        }
    }
}

namespace SaxoBank
{
    internal sealed class GetFuturesChainResponse { }
}

namespace App.Streaming
{
    // Group and exchange captions of the instrument search window.
    internal static class SR
    {
        internal const string SymbolInfoBoxGroup = "{0} ({1})";
        internal const string ExchangeName = "{0} ({1})";
        internal const string TimeZoneName = "{0} ({1})";

        internal static string FormatStr(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }

    // A trade message shown by ShowTradeMessage and the popup that shows it.
    internal sealed class MessageContext
    {
        public StreamingClient Owner;
        public global::SaxoBank.TradeMessageResponse Message;

        internal void Complete()
        {
            zalneBex.Logger.DFSaxo.DebugFormat("Trade message {0} shown", Message == null ? null : Message.MessageHeader);
        }
    }

    internal sealed class DialogState
    {
        public Form Host;
        public Action OnCompleted;
        public Action OnCancelled;

        internal void Run()
        {
            Host.Show();
            OnCompleted?.Invoke();
        }

        internal void Cancel()
        {
            Host.Close();
        }
    }

    internal static class WinFormsNotifyPopupUtil
    {
        // A message box form with the title and text; modal ones stay on top.
        internal static Form ShowPopupDialog(string title, string text, bool topMost, IWin32Window owner)
        {
            var form = new Form { Text = title, TopMost = topMost, StartPosition = FormStartPosition.CenterScreen, Width = 400, Height = 200 };
            form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
            form.CreateControl();
            return form;
        }
    }
}

namespace App.Streaming
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;

    internal sealed partial class BenchmarkRow
    {
        public string Text { get { return Value; } set { Value = value; } }
        public string Description { get { return Note; } set { Note = value; } }

        public static void FillRows(List<BenchmarkRow> rows, GridPanel grid) { PopulateGrid(rows, grid); }
    }

    // The not-booked amounts of an account balance: one row per amount that has a value.
    internal sealed partial class NotBookedDetailPanel
    {
        public NotBookedDetailPanel(global::SaxoBank.TransactionsNotBookedDetail detail, string title)
        {
            GridPanelConfigurator.ConfigureGridPanel(this);
            if (detail == null)
                return;
            var rows = new List<BenchmarkRow>();
            foreach (PropertyInfo property in typeof(global::SaxoBank.TransactionsNotBookedDetail).GetProperties())
            {
                var amount = property.GetValue(detail, null) as decimal?;
                if (amount.HasValue)
                    rows.Add(new BenchmarkRow { Name = property.Name, Value = amount.Value.ToString("N2", System.Globalization.CultureInfo.InvariantCulture) });
            }
            BenchmarkRow.FillRows(rows, this);
        }
    }

    // The client's and the user's details, shown as a read-only property list.
    internal sealed partial class ClientDetailsPanel
    {
        public ClientDetailsPanel(global::SaxoBank.ClientDetailsResponse details)
        {
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = details, ToolbarVisible = false, HelpVisible = false });
        }
    }

    internal sealed partial class AccountDetailsPanel
    {
        public AccountDetailsPanel(global::SaxoBank.UserDetailsResponse details)
        {
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = details, ToolbarVisible = false, HelpVisible = false });
        }
    }

    // The balance grid: a name column and a value column, filled row by row from the balance details.
    internal sealed partial class BalanceDetailsControl
    {
        private void InitializeComponent()
        {
            components = new Container();
            dgAccountBalance = new beeUI.beeSuperGrid();
            valueColumn = new GridColumn();
            dgAccountBalance.Dock = DockStyle.Fill;
            dgAccountBalance.PrimaryGrid.Columns.Add(new GridColumn());
            dgAccountBalance.PrimaryGrid.Columns.Add(valueColumn);
            Controls.Add(dgAccountBalance);
        }
    }
}
