/*
 * Builds portfolio securities from option strategy legs: it creates a stock underlying from a leg
 * and registers it with a strategy context, or creates a call or put warrant on an existing
 * underlying and attaches it there. Both paths share the same symbol setup: the leg's session
 * token becomes the import ticker, the lot size is 1 and the price precision is fixed at 8 digits.
 * IsTickerImported checks a ticker against the regex patterns of Bloomberg rates headers. The
 * remaining static members are thin generic wrappers that show an error dialog or read and write
 * properties on grids, controls, charts, legends and settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
	internal sealed partial class ChartSettingsHelper : UnderlyingSecurityFactory
	{
		private readonly BloombergStrategyImporter importRule = new BloombergStrategyImporter();

		/// <summary>
		/// Runs once, before the first use of the type, so the resolver is registered before any
		/// instance member executes.
		/// </summary>
		[SecuritySafeCritical]
		static ChartSettingsHelper() => SimulationOptions.RegisterResourceResolver();

		#region Public methods

		public override Security CreateSecurityFromContext(ref StrategyContext context, ref Underlying underlying, ref OptionLegModel leg)
		{
			// Each guard returns null rather than throwing, so callers must treat null as "no
			// security created".
			if (context == null || IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.IsContextDisposed(context, 473, 406) || leg == null)
			{
				return null;
			}

			if (underlying == null || PortfolioSettingsControl2.IsSecurityDisposed(underlying, '͐', 796))
			{
				return null;
			}

			SymbolSelection symbolSelection = new SymbolSelection();
			// The symbol takes the leg's session token both as its name and as its import ticker.
			PortfolioWorkspace.SetSymbolName(symbolSelection, leg.SessionToken, 'Ň', 335);
			symbolSelection.LotSize = 1.0;
			symbolSelection.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, 'ͪ', 781);
			symbolSelection.ImportTicker = leg.SessionToken;

			UnderlyingStock underlyingStock = new UnderlyingStock();
			underlyingStock.Name = leg.SessionToken;
			underlyingStock.Symbol = symbolSelection;
			// Held as the base Underlying so the following calls go through the shared Underlying
			// API.
			Underlying created = underlyingStock;

			if (created is UnderlyingStock)
			{
				created.AbortDownloadThread();
				// Eight decimal digits matches the 1e-08 minimum tick: one tick is one unit in the
				// eighth decimal.
				created.SetFixedPriceDecimalDigits(8);
				created.SetFixedMinTick(1e-08);
				// The new stock is added to the context before it is returned, so the context
				// already holds it when the caller receives it.
				context.AddSecurity(created);
			}

			return created as UnderlyingStock;
		}

		public override Security CreateCapSecurity(ref Underlying underlying, ref OptionLegModel leg)
		{
			if (underlying == null || PortfolioSettingsControl2.IsSecurityDisposed(underlying, '˨', 676) || leg == null)
			{
				return null;
			}

			// Only NONE is rejected here; below, CALL gets a WarrantCall and every other series
			// gets a WarrantPut.
			if (leg.Series == OptionSeries.NONE)
			{
				return null;
			}

			DateTime dateTime = PortfolioPanel3.GetTimestamp('ƈ', 'Ə');
			// Creation stops if either the high or the opening price fails its check, or if the
			// leg's LastUpdate, which becomes the expiry, is reported earlier than the timestamp.
			if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 846, 870)
				|| !JsonNetSerializer.CheckPrice(leg.OpeningPrice, 380, 340)
				|| GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, dateTime, 79, 'l'))
			{
				return null;
			}

			string text = CorrelationPartControl.ResolveText(1, null, 8, 659709741);
			// The strike's format string is widened to the underlying's precision: with 2 price
			// decimals, a further piece and "###" (decimals + 1 '#' characters) are appended.
			if (PortfolioGridControl.GetPriceDecimals<Security>(underlying, 185, 237) > 0)
			{
				text = HedgeSettingsPanel2.ConcatStrings<string, string, string>(text, PortfolioRecord.DecodeString(null, 4, 491053167, '\u0084'), new string('#', PortfolioGridControl.GetPriceDecimals<Security>(underlying, 326, 274) + 1), 'ŏ', 300);
			}

			Option optionPosition = null;
			string value = string.Empty;
			if (leg.Series == OptionSeries.CALL)
			{
				// The option name is built from the strike, formatted with the invariant culture,
				// and the formatted expiry date, so the same leg gives the same name on any
				// machine.
				value = GallalorImport.FormatString<object, object, string>(
					HedgeSettingsPanel.DecryptString(1272593492, 4, typeof(OptionLegModel)),
					leg.HighPrice.ToString(text, PortfolioHistoryControl.GetInvariantCulture('\u0098', '\u0090')),
					PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(0, 1365469646, typeof(PortfolioChartControl.DeviationAccumulator)), 'ɵ', 587),
					706,
					'ʵ');
				optionPosition = new WarrantCall();
			}
			else
			{
				value = GallalorImport.FormatString<object, object, string>(
					ctlViewHistoryMesh.ResolveCachedText(3, 1365469708, typeof(PortfolioPanel)),
					leg.HighPrice.ToString(text, PortfolioHistoryControl.GetInvariantCulture('Ƅ', 'ƌ')),
					PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(PortfolioChartPart.StrategyAmountAccumulator)), 'Ɛ', 430),
					923,
					'Ϭ');
				optionPosition = new WarrantPut();
			}

			if (optionPosition != null)
			{
				SymbolSelection symbolSelection = new SymbolSelection();
				PortfolioWorkspace.SetSymbolName(symbolSelection, value, 'Ͻ', 1013);
				symbolSelection.LotSize = 1.0;
				// The absolute value keeps the point value non-negative even when the opening
				// price is negative.
				symbolSelection.PointValue = Math.Abs(leg.OpeningPrice);
				symbolSelection.ImportTicker = leg.SessionToken;

				optionPosition.Name = value;
				// The leg's high price is used as the strike, and the underlying's current Last
				// price is copied in as a snapshot.
				optionPosition.Strike = leg.HighPrice;
				optionPosition.UnderlyingPrice = underlying.Last;
				optionPosition.ExpiryDate = leg.LastUpdate;
				optionPosition.Symbol = symbolSelection;
				optionPosition.SetFixedPriceDecimalDigits(8);
				optionPosition.SetFixedMinTick(1e-08);
				// Passed by ref, so AddOption can replace the reference that is then returned to
				// the caller.
				underlying.AddOption(ref optionPosition);
			}

			return optionPosition;
		}

		public override bool ValidateTickerSet(ref HashSet<string> tickers, DbBloombergData data) => UnderlyingSecurityFactory.ExportBarSeries(ref tickers, false, data);

		/// <summary>
		/// Returns false when there is no data or no header array.
		/// </summary>
		public override bool IsTickerImported(string ticker, DbBloombergData data)
		{
			if (data == null || HedgeHistoryPanel.GetRatesHeaders(data, 'ή', 947) == null)
			{
				return false;
			}

			DbBloombergRatesHeader[] headers = HedgeHistoryPanel.GetRatesHeaders(data, 'F', 91);
			// Null headers and headers without a ticker regex are skipped, and the loop returns at
			// the first match, so an empty array gives false.
			for (int num = 0; num < headers.Length; num++)
			{
				DbBloombergRatesHeader header = headers[num];
				if (header == null || CsvImport.GetTickerRegex(header, 99, 76) == null)
				{
					continue;
				}

				if (BloombergImportApplier.MatchesPattern<Regex, string>(CsvImport.GetTickerRegex(header, 8, 39), ticker, 'ź', 315))
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region Internal static methods

		[SecuritySafeCritical]
		internal static Form ShowErrorForm<TCaption, TOwner, TMessage>(TMessage message, TCaption caption, bool showDetails, TOwner owner, int key1, short key2) where TCaption : class where TOwner : IWin32Window where TMessage : class
		{
			// The message and caption are cast to string through object, so any other type passed
			// as TMessage or TCaption throws InvalidCastException.
			ContainerControl containerControl = beeDialogs.ShowTaskError((string)(object)message, (string)(object)caption, showDetails, owner);
			// Gives null when the dialog returned is not a Form.
			return containerControl as Form;
		}

		[SecuritySafeCritical]
		internal static DefaultVisualStyles GetDefaultVisualStyles<TGrid>(TGrid grid, char key1, int key2) where TGrid : SuperGridControl
		{
			return ((SuperGridControl)grid).DefaultVisualStyles;
		}

		[SecuritySafeCritical]
		internal static void SetControlSize<TControl>(TControl control, Size size, int key1, short key2) where TControl : Control
		{
			control.Size = size;
		}

		[SecuritySafeCritical]
		internal static object GetControlTag<TControl>(TControl control, char key1, short key2) where TControl : Control
		{
			return control.Tag;
		}

		/// <summary>
		/// Assigns BackSecondaryColor, the chart's second gradient or hatch colour, not BackColor.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetChartBackColor<TChart>(TChart chart, Color color, char key1, short key2) where TChart : Chart
		{
			((Chart)chart).BackSecondaryColor = color;
		}

		[SecuritySafeCritical]
		internal static void SetLegendForeColor<TLegend>(TLegend legend, Color color, short key1, short key2) where TLegend : Legend
		{
			((Legend)legend).ForeColor = color;
		}

		[SecuritySafeCritical]
		internal static Color GetDisabledColor<TSettings>(TSettings settings, short key1, char key2) where TSettings : PortfolioViewHistoryDataSettings
		{
			return settings.DisabledColor;
		}

		#endregion
	}
}
