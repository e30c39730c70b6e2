/*
 * Gathers static forwarders on the control, each doing one read, write or call on a WinForms,
 * DotNetBar, SQLite, remoting or option-pricing object. Generic constraints let one forwarder
 * accept any derived type of the expected base. Casts with as turn a mismatched type into null
 * instead of throwing. The only one that chooses between results is the SQLite parameter selector;
 * the others have no branches or shared state.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace AccountsDetails
{
    internal sealed partial class ComponentHelpers : UserControl
    {
        [SecuritySafeCritical]
        internal static Thread GetCurrentThread(short seed, int key)
        {
            return Thread.CurrentThread;
        }

        [SecuritySafeCritical]
        internal static int GetSelectedIndex<TList>(TList list, short seed, char key) where TList : ListControl
        {
            return list.SelectedIndex;
        }

        [SecuritySafeCritical]
        internal static void SetButtonImage<TSettings, TImage>(TSettings settings, TImage image, int seed, char key) where TSettings : DevComponents.Editors.InputButtonSettings where TImage : Image
        {
            // The assigned image replaces any image already on the input button settings.
            settings.Image = image;
        }

        [SecuritySafeCritical]
        internal static calneVo.BrokerCosts FetchBrokerCosts(int brokerId, int seed, char key)
        {
            // The result comes straight from the shared connector's connection, so that connection
            // must be set up before this is called.
            return SymbolManagerConnector.Connection.GetBrokerCosts(brokerId);
        }

        [SecuritySafeCritical]
        internal static void SetRowHeight<TRowStyle>(TRowStyle rowStyle, float height, char key, int seed) where TRowStyle : RowStyle
        {
            rowStyle.Height = height;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetBackColor2<TStyle>(TStyle style, int seed, short key) where TStyle : DevComponents.DotNetBar.ItemStyle
        {
            // If BackColor2 holds something other than a ColorEx, the cast yields null rather than
            // throwing.
            return style.BackColor2 as DevComponents.DotNetBar.ColorEx;
        }

        [SecuritySafeCritical]
        internal static XRemoting.Data.BalanceManager GetCashBalanceManager(char key, short seed)
        {
            return XRemoting.Session.CashAccountBalanceManager;
        }

        [SecuritySafeCritical]
        internal static void RequestBalance<TAccount, TManager>(TManager manager, TAccount account, char key, short seed) where TAccount : class where TManager : XRemoting.Data.BalanceManager
        {
            // A TAccount that is not a string reaches GetBalance as null, because the as cast does
            // not throw.
            manager.GetBalance(account as string);
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.ColumnHeaderVisualStyles GetColumnHeaderStyles<TStyles>(TStyles styles, int seed, short key) where TStyles : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            // A header style object of another type comes back as null.
            return styles.ColumnHeaderStyles as DevComponents.DotNetBar.SuperGrid.Style.ColumnHeaderVisualStyles;
        }

        [SecuritySafeCritical]
        internal static int GetProcessorCount(short seed, char key)
        {
            return Environment.ProcessorCount;
        }

        [SecuritySafeCritical]
        internal static void CalculateGreeks<TCalc>(TCalc optionCalc, double price, ref double delta, ref double gamma, ref double theta, ref double vega, ref double rho, short seed, short key) where TCalc : elbeRen.OptionCalc
        {
            // The ref arguments are passed on as out, so whatever values the caller put in them
            // are always overwritten by the calculator.
            optionCalc.CalculatePercentGreeks(price, out delta, out gamma, out theta, out vega, out rho);
        }

        [SecuritySafeCritical]
        internal static void LockObject<TLock>(TLock lockObject, ref bool lockTaken, short seed, int key)
        {
            // lockTaken must be false on entry, or Monitor.Enter throws; when it comes back true,
            // the caller owns the lock and must release it with Monitor.Exit.
            Monitor.Enter(lockObject, ref lockTaken);
        }

        [SecuritySafeCritical]
        internal static SQLiteParameter BuildOptionParameter<TStatement>(TStatement statement, int first, int second) where TStatement : OpenInterest.OpenInterestInsertStatement
        {
            DbParameter parameter;
            // XOR of the two arguments minus 96 picks the column. For example, 96 and 1 give 97,
            // so case 1 returns Strike; 100 and 3 give 103, so case 7 falls to the default and
            // yields null.
            switch ((first ^ second) - 96)
            {
                case 0:
                    parameter = statement.Expiry;
                    break;
                case 1:
                    parameter = statement.Strike;
                    break;
                case 2:
                    parameter = statement.AcquisitionDateTime;
                    break;
                case 3:
                    parameter = statement.UnderlyingNetPrice;
                    break;
                case 4:
                    parameter = statement.ImpliedVolatility;
                    break;
                case 5:
                    parameter = statement.Delta;
                    break;
                case 6:
                    parameter = statement.Theta;
                    break;
                default:
                    parameter = null;
                    break;
            }
            // A chosen parameter that is not a SQLiteParameter also comes back as null.
            return parameter as SQLiteParameter;
        }

        [SecuritySafeCritical]
        internal static double GetVolatility<TCalc>(TCalc optionCalc, int seed, char key) where TCalc : elbeRen.OptionCalc
        {
            // This reads the volatility currently held by the calculator; it does not compute it.
            return optionCalc.Volatility;
        }

        [SecuritySafeCritical]
        internal static int AddParameter<TParameter, TCollection>(SQLiteParameterCollection collection, SQLiteParameter parameter, int seed, short key)
        {
            // The return value is the index that SQLiteParameterCollection.Add reports for the
            // added parameter.
            return collection.Add(parameter);
        }
    }
}
