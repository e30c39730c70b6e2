/*
 * Thin static helpers that each wrap one member access or call on data readers, WinForms and grid
 * controls, or trading data objects, so callers reach these members through a method call instead
 * of touching them directly. Most helpers ignore their trailing key parameters. CombinePaths,
 * SetControlState, SetGridPanelOptions and InitializeDatabase instead XOR their two keys and
 * subtract a fixed offset to choose among alternative operations, doing nothing or returning null
 * when the result matches no case. ParseStoredDate builds a date from a stored setting, and
 * ControlGroup bundles a feed reference with a caption and three combo boxes.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using OpenInterest;

namespace AccountsDetails
{
	internal sealed partial class FeedHelpers
	{
		/// <summary>
		/// Returns today's date when HasValueOrFile reports true for the stored text. Otherwise it
		/// parses the text with a resolved exact format under the invariant culture, and falls back
		/// to DateTime.Now.Date if parsing fails.
		/// </summary>
		public static DateTime ParseStoredDate()
		{
			DateTime now = StrategyParametersForm.GetCurrentTime(872, '\u032E');
			// The time-of-day is dropped here, so the early return yields a date at midnight
			// rather than the full current time.
			DateTime today = AccountTabsControl.GetDatePart(ref now, 287, 285);
			string storedText = BrokerOrderForm.GetUserSettingText(788, '\u0328');
			if (LoginPanel.HasValueOrFile<string>(storedText, '\u0230', '\u0201'))
			{
				return today;
			}
			DateTime parsed;
			if (DateTime.TryParseExact(storedText, ComponentHelpers.ResolveCachedString(1714043836, 8, null), CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				return parsed;
			}
			// This fallback reads the system clock directly instead of reusing the value from
			// GetCurrentTime.
			return DateTime.Now.Date;
		}

		internal static double ReadDoubleColumn<T0>(T0 reader, int ordinal, char key1, int key2) where T0 : DbDataReader
		{
			return reader.GetDouble(ordinal);
		}

		internal static string ReadDossierAlias<T0>(T0 dossier, int key1, int key2) where T0 : XRemoting.Data.Dossier
		{
			return dossier.CustomizedAliasDossier;
		}

		internal static string ReadCashAccountId<T0>(T0 account, int key1, short key2) where T0 : XRemoting.Data.CashAccount
		{
			return account.IdCashAccount;
		}

		/// <summary>
		/// The double cast through object is a runtime conversion: a non-string member throws
		/// InvalidCastException, while null passes through and clears the display member.
		/// </summary>
		internal static void SetDisplayMember<T0, T1>(T1 control, T0 member, short key1, char key2) where T0 : class where T1 : ListControl
		{
			control.DisplayMember = (string)(object)member;
		}

		internal static void SetComboDrawMode<T0>(T0 comboBox, DrawMode mode, int key1, short key2) where T0 : ComboBox
		{
			comboBox.DrawMode = mode;
		}

		internal static string CombinePaths<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
		{
			// For example, key1 = 90 and key2 = 0 gives 90 ^ 0 - 90 = 0, which combines the parts
			// as paths, while 91 and 0 gives 1, which concatenates them with no separator.
			switch ((key1 ^ key2) - 90)
			{
				case 0:
					return Path.Combine((string)(object)first, (string)(object)second);
				case 1:
					return string.Concat((string)(object)first, (string)(object)second);
				default:
					return null;
			}
		}

		internal static void SetControlState<T0>(T0 control, bool value, char key1, char key2) where T0 : Control
		{
			// Zero sets Visible, while both 1 and 2 set Enabled; any other value leaves the
			// control unchanged.
			switch ((key1 ^ key2) - 50)
			{
				case 0:
					control.Visible = value;
					break;
				case 1:
				case 2:
					control.Enabled = value;
					break;
			}
		}

		internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int key1, short key2) where T0 : GridPanel
		{
			// Each result from 0 to 3 sets a different grid panel flag to the same value. For
			// example, 115 ^ 0 - 114 = 1 sets MultiSelect.
			switch ((key1 ^ key2) - 114)
			{
				case 0:
					panel.AllowEdit = value;
					break;
				case 1:
					panel.MultiSelect = value;
					break;
				case 2:
					panel.EnableRowFiltering = value;
					break;
				case 3:
					panel.FilterIgnoreMatchCase = value;
					break;
			}
		}

		internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, char key1, short key2) where T0 : GridPanel
		{
			panel.ExpandButtonType = type;
		}

		internal static GridColumn FindGridColumn<T0, T1, T2>(T1 grid, T2 columnId, T0 panel, char key1, char key2) where T0 : GridPanel where T1 : beeSuperGrid
		{
			return grid.GetColumnByID(columnId, panel);
		}

		internal static int GetVirtualRowIndex<T0>(T0 e, short key1, short key2) where T0 : GridVirtualRowEventArgs
		{
			return e.Index;
		}

		internal static ScrollEventArgs GetScrollEventArgs<T0>(T0 e, int key1, int key2) where T0 : GridScrollEventArgs
		{
			return e.ScrollEventArgs;
		}

		internal static void SetControlCursor<T0, T1>(T1 control, Cursor cursor, char key1, int key2) where T1 : Control
		{
			control.Cursor = cursor;
		}

		/// <summary>
		/// T0 is never used. The message goes through the same object-to-string cast as the other
		/// helpers, so it must be a string or null.
		/// </summary>
		internal static void InvokeModifyOrderComplete<T0, T1>(OnModifyOrderCompleteDelegate handler, Guid firstId, bool succeeded, Guid secondId, T1 message, char key1, short key2) where T1 : class
		{
			handler.Invoke(firstId, succeeded, secondId, (string)(object)message);
		}

		internal static void UnsubscribeSubscription<T0>(T0 subscription, short key1, char key2) where T0 : XRemoting.Flow.Subscription
		{
			// The subscription is passed to the session's static UnsubscribeInfo rather than
			// through a method on the subscription object.
			XRemoting.Session.UnsubscribeInfo(subscription);
		}

		internal static DateTime GetFrameTimestamp<T0>(T0 frame, char key1, int key2) where T0 : XRemoting.Series.Frame
		{
			return frame.Datetimestamp;
		}

		internal static void SetRejectedReason<T0, T1>(T1 order, T0 reason, char key1, int key2) where T0 : class where T1 : RealMarketOrder
		{
			order.RejectedReason = (string)(object)reason;
		}

		internal static void SetOrderPhase<T0>(T0 order, XRemoting.Data.PhaseType phase, char key1, int key2) where T0 : XRemoting.Data.Order
		{
			order.Phase = phase;
		}

		internal static void SetBondAccount<T0, T1, T2>(T0 parameters, T2 firstAccount, T1 secondAccount, short key1, short key2) where T0 : BrokerOrderParameters where T1 : class where T2 : class
		{
			parameters.SetZenvirelBondAccount((string)(object)firstAccount, (string)(object)secondAccount);
		}

		internal static object ReadFieldContent<T0>(T0 field, short key1, int key2) where T0 : XRemoting.Data.Field
		{
			return field.Content;
		}

		internal static int ReadFieldAsInt<T0>(T0 field, char key1, int key2) where T0 : XRemoting.Data.Field
		{
			return field.GetAsInt();
		}

		internal static void SetDepthPrice<T0>(T0 item, double price, short key1, int key2) where T0 : MarketDepthItem
		{
			item.Price = price;
		}

		internal static string ReadFieldAsString<T0>(T0 field, int key1, int key2) where T0 : XRemoting.Data.Field
		{
			return field.GetAsString();
		}

		internal static void AddFormClosedHandler<T0, T1>(T0 form, FormClosedEventHandler handler, short key1, int key2) where T0 : Form
		{
			form.FormClosed += handler;
		}

		internal static void SetInputButtonPosition<T0>(T0 settings, int position, short key1, char key2) where T0 : InputButtonSettings
		{
			settings.DisplayPosition = position;
		}

		internal static bool ReadPanelExpanded<T0>(T0 panel, int key1, int key2) where T0 : ExpandablePanel
		{
			return panel.Expanded;
		}

		internal static double ReadBracketTakeProfitAmount<T0>(T0 parameters, int key1, int key2) where T0 : ChartOrderParameters
		{
			return parameters.BracketTakeProfitPriceAmount;
		}

		internal static string ReadMemberName<T0>(T0 member, int key1, short key2) where T0 : MemberInfo
		{
			return member.Name;
		}

		/// <summary>
		/// DateTime is a value type, so passing it by ref does not change the caller's variable.
		/// The sum is only returned.
		/// </summary>
		internal static DateTime AddTimeSpan(ref DateTime value, TimeSpan span, int key1, int key2)
		{
			return value.Add(span);
		}

		internal static void InitializeDatabase<T0>(SQLiteConnection connection, int key1, short key2)
		{
			// A result of 0 disposes the connection and 1 creates the open-interest schema on it.
			// For example, 25 ^ 0 - 24 = 1 selects schema creation, and any other value does
			// nothing.
			switch ((key1 ^ key2) - 24)
			{
				case 0:
					connection.Dispose();
					break;
				case 1:
					OpenInterestDB.CreateDbStructure(connection);
					break;
			}
		}

		internal static SuperTabItem CreateSuperTab<T0, T1>(T0 tabControl, T1 text, short key1, short key2) where T0 : SuperTabControl where T1 : class
		{
			return tabControl.CreateTab((string)(object)text);
		}

		internal static string ReadItemText<T0>(T0 item, char key1, int key2) where T0 : BaseItem
		{
			return item.Text;
		}

		/// <summary>
		/// Holds one caption label, exchange, symbol and period combo boxes, and the feed they
		/// relate to. All fields are public to the enclosing assembly and start out null.
		/// </summary>
		internal sealed class ControlGroup
		{
			internal OblaRel.OblaRel Feed;

			internal Label Caption;

			internal ComboBoxEx ExchangeBox;

			internal ComboBoxEx SymbolBox;

			internal ComboBoxEx PeriodBox;
		}
	}
}
