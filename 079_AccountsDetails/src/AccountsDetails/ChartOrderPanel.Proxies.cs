// Obfuscator proxies that the account views, the import and the feed call on AccountsDetails.ChartOrderPanel,
// a class no file of this version holds (DataImport.ChartOrderPanel is another version's order panel);
// written from the calls, each doing what its name and arguments say. The trailing char/int
// arguments are obfuscation and are ignored.
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace AccountsDetails
{
    internal sealed partial class ChartOrderPanel
    {
        internal static void ApplyDisplayFormat(beeUI.beeDoubleInput input, char keyA, int keyB)
        {
            input.SetDisplayFormat();
        }

        internal static void LogError<T0, T1, T2>(T2 logger, T1 format, T0 argument, char keyA, int keyB) where T1 : class where T2 : zalneBex.Logger
        {
            logger.ErrorFormat(format as string, argument);
        }

        internal static void PrepareCommand<T0>(T0 command, int keyA, char keyB) where T0 : DbCommand
        {
            command.Prepare();
        }

        internal static SQLiteParameterCollection GetCommandParameters<T0>(T0 command, int keyA, char keyB) where T0 : DbCommand
        {
            return (SQLiteParameterCollection)command.Parameters;
        }

        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, int keyA, char keyB) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static string GetStringValue<T0>(T0 value, char keyA, char keyB)
        {
            return value == null ? null : value.ToString();
        }

        internal static char GetCharAt<T0>(T0 text, int index, int keyA, int keyB) where T0 : class
        {
            return (text as string)[index];
        }

        internal static int GetFirstCharacterPosition<T0>(T0 bag, char keyA, char keyB) where T0 : XRemoting.Data.LoginBag
        {
            return bag.FirstCharacterPosition;
        }

        internal static void SetControlName<T0, T1>(T1 selection, T0 name, char keyA, int keyB) where T0 : class where T1 : SymbolSelection
        {
            selection.Name = name as string;
        }

        internal static double GetOpenInterest<T0>(T0 element, int keyA, int keyB) where T0 : OptionChainElement
        {
            return element.OpenInterest;
        }

        internal static void SetShowTreeButton<T0>(T0 container, bool value, int keyA, int keyB) where T0 : GridContainer
        {
            container.ShowTreeButton = value;
        }

        internal static void SetItemBorder<T0>(T0 style, eBorderType border, int keyA, char keyB) where T0 : ItemStyle
        {
            style.Border = border;
        }

        internal static DialogResult ShowDialogResult<T0>(T0 form, int keyA, int keyB) where T0 : Form
        {
            return form.ShowDialog();
        }

        internal static bool HasBrackets(OrderRequest request, char keyA, int keyB)
        {
            return request.Brackets != null && request.Brackets.Mode != BracketMode.None;
        }

        internal static void SetSupportMultiple<T0>(T0 window, bool value, char keyA, int keyB) where T0 : SymbolSelectionWindow
        {
            window.SupportMultiple = value;
        }

        internal static void InitializeSymbolWindow<T0, T1>(T1 window, T0 selection, int keyA, int keyB) where T0 : SymbolSelection where T1 : SymbolSelectionWindow
        {
            window.Initialize(selection);
        }

        internal static object FindMifidService(XRemoting.Data.BondAccount account, string id, char keyA, int keyB)
        {
            return account.Mifids.FirstOrDefault(service => string.Equals(service.Id, id));
        }
    }
}
