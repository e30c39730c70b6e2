/*
 * Static forwarding helpers for the broker order form, each doing one call, property read or
 * property write on its first argument. Four of them pick their branch with a selector: they
 * compute (key XOR selector) minus a fixed offset and switch on the result. Results outside the
 * listed cases return null or change nothing. The helpers keep no state, so they can be called in
 * any order.
 */
using XRemoting.Data;
namespace AccountsDetails
{
    using System.Drawing;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using calneVo;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;
    using DevComponents.DotNetBar.SuperGrid;
    using MySql.Data.MySqlClient;
    using OblaRel;
    using OblaRel.Resources;

    internal sealed partial class BrokerOrderForm : SymbolSelectionWindow
	{
		[SecuritySafeCritical]
		internal static void PreloadSecurityData<T0, T1, T2, T3>(MySqlConnection connection, T1 first, T2 second, T3 third, char key, short salt) where T1 : class where T2 : class where T3 : class
		{
			// Each value is cast through object to string, so a non-string argument throws
			// InvalidCastException while null passes through as null.
			SymbolManagerConnector.UnderlyingGrid.PreloadSecurities(connection, (string)(object)first, (string)(object)second, (string)(object)third);
		}

		[SecuritySafeCritical]
		internal static MySqlParameter AddParameter<T0, T1>(MySqlParameterCollection parameters, MySqlParameter parameter, short key, short salt)
		{
			// Returns whatever the collection's Add returns for this parameter.
			return parameters.Add(parameter);
		}

		[SecuritySafeCritical]
		internal static string GetUserSettingText(int selector, char key)
		{
			// For example, key 59 and selector 0 give 59 XOR 0 = 59, and 59 minus 59 = 0, which
			// selects the user database filter; key 59 and selector 1 give 58 minus 59 = -1, which
			// returns null.
			switch ((key ^ selector) - 59)
			{
				case 0:
					return SymbolManagerConnector.Connection.GetUserDBFilter();
				case 1:
					return beeSettings.Zenvirel.Birthday;
				case 2:
					return DataFeedUtils.GetPaperTradingOnlyMessage();
				case 3:
					return beeSettings.Zenvirel.PIN;
				default:
					return null;
			}
		}

		[SecuritySafeCritical]
		internal static void DelayThread(int milliseconds, int key, char salt)
		{
			Thread.Sleep(milliseconds);
		}

		[SecuritySafeCritical]
		internal static void SetControlBackColor<T0>(T0 control, Color color, char key, char salt) where T0 : Control
		{
			control.BackColor = color;
		}

		[SecuritySafeCritical]
		internal static SuperTabLinearGradientColorTable GetLinearGradientTable<T0>(T0 colorTable, char key, char salt) where T0 : SuperTabColorTable
		{
			return colorTable.Background as SuperTabLinearGradientColorTable;
		}

		[SecuritySafeCritical]
		internal static string GetAccountKey<T0>(T0 account, char key, int selector) where T0 : DerivateAccount
		{
			// For example, key 71 and selector 15 give 71 XOR 15 = 72, and 72 minus 71 = 1, which
			// returns IdDerivateAccount; any result other than 0 or 1 returns null.
			switch ((key ^ selector) - 71)
			{
				case 0:
					return account.CustomerCode;
				case 1:
					return account.IdDerivateAccount;
				default:
					return null;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBackColorSchemePart<T0>(T0 style, eColorSchemePart part, int key, char salt) where T0 : ElementStyle
		{
			style.BackColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static void SetStyleBorders<T0>(T0 style, eStyleBorderType border, short key, char selector) where T0 : ElementStyle
		{
			// There is no default case, so results outside 0 to 3 leave all borders unchanged; for
			// example, key 0 and selector 10 give 0 and set only BorderBottom.
			switch ((selector ^ key) - 10)
			{
				case 0:
					style.BorderBottom = border;
					break;
				case 1:
					style.BorderLeft = border;
					break;
				case 2:
					style.BorderRight = border;
					break;
				case 3:
					style.BorderTop = border;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, short key, int selector) where T0 : ElementStyle
		{
			// Only results 0 and 1 assign anything: 0 sets the horizontal alignment, 1 sets the
			// line alignment, and anything else does nothing.
			switch ((selector ^ key) - 62)
			{
				case 0:
					style.TextAlignment = alignment;
					break;
				case 1:
					style.TextLineAlignment = alignment;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFormattingEnabled<T0>(T0 listControl, bool enabled, short key, short salt) where T0 : ListControl
		{
			listControl.FormattingEnabled = enabled;
		}

		[SecuritySafeCritical]
		internal static void SetComboBoxStyle<T0>(T0 comboBox, eDotNetBarStyle style, short key, int salt) where T0 : ComboBoxEx
		{
			comboBox.Style = style;
		}

		[SecuritySafeCritical]
		internal static int GetColorLuminance(Color color, short key, int salt)
		{
			return color.Luminance();
		}

		[SecuritySafeCritical]
		internal static bool AreDecimalsDifferent(decimal first, decimal second, char key, short salt)
		{
			// Decimal inequality compares numeric value, so 1.0m and 1.00m count as equal despite
			// their different scale.
			return first != second;
		}

		[SecuritySafeCritical]
		internal static bool GetFilteringEnabled<T0>(T0 column, short key, char salt) where T0 : GridColumn
		{
			return column.IsFilteringEnabled;
		}
	}
}
