/*
 * Thin static wrappers that read or set a single property or call a single method on grid, tab,
 * editor, socket, order and chart objects, plus a few that pick a time unit or bar price from a
 * selector argument. Each wrapper takes extra numeric or character arguments after its real
 * inputs. Most wrappers return their result directly. OffsetTime and GetBarPrice instead combine
 * two of those extra arguments with XOR to choose a branch. The class also holds three instance
 * fields and a nested container for grid view parts.
 */
using System;
using System.Net.Sockets;
using System.Security;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace Trading.Helpers
{
    internal sealed class UiHelpers
    {
        #region Members

        /// <summary>
        /// Login state for whatever holds this instance; it starts at the enum's default value.
        /// </summary>
        public LoginStatus State;
        public bool IsActive;
        /// <summary>
        /// Starts as an empty string rather than null, so callers can read its length without a
        /// null check.
        /// </summary>
        public string Label = string.Empty;

        #endregion Members

        [SecuritySafeCritical]
        static UiHelpers()
        {
            // A static constructor runs once per AppDomain, before any static member of this class
            // is first used, so the resolver is registered before any wrapper call.
            ValueHelpers.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.Cursor ResolveCursor(int key, char salt)
        {
            // Returns the default cursor whatever key and salt are passed.
            return System.Windows.Forms.Cursors.Default;
        }

        [SecuritySafeCritical]
        internal static double ReadBracketTakeProfit<TParameters>(TParameters parameters, int key, char salt) where TParameters : ChartOrderParameters
        {
            return parameters.BracketTakeProfitPriceAmount;
        }

        [SecuritySafeCritical]
        internal static double AbsoluteValue(double value, short key, int salt)
        {
            // Math.Abs keeps NaN as NaN and turns negative infinity into positive infinity.
            return Math.Abs(value);
        }

        [SecuritySafeCritical]
        internal static void SetStyleClass<TStyle, TValue>(TStyle style, TValue className, int key, char salt) where TStyle : ElementStyle where TValue : class
        {
            // The double cast needs className to be a string or null at run time. Any other
            // reference type throws InvalidCastException, and null clears the class.
            style.Class = (string)(object)className;
        }

        [SecuritySafeCritical]
        internal static InputButtonSettings GetInputButtonSettings<TInput>(TInput input, char key, int salt) where TInput : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        [SecuritySafeCritical]
        internal static void ApplyPopupStyle<TControl>(TControl control, eDotNetBarStyle style, short key, char salt) where TControl : PopupItemControl
        {
            control.Style = style;
        }

        [SecuritySafeCritical]
        internal static GridItemsCollection GetGridItems<TContainer>(TContainer container, char key, char salt) where TContainer : GridContainer
        {
            return container.Rows;
        }

        [SecuritySafeCritical]
        internal static void SetLicenseKey<TValue, TGrid>(TGrid grid, TValue licenseKey, int key, int salt) where TValue : class where TGrid : SuperGridControl
        {
            // As in SetStyleClass, licenseKey must be a string or null, or the cast throws.
            grid.LicenseKey = (string)(object)licenseKey;
        }

        [SecuritySafeCritical]
        internal static GridGroupByRow GetGroupByRow<TPanel>(TPanel panel, short key, short salt) where TPanel : GridPanel
        {
            return panel.GroupByRow;
        }

        [SecuritySafeCritical]
        internal static SuperTabLinearGradientColorTable GetBackgroundGradient<TColorTable>(TColorTable colorTable, int key, char salt) where TColorTable : SuperTabColorTable
        {
            return colorTable.Background;
        }

        [SecuritySafeCritical]
        internal static void SetItemName<TValue, TItem>(TItem item, TValue name, short key, short salt) where TValue : class where TItem : BaseItem
        {
            item.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static SuperTabMenuBox GetMenuBox<TControlBox>(TControlBox controlBox, char key, char salt) where TControlBox : SuperTabControlBox
        {
            return controlBox.MenuBox;
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentDomain(int key, short salt)
        {
            return AppDomain.CurrentDomain;
        }

        [SecuritySafeCritical]
        internal static void SetShowToolTips<TFilter>(TFilter filter, bool showToolTips, short key, int salt) where TFilter : GridFilter
        {
            filter.ShowToolTips = showToolTips;
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.ScrollOrientation GetScrollOrientation<TArgs>(TArgs args, int key, int salt) where TArgs : System.Windows.Forms.ScrollEventArgs
        {
            return args.ScrollOrientation;
        }

        [SecuritySafeCritical]
        internal static void SetEnabled<TControl>(TControl control, bool enabled, char key, char salt) where TControl : System.Windows.Forms.Control
        {
            control.Enabled = enabled;
        }

        [SecuritySafeCritical]
        internal static void ShowSymbolMessage<TForm, TValue>(TForm form, TValue message, char key, int salt) where TForm : FrmSymbolsCreation where TValue : class
        {
            form.SetMessage((string)(object)message);
        }

        [SecuritySafeCritical]
        internal static void SetAllowEdit<TColumn>(TColumn column, bool allowEdit, char key, int salt) where TColumn : GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        [SecuritySafeCritical]
        internal static void SetOrderId<TOrder, TValue>(TOrder order, TValue orderId, short key, short salt) where TOrder : SingleRealMarketOrder where TValue : class
        {
            order.OrderID = (string)(object)orderId;
        }

        [SecuritySafeCritical]
        internal static void SetNoDelay<TSocket>(TSocket socket, bool noDelay, int key, char salt) where TSocket : Socket
        {
            // Setting NoDelay to true turns off Nagle's algorithm, so small writes go out at once
            // instead of waiting to be batched.
            socket.NoDelay = noDelay;
        }

        [SecuritySafeCritical]
        internal static void SleepFor(int milliseconds, short key, char salt)
        {
            // Blocks the calling thread. Passing -1 waits forever, and other negative values throw
            // ArgumentOutOfRangeException.
            System.Threading.Thread.Sleep(milliseconds);
        }

        [SecuritySafeCritical]
        internal static DateTime OffsetTime(ref DateTime time, double amount, short mode, char salt)
        {
            // The branch comes from mode XOR salt minus 80: a result of 80 shifts by minutes and
            // 81 shifts by hours. Any other result returns default(DateTime), which is
            // DateTime.MinValue. Because DateTime is immutable, the value passed by ref is left
            // unchanged and only the return value carries the offset. For example, if mode XOR
            // salt gives 81 and amount is 1.5, a time of 10:00 comes back as 11:30.
            switch ((mode ^ salt) - 80)
            {
                case 0:
                    return time.AddMinutes(amount);
                case 1:
                    return time.AddHours(amount);
                default:
                    return default(DateTime);
            }
        }

        [SecuritySafeCritical]
        internal static double GetBarPrice<TBar>(TBar bar, char mode, short salt) where TBar : BarInterface
        {
            // The selector is mode XOR salt minus 97: 97 returns High, 98 returns Close, 99
            // returns Open. Any other value returns 0, so a zero result cannot be told apart from
            // a real price of zero.
            switch ((mode ^ salt) - 97)
            {
                case 0:
                    return bar.High;
                case 1:
                    return bar.Close;
                case 2:
                    return bar.Open;
                default:
                    return 0;
            }
        }

        #region Nested Types

        /// <summary>
        /// Groups a panel, a grid and two of its columns so they can be passed around as one unit.
        /// Every field is null until the caller assigns it.
        /// </summary>
        internal sealed class GridViewContext
        {
            #region Members

            internal PanelEx Panel;
            internal beeUI.beeSuperGrid Grid;
            internal GridColumn FirstColumn;
            internal GridColumn SecondColumn;

            #endregion Members

            internal GridViewContext()
            {
            }
        }

        #endregion Nested Types
    }
}
