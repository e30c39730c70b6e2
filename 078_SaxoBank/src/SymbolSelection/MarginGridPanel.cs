/*
 * Turns a margin response into SuperGrid rows, and also holds static helpers that each forward to
 * a single framework member. The constructor sets up the columns first. It then adds one GridItem
 * for each response field that has a value, in a fixed order, and passes the finished list to
 * GridItem.PopulateGrid. The helpers ignore their trailing key arguments, except WriteLog, which
 * uses them to choose the log level. Two nested classes hold groups of control references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
	internal sealed class MarginGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
	{
		public MarginGridPanel(SaxoBank.InitialMarginResponse response, string currency)
		{
			// Columns are configured before the null check, so a null response still leaves a
			// panel with its columns set and no rows.
			AccountGridBuilder.ConfigureColumns(this);
			if (response == null)
			{
				return;
			}
			// Rows are appended in the order of the checks below; fields with no value add nothing
			// to this list.
			List<GridItem> level = new List<GridItem>();
			// Each nullable field is skipped when empty, so a missing value gives no row rather
			// than a blank one; present values are formatted with a looked-up format string and
			// culture.
			if (response.CollateralAvailable.HasValue)
			{
				level.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(5, 370977794, 16, null),
					Value = response.CollateralAvailable.Value.ToString(AccountDetailsControl.LookupString(null, 0, 29, 20550104), AccountSettingsControl.GetCulture('Α', 'ο')),
					Summary = LoginForm.GetCachedString(1243748371, 14, 5)
				});
			}
			// This reference field becomes a row holding a nested ExposureGridPanel with only a
			// Name, no Value or Summary.
			if (response.CollateralCreditValue != null)
			{
				level.Add(new GridItem
				{
					Panel = new ExposureGridPanel(response.CollateralCreditValue, ResourceLookup.ႳႠ(8, null, typeof(SaxoBank.PriceSubscriptionStreamingMessage), 393607131)),
					Name = ResourceLookup.ႳႠ(0, null, typeof(ColumnHelpers.ႠႷႰႥ), 393607123)
				});
			}
			if (response.MarginAvailable.HasValue)
			{
				level.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243748457, 15, 2),
					Value = response.MarginAvailable.Value.ToString(AccountDetailsControl.LookupString(null, 1, 0, 20550105), AccountSettingsControl.GetCulture('ȋ', 'ȥ')),
					Summary = AccountDetailsControl.LookupString(null, 8, 24, 20549974)
				});
			}
			if (response.MarginCollateralNotAvailable.HasValue)
			{
				level.Add(new GridItem
				{
					Name = MarketOrderPanel.GetCachedText(typeof(QuoteSubscriptionManager.RequestContext), 350955554, 0),
					Value = response.MarginCollateralNotAvailable.Value.ToString(AccountDetailsControl.LookupString(null, 4, 12, 20550108), AccountSettingsControl.GetCulture('\u0083', '\u00AD')),
					Summary = MarketOrderPanel.GetCachedText(typeof(SaxoBank.PriceType), 350955553, 3)
				});
			}
			// This is the only row whose Summary is built from the constructor's currency
			// argument.
			if (response.MarginUsedByCurrentPositions.HasValue)
			{
				level.Add(new GridItem
				{
					Name = AccountSettingsControl.LookupText(1, 9, 2L, 1524628533),
					Value = response.MarginUsedByCurrentPositions.Value.ToString(AccountDetailsControl.LookupString(null, 3, 10, 20550107), AccountSettingsControl.GetCulture('ͮ', '̀')),
					Summary = ResourceLookup.Ⴍ(currency, 1, 378717556)
				});
			}
			if (response.MarginUtilizationPct.HasValue)
			{
				level.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(2, 370977852, 16, null),
					Value = response.MarginUtilizationPct.Value.ToString(AccountDetailsControl.LookupString(null, 6, 21, 20549907), AccountSettingsControl.GetCulture('Ȗ', 'ȸ')),
					Summary = LoginForm.GetCachedString(1243748766, 2, 6)
				});
			}
			if (response.NetEquityForMargin.HasValue)
			{
				level.Add(new GridItem
				{
					Name = FeedChecks.Ⴀ(typeof(QuoteSubscriptionManager.SymbolSelectionHolder), 8, 1091100638),
					Value = response.NetEquityForMargin.Value.ToString(AccountDetailsControl.LookupString(null, 5, 10, 20550109), AccountSettingsControl.GetCulture('ɻ', 'ɕ')),
					Summary = MarketOrderPanel.GetCachedText(typeof(SaxoBank.BalanceDetails), 350955975, 3)
				});
			}
			// Called once after all rows are gathered; the list is empty if the response had no
			// values.
			GridItem.PopulateGrid(level, this);
		}

		/// <summary>
		/// Runs ComponentHelper.Ⴗ once before the type is first used.
		/// </summary>
		static MarginGridPanel()
		{
			ComponentHelper.Ⴗ();
		}

		/// <summary>
		/// Both arguments are cast to Assembly so that Assembly's inequality operator is used; key1
		/// and key2 are never read.
		/// </summary>
		internal static bool AreAssembliesDifferent<T0, T1>(T1 first, T0 second, short key1, char key2) where T0 : Assembly where T1 : Assembly
		{
			return (Assembly)first != (Assembly)second;
		}

		/// <summary>
		/// MenuBox is typed as PopupItem, so this cast throws InvalidCastException if the object is
		/// not a SuperTabMenuBox.
		/// </summary>
		internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, int key1, short key2) where T0 : SuperTabControlBox
		{
			PopupItem menuBox = ((SuperTabControlBox)controlBox).MenuBox;
			return (SuperTabMenuBox)(object)menuBox;
		}

		internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool enabled, short key1, char key2) where T0 : SuperTabControl
		{
			((SuperTabControl)tabControl).ReorderTabsEnabled = enabled;
		}

		internal static TableLayoutControlCollection GetControls<T0>(T0 panel, short key1, char key2) where T0 : TableLayoutPanel
		{
			// Uses "as", so this returns null rather than throwing when Controls is not a
			// TableLayoutControlCollection.
			object controls = ((TableLayoutPanel)panel).Controls;
			return controls as TableLayoutControlCollection;
		}

		internal static void AddKeyUpHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : KeyEventHandler where T1 : Control
		{
			((Control)control).KeyUp += (KeyEventHandler)handler;
		}

		internal static ElementStyle GetBackgroundStyle<T0>(T0 control, short key1, int key2) where T0 : BaseItemControl
		{
			IComponent style = ((BaseItemControl)control).BackgroundStyle;
			return (ElementStyle)(object)style;
		}

		internal static void SetExpandOnTitleClick<T0>(T0 panel, bool expand, int key1, int key2) where T0 : ExpandablePanel
		{
			((ExpandablePanel)panel).ExpandOnTitleClick = expand;
		}

		/// <summary>
		/// Both arguments must be strings, or the casts throw; a null text throws
		/// NullReferenceException.
		/// </summary>
		internal static bool ContainsText<T0, T1>(T1 text, T0 value, int key1, char key2) where T0 : class where T1 : class
		{
			return ((string)(object)text).Contains((string)(object)value);
		}

		internal static void SetEnabled<T0>(T0 control, bool enabled, int key1, short key2) where T0 : Control
		{
			((Control)control).Enabled = enabled;
		}

		internal static void SetPathSeparator<T0, T1>(T0 tree, T1 separator, char key1, int key2) where T0 : DevComponents.AdvTree.AdvTree where T1 : class
		{
			((DevComponents.AdvTree.AdvTree)tree).PathSeparator = (string)(object)separator;
		}

		internal static void WriteLog<T0, T1, T2>(T0 logger, T1 format, T2 argument, int key1, int key2) where T0 : zalneBex.Logger where T1 : class
		{
			// The XOR of the keys selects the level; for example, key1 = 80 and key2 = 7 give 87,
			// then 87 - 87 = 0, so ErrorFormat is used, and any other result logs at debug.
			if (((key2 ^ key1) - 87) == 0)
			{
				((zalneBex.Logger)logger).ErrorFormat((string)(object)format, (object)argument);
			}
			else
			{
				((zalneBex.Logger)logger).DebugFormat((string)(object)format, (object)argument);
			}
		}

		internal static long ReadInt64(byte[] buffer, int offset, short key1, int key2)
		{
			// Reads eight bytes from offset in the machine's byte order; fewer than eight
			// remaining bytes throws ArgumentException.
			return BitConverter.ToInt64(buffer, offset);
		}

		internal static Form GetActiveForm(short key1, int key2)
		{
			// Returns null when no form of the application is active.
			return Form.ActiveForm;
		}

		internal static bool AreDecimalsDifferent(decimal first, decimal second, int key1, int key2)
		{
			return first != second;
		}

		internal static void SetPriceCurrency<T0, T1>(T1 format, T0 currency, char key1, int key2) where T0 : class where T1 : DataFeed.PriceDisplayFormat
		{
			format.PriceCurrency = (string)(object)currency;
		}

		internal static bool TryParseInt<T0>(T0 text, ref int value, short key1, char key2) where T0 : class
		{
			// On failure int.TryParse sets value to 0 and returns false.
			return int.TryParse((string)(object)text, out value);
		}

		internal static double GetOpen<T0>(T0 bar, char key1, int key2) where T0 : DataFeed.BarInterface
		{
			return ((DataFeed.BarInterface)bar).Open;
		}

		internal static double RoundValue(double value, int digits, char key1, int key2)
		{
			// Math.Round defaults to rounding half to even, so RoundValue(2.5, 0, ...) gives 2 and
			// RoundValue(3.5, 0, ...) gives 4.
			return Math.Round(value, digits);
		}

		internal static void ApplyOpenInterest<T0, T1>(T0 selection, T1 chain, int key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.OptionChain
		{
			DataFeed.OpenInterest.LoadOpenInterest((DataFeed.SymbolSelection)selection, (DataFeed.OptionChain)chain);
		}

		/// <summary>
		/// Plain holder for a panel and two grid columns; the fields start null until assigned.
		/// </summary>
		internal sealed class MarginGridControls
		{
			internal PanelEx Panel;
			internal GridColumn ValueColumn;
			internal GridColumn LabelColumn;

			internal MarginGridControls()
			{
			}
		}

		/// <summary>
		/// Plain holder for a component container and a combo box; both fields start null.
		/// </summary>
		internal sealed class ComponentControls
		{
			internal IContainer Components;
			internal ComboBoxEx ComboBox;

			internal ComponentControls()
			{
			}
		}
	}
}
