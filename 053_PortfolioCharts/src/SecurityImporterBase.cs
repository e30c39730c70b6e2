/*
 * Imports securities and market data for portfolio strategies. Derived importers implement the
 * abstract factory members, while the static helpers read delimited rows by header name, match
 * tickers against configured imports and existing securities, and refresh cached price series.
 * Every typed parser goes through ParseString, so a column is found by a case-insensitive header
 * lookup with an optional second header name. A missing or bad value becomes NaN,
 * DateTime.MinValue, TimeSpan.Zero or OptionSeries.NONE. ImportBloombergData runs an external
 * downloader, merges its semicolon output with per-ticker cache files, writes them back and can
 * load volatility files per pair through FileImportContext, with temporary files removed later
 * through DelayedActions.
 */
using calneVo;
using zalneBex;
using elbeRen.FX;
using elbeRen;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using BloombergImport = galdaLio.BloombergImport;

namespace PortfolioCharts
{
	internal abstract partial class SecurityImporterBase
	{
		/// <summary>
		/// The ref parameters let an implementation replace the caller's context, line or notional
		/// mode, not only change their contents.
		/// </summary>
		public abstract Underlying CreateUnderlying(
			ref StrategyContext context,
			string currencyRow,
			string underlyingRow,
			ref OptionPanelState line,
			object securityType,
			ref NotionalMode notionalMode,
			FXPremiumConvention? premiumConvention,
			FXDeltaConvention? deltaConvention,
			BloombergImport.DbBloombergData bloombergData,
			bool useStrategyTargetSpot);

		/// <summary>
		/// Unlike CreateUnderlying, notionalMode is passed by value here, so an implementation
		/// cannot hand back a changed mode.
		/// </summary>
		public abstract void UpdateUnderlying(
			ref StrategyContext context,
			ref Underlying underlying,
			string currencyRow,
			ref OptionPanelState line,
			NotionalMode notionalMode,
			bool forceUnderlyingNotional,
			BloombergImport.DbBloombergData bloombergData);

		public abstract Security CreateCash(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateOptionWithStrike(ref Underlying underlying, ref OptionPanelState line, double strike);

		public abstract Security CreateSwap(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateFuture(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateNdf(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateOption(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateBond(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateDeposit(ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateSecurity(ref Underlying underlying, ref OptionPanelState line, bool flag);

		public abstract Security BuildPosition(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState line);

		public abstract Security BuildHedgePosition(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState line);

		public abstract Security CreateForward(ref Underlying underlying, ref OptionPanelState line);

		/// <summary>
		/// tickers is passed by ref, so an implementation may hand the caller a different set.
		/// </summary>
		public abstract bool ContainsTicker(ref HashSet<string> tickers, BloombergImport.DbBloombergData bloombergData);

		public abstract bool IsValidTicker(string ticker, BloombergImport.DbBloombergData bloombergData);

		/// <summary>
		/// Picks a ticker code for a line. A line with no note and a matching description gets a
		/// fixed result. Otherwise the result is the last space-separated token of code when
		/// alternateCode is empty, or else the first token of alternateCode, upper-cased in both
		/// cases.
		/// </summary>
		public static string ExtractTickerCode(ref OptionPanelState line, string code, string alternateCode)
		{
			if (line == null)
			{
				return null;
			}
			// Description is trimmed and upper-cased before the comparison, so case and outer
			// spaces in the sheet do not matter.
			if (string.IsNullOrEmpty(line.Note) && line.Description.Trim().ToUpper() == KeyHelpers.Decode(1, 6L, 10, 1133357460))
			{
				return KeyHelpers.Decode(8, 11L, 1, 1133357469);
			}
			if (string.IsNullOrEmpty(code))
			{
				return null;
			}
			// Example: code "abc xyz" gives "XYZ". A trailing space, as in "abc ", makes the last
			// token empty, so the result is an empty string rather than null.
			if (string.IsNullOrEmpty(alternateCode))
			{
				string[] parts = code.Split(new char[] { ' ' }, StringSplitOptions.None);
				if (parts == null || parts.Length < 1)
				{
					return null;
				}
				return parts[parts.Length - 1].Trim().ToUpper();
			}
			// When alternateCode is set, code is ignored: "def ghi" gives "DEF".
			string[] alternateParts = alternateCode.Split(new char[] { ' ' }, StringSplitOptions.None);
			if (alternateParts == null || alternateParts.Length < 1)
			{
				return null;
			}
			return alternateParts[0].Trim().ToUpper();
		}

		/// <summary>
		/// Starts from ExtractTickerCode and, for some security types, replaces that result with a
		/// fixed code per type.
		/// </summary>
		public static string ResolveSecurityCode(ref OptionPanelState line, string code, string alternateCode, object securityType)
		{
			string result = ExtractTickerCode(ref line, code, alternateCode);
			if (securityType == null)
			{
				return result;
			}
			SecurityType type = SecurityType.UNDERLYING_STOCK;
			bool invalidType = false;
			// The unboxing cast throws when securityType holds neither a SecurityType nor a value
			// of its underlying integral type. The catch turns that into a plain return of the
			// extracted code.
			try
			{
				type = (SecurityType)securityType;
			}
			catch
			{
				invalidType = true;
			}
			if (invalidType)
			{
				return result;
			}
			// Stock, future, currency and bond types return a fixed code and drop the extracted
			// one. Options, index and any other value keep it.
			switch (type)
			{
			case SecurityType.UNDERLYING_STOCK:
				return frmHedgeSettings.GetString(634196089, 1, 6, 13);
			case SecurityType.UNDERLYING_FUTURE:
				return LabelStyleSetter.GetString(424912467, 0L, 6);
			case SecurityType.Options:
			case SecurityType.UNDERLYING_INDEX:
				return result;
			case SecurityType.UNDERLYING_CURRENCY:
				return frmHedgeSettings.GetString(634195984, 3, 13, 15);
			case SecurityType.UNDERLYING_BOND:
				return ctlGreeksHistogram.GetString(7, 205945577, 6);
			default:
				return result;
			}
		}

		/// <summary>
		/// Returns the first import entry, in the dictionary's enumeration order, whose pattern or
		/// ticker matches. Null data, a null Import map or no match give null.
		/// </summary>
		public static BloombergImport.DbBloombergImport FindImport(BloombergImport.DbBloombergData bloombergData, string ticker)
		{
			if (bloombergData == null || bloombergData.Import == null)
			{
				return null;
			}
			foreach (KeyValuePair<string, BloombergImport.DbBloombergImport> entry in bloombergData.Import)
			{
				if (entry.Value == null)
				{
					continue;
				}
				// An entry with a Regex is matched only by its pattern. If the pattern fails, its
				// ticker is never compared.
				if (entry.Value.Regex != null)
				{
					if (frmHedgeSettings.IsMatch<string, Regex>(entry.Value.Regex, ticker, 294, 'Ĳ'))
					{
						return entry.Value;
					}
				}
				else if (LabelStyleSetter.GetTicker(entry.Value, 812, '́') == ticker)
				{
					return entry.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first row whose name column, trimmed, equals the trimmed name. index is only
		/// range-checked against rows, and the scan always starts at row zero.
		/// </summary>
		public static string[] GetRowAt(List<string[]> rows, int index, ref List<string> headers, string name)
		{
			if (rows == null || index < 0 || index >= rows.Count)
			{
				return null;
			}
			if (headers == null || headers.Count < 1)
			{
				return null;
			}
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			name = name.Trim();
			for (int i = 0; i < rows.Count; i++)
			{
				string[] row = rows[i];
				if (row == null || row.Length < 1)
				{
					continue;
				}
				// The name column is looked up per row through ParseString. A row too short for
				// the primary header falls back to the alternate header, and a row with no value
				// is skipped.
				string value = ParseString(ref row, ref headers, ctlGreeksHistogram.GetString(29, 141281079, 5), PortfolioChartControl2.DecodeText(1, 975719434, null));
				if (string.IsNullOrEmpty(value))
				{
					continue;
				}
				if (value.Trim() == name)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches the context's ordered securities in four passes: import ticker equal to ticker,
		/// then equal to alternateTicker, then symbol equal to ticker, then equal to
		/// alternateTicker. Any import-ticker match wins over a symbol match. All comparisons are
		/// case-sensitive, and disposed entries or entries without a Symbol are never returned.
		/// </summary>
		public static Security FindSecurity(ref StrategyContext context, string ticker, string alternateTicker = "")
		{
			if (context == null)
			{
				return null;
			}
			List<Security> securities = context.GetOrderedSecuritiesList();
			if (securities == null || securities.Count < 1)
			{
				return null;
			}
			foreach (Security security in securities)
			{
				if (security == null || security.IsDisposed || security.Symbol == null)
				{
					continue;
				}
				if (security.Symbol.ImportTicker == ticker)
				{
					return security;
				}
			}
			// With the default empty alternateTicker, the second and fourth passes are skipped.
			if (!string.IsNullOrEmpty(alternateTicker))
			{
				foreach (Security security in securities)
				{
					if (security == null || security.IsDisposed || security.Symbol == null)
					{
						continue;
					}
					if (security.Symbol.ImportTicker == alternateTicker)
					{
						return security;
					}
				}
			}
			foreach (Security security in securities)
			{
				if (security == null || security.IsDisposed || security.Symbol == null)
				{
					continue;
				}
				if (security.Symbol.Symbol == ticker)
				{
					return security;
				}
			}
			if (!string.IsNullOrEmpty(alternateTicker))
			{
				foreach (Security security in securities)
				{
					if (security == null || security.IsDisposed || security.Symbol == null)
					{
						continue;
					}
					if (security.Symbol.Symbol == alternateTicker)
					{
						return security;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds an OptionPanelState from one row by header lookup. When a column is missing or
		/// unparsable, each numeric field falls back to NaN, each date to DateTime.MinValue and
		/// Duration to TimeSpan.Zero. Callers must test for those values; no error is raised.
		/// </summary>
		public static OptionPanelState ParseHedgeStrategy(ref string[] fields, ref List<string> headers)
		{
			if (fields == null || fields.Length < 1)
			{
				return null;
			}
			if (headers == null || headers.Count < 1)
			{
				return null;
			}
			OptionPanelState settings = new OptionPanelState();
			settings.Description = ParseString(ref fields, ref headers, PortfolioChartControl2.DecodeText(1, 975720243, null), KeyHelpers.Decode(5, 12L, 4, 1133358798));
			// Only LowerBound passes its parsed value through ApplyRounding, and a NaN from a
			// missing column is handed to that call as well.
			settings.LowerBound = PortfolioAnalysisControl2.ApplyRounding(ParseDouble(ref fields, ref headers, ctlGreeksHistogram.DecodeString(1085296281, null, 2, typeof(PayoffAnalysisControl.DelegateCache)), ctlGreeksHistogram.GetString(15, 141281274, 4), false, double.NaN), 320, 'ŏ');
			settings.UpperBound = ParseDouble(ref fields, ref headers, ctlCommitmentPieChart.DecodeString(1864659403, 3, null), LabelStyleSetter.GetString(424912382, 14L, 1), false, double.NaN);
			settings.Subtitle = ParseString(ref fields, ref headers, frmHedgeSettings.GetString(634198006, 0, 4, 1), ctlGreeksHistogram.GetString(1, 205945922, 5));
			settings.StepSize = ParseDouble(ref fields, ref headers, PortfolioTabView2.LookupString(1879562318, typeof(PortfolioGridControl2.Selectors), 7, 'á'), Import.DateFormatPattern(null, 8, 375084657, null), false, double.NaN);
			settings.Footer = ParseString(ref fields, ref headers, PortfolioChartControl2.DecodeText(4, 975720230, null), KeyHelpers.Decode(8, 1L, 12, 1133358801));
			settings.Offset = ParseDouble(ref fields, ref headers, ctlGreeksHistogram.DecodeString(1085296298, null, 8, typeof(ChartExportControl.Accumulator)), PortfolioChartControl2.DecodeText(6, 975719437, null), false, double.NaN);
			settings.Spread = ParseDouble(ref fields, ref headers, LabelStyleSetter.GetString(424912353, 9L, 3), PortfolioChartControl2.DecodeText(3, 975719432, null), false, double.NaN);
			settings.Threshold = ParseDouble(ref fields, ref headers, ctlGreeksHistogram.GetString(5, 205945896, 7), frmHedgeSettings.GetString(634197772, 8, 5, 15), false, double.NaN);
			settings.ScaleFactor = ParseDouble(ref fields, ref headers, Import.DateFormatPattern(null, 6, 375084616, null), PortfolioChartControl2.DecodeText(3, 975719432, null), false, double.NaN);
			settings.Margin = ParseDouble(ref fields, ref headers, KeyHelpers.Decode(1, 6L, 0, 1133358762), PortfolioChartControl2.DecodeText(2, 975720406, null), false, double.NaN);
			settings.StartDate = ParseDate(ref fields, ref headers, ctlGreeksHistogram.GetString(1, 141281264, 5), ctlGreeksHistogram.DecodeString(1085296308, null, 5, typeof(ctlViewHistoryMesh)), ctlGreeksHistogram.GetString(3, 141281231, 7));
			settings.Prefix = ParseString(ref fields, ref headers, Import.DateFormatPattern(null, 5, 375084657, null), PortfolioTabView2.LookupString(1879562331, typeof(ChartDashboardPart.FlagHolder), 7, '\u0099'));
			settings.Ratio = ParseDouble(ref fields, ref headers, PortfolioTabView2.LookupString(1879564021, typeof(ChartPartControl.SliderMode), 1, '\u0002'), PortfolioChartControl2.DecodeText(5, 975719438, null), false, double.NaN);
			settings.Suffix = ParseString(ref fields, ref headers, Import.DateFormatPattern(null, 1, 375084631, null), PortfolioTabView2.LookupString(1879562305, typeof(FutureTypeMarker), 4, ']'));
			settings.Weight = ParseDouble(ref fields, ref headers, KeyHelpers.Decode(4, 3L, 0, 1133358774), PortfolioChartControl2.DecodeText(7, 975719436, null), false, double.NaN);
			settings.EndDate = ParseDate(ref fields, ref headers, ctlGreeksHistogram.GetString(18, 141281245, 0), ctlGreeksHistogram.DecodeString(1085296320, null, 4, typeof(ctlViewHistoryMesh.MeshState)), ctlGreeksHistogram.GetString(3, 141281216, 8));
			settings.Tolerance = ParseDouble(ref fields, ref headers, LabelStyleSetter.GetString(424912272, 0L, 4), ctlCommitmentPieChart.DecodeString(1864659418, 6, null), false, double.NaN);
			settings.Minimum = ParseDouble(ref fields, ref headers, ctlGreeksHistogram.GetString(2, 205945892, 13), PortfolioChartControl2.DecodeText(5, 975719438, null), false, double.NaN);
			settings.Maximum = ParseDouble(ref fields, ref headers, Import.DateFormatPattern(null, 8, 375084970, null), PortfolioChartControl2.DecodeText(8, 975719427, null), false, double.NaN);
			settings.Baseline = ParseDouble(ref fields, ref headers, KeyHelpers.Decode(4, 11L, 1, 1133358777), PortfolioChartControl2.DecodeText(5, 975720393, null), false, double.NaN);
			// Series is read from its own column and is OptionSeries.NONE for anything but the two
			// recognised values.
			settings.Series = ParseOptionSeries(ref fields, ref headers);
			settings.Amplitude = ParseDouble(ref fields, ref headers, ctlCommitmentPieChart.DecodeString(1864659415, 0, null), LabelStyleSetter.GetString(424912285, 13L, 5), false, double.NaN);
			settings.Tooltip = ParseString(ref fields, ref headers, frmHedgeSettings.GetString(634197773, 6, 6, 11), ctlGreeksHistogram.GetString(8, 205945875, 11));
			settings.Padding = ParseDouble(ref fields, ref headers, PortfolioTabView2.LookupString(1879562350, typeof(ExportKey), 7, '\\'), PortfolioChartControl2.DecodeText(6, 975719437, null), false, double.NaN);
			settings.Interval = ParseDouble(ref fields, ref headers, PortfolioChartControl2.DecodeText(7, 975720384, null), PortfolioChartControl2.DecodeText(7, 975719436, null), false, double.NaN);
			settings.Duration = ParseTimeSpan(ref fields, ref headers, ctlGreeksHistogram.DecodeString(1085296341, null, 1, typeof(ChartDashboardPart.RangeLoadState)), ctlGreeksHistogram.GetString(1, 141280814, 0));
			settings.Note = ParseString(ref fields, ref headers, frmHedgeSettings.GetString(634197979, 5, 12, 2), PortfolioChartControl2.DecodeText(4, 975719439, null));
			settings.Unit = ParseString(ref fields, ref headers, ctlGreeksHistogram.GetString(3, 205945866, 11), PortfolioChartControl2.DecodeText(8, 975719427, null));
			settings.Limit = ParseDouble(ref fields, ref headers, Import.DateFormatPattern(null, 8, 375084964, null), PortfolioChartControl2.DecodeText(7, 975719436, null), false, double.NaN);
			settings.Gap = ParseDouble(ref fields, ref headers, PortfolioTabView2.LookupString(1879563968, typeof(AnalysisPanel.AmountAccumulator), 3, 'D'), PortfolioChartControl2.DecodeText(8, 975719427, null), false, double.NaN);
			settings.Opacity = ParseDouble(ref fields, ref headers, ctlGreeksHistogram.GetString(9, 141280828, 2), ctlGreeksHistogram.DecodeString(1085296339, null, 8, typeof(ctlStrategiesQuickAlerts)), false, double.NaN);

			string caption = ParseString(ref fields, ref headers, ctlGreeksHistogram.GetString(31, 141281073, 3), PortfolioChartControl2.DecodeText(2, 975719433, null));
			// Caption is only overwritten when the column has a value, so the OptionPanelState
			// default is kept otherwise.
			if (!string.IsNullOrEmpty(caption))
			{
				settings.Caption = caption;
			}
			// When the first EndDate check against DateTime.MinValue holds, EndDate is parsed
			// again from a second header pair with an explicit format. ParseDate gives MinValue
			// for a missing or mismatched field.
			if (PortfolioGridControl.AreSameDate(settings.EndDate, DateTime.MinValue, 294, 367))
			{
				settings.EndDate = ParseDate(ref fields, ref headers, ctlGreeksHistogram.DecodeString(1085296362, null, 1, typeof(ChartPartControl.LabelStyleSet)), ctlGreeksHistogram.GetString(5, 141280818, 1), ctlGreeksHistogram.GetString(4, 141281226, 2));
			}
			// When the second check against DateTime.MinValue holds, EndDate is rebuilt starting
			// from its date part, stepped forward by 1 day and then given a -1 offset through
			// helper calls.
			if (BloombergImportForm.CompareDates(settings.EndDate, DateTime.MinValue, 108, 68))
			{
				DateTime date = JsonRestSerializer.GetDatePart(ref settings.EndDate, 869, 878);
				date = PortfolioGridControl.AddDaysTo(ref date, 1d, 445, 487);
				settings.EndDate = PortfolioSettingsControl2.AddOffset(ref date, -1d, 931, 'Ϸ');
			}
			// Heading always comes from the first field, whatever the headers say. The early
			// return guarantees fields is non-empty here.
			settings.Heading = (fields != null && fields.Length != 0) ? fields[0].Trim() : string.Empty;
			settings.Heading = KeyHelpers.CleanText<string, string>(settings.Heading, PortfolioChartControl2.DecodeText(5, 975719438, null), 802, 775);
			// Each pass drops one leading character while the heading still starts with the fixed
			// prefix, so repeated prefixes are all removed.
			while (OptionsDialog.StartsWithText<string, string>(settings.Heading, LabelStyleSetter.GetString(424912448, 5L, 8), (char)127, 119))
			{
				settings.Heading = PortfolioTabView2.SubstringFrom<string>(settings.Heading, 1, 'ļ', 335);
			}
			// A missing or placeholder tooltip is taken from the first field. If the field has a
			// dash, the tooltip is the last dash-separated part, otherwise the last
			// space-separated word. For example, "AB-CD-EF" gives "EF" and "Alpha Beta" gives
			// "Beta". The field is not trimmed first, so "Alpha Beta " gives an empty tooltip.
			if (string.IsNullOrEmpty(settings.Tooltip) || settings.Tooltip == PortfolioTabView2.LookupString(1879562336, typeof(PortfolioDashboard), 0, '2'))
			{
				if (CashFlowSettingsControl.IndexOfText<string>(fields[0], '-', 791, 810) >= 0)
				{
					string[] parts = fields[0].Split(new char[] { '-' }, StringSplitOptions.None);
					if (parts != null && parts.Length != 0)
					{
						settings.Tooltip = parts[parts.Length - 1].Trim();
					}
				}
				else
				{
					string[] words = fields[0].Split(new char[] { ' ' }, StringSplitOptions.None);
					if (words != null && words.Length != 0)
					{
						settings.Tooltip = words[words.Length - 1].Trim();
					}
				}
			}
			// If only Amplitude holds a valid price, the two values are swapped. A value found
			// only in the Amplitude column then ends up in Tolerance, and Amplitude takes
			// Tolerance's former value, such as NaN.
			if (calneVo.Extensions.IsValidPrice(settings.Amplitude) && !calneVo.Extensions.IsValidPrice(settings.Tolerance))
			{
				double amplitude = settings.Amplitude;
				settings.Amplitude = settings.Tolerance;
				settings.Tolerance = amplitude;
			}
			return settings;
		}

		/// <summary>
		/// Reads the field as text through ParseString and parses it with the invariant culture. A
		/// missing column, an empty field or a failed parse all give defaultValue.
		/// </summary>
		public static double ParseDouble(
			ref string[] fields,
			ref List<string> headers,
			string key,
			string alternateKey = "",
			bool decimalComma = false,
			double defaultValue = double.NaN)
		{
			string text = ParseString(ref fields, ref headers, key, alternateKey);
			if (string.IsNullOrEmpty(text))
			{
				return defaultValue;
			}
			// The text is rewritten before parsing only when decimalComma is set and a comma is
			// present. Otherwise NumberStyles.Any lets the invariant culture read the comma as a
			// group separator, so "1,5" parses as 15.
			if (decimalComma && CashFlowSettingsControl.IndexOfText<string>(text, ',', 650, 695) >= 0)
			{
				text = PortfolioTabView.PortfolioViews<string>(frmHedgeSettings.ReplaceText<string, string, string>(text, ctlCommitmentPieChart.DecodeString(1864659363, 8, null), string.Empty, 'Φ', 960), ',', '.', 302, 299);
			}
			double result;
			if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Matches key, then alternateKey, against the headers case-insensitively by upper-casing
		/// both sides. It returns the raw, untrimmed field at the matching index, or an empty
		/// string when no header matches.
		/// </summary>
		public static string ParseString(
			ref string[] fields,
			ref List<string> headers,
			string key,
			string alternateKey = "")
		{
			string result = string.Empty;
			if (fields == null || headers == null || headers.Count < 1)
			{
				return result;
			}
			List<string> list = new List<string>();
			foreach (string item in headers)
			{
				list.Add(item.ToUpper());
			}
			key = key.ToUpper();
			alternateKey = alternateKey.ToUpper();
			// IndexOf takes the first header with that name, so a duplicate header never supplies
			// its later column. If the row is shorter than the headers, the index falls outside
			// fields and the lookup moves on to alternateKey.
			int num = list.IndexOf(key);
			if (num >= 0 && num < fields.Length)
			{
				return fields[num];
			}
			// The default empty alternateKey ends the search after the primary key.
			if (string.IsNullOrEmpty(alternateKey))
			{
				return result;
			}
			num = list.IndexOf(alternateKey);
			if (num >= 0 && num < fields.Length)
			{
				return fields[num];
			}
			return result;
		}

		/// <summary>
		/// Parses the field with TryParseExact in the given format (default "MM/dd/yy") and the
		/// culture from GetCulture. Missing text or a mismatch both give DateTime.MinValue.
		/// Example: "03/15/24" matches the default format and "2024-03-15" does not.
		/// </summary>
		public static DateTime ParseDate(
			ref string[] fields,
			ref List<string> headers,
			string key,
			string alternateKey = "",
			string parseFormat = "MM/dd/yy")
		{
			DateTime result;
			string text = ParseString(ref fields, ref headers, key, alternateKey);
			if (string.IsNullOrEmpty(text))
			{
				return DateTime.MinValue;
			}
			if (!DateTime.TryParseExact(text, parseFormat, PayoffSettingsPanel.GetCulture('˳', 645), DateTimeStyles.None, out result))
			{
				result = DateTime.MinValue;
			}
			return result;
		}

		/// <summary>
		/// Works like ParseDate for durations, with the exact format taken from a helper call given
		/// the key. Missing or non-matching text gives TimeSpan.Zero, which cannot be told apart
		/// from a real zero duration.
		/// </summary>
		public static TimeSpan ParseTimeSpan(
			ref string[] fields,
			ref List<string> headers,
			string key,
			string alternateKey = "")
		{
			TimeSpan result;
			string text = ParseString(ref fields, ref headers, key, alternateKey);
			if (string.IsNullOrEmpty(text))
			{
				return TimeSpan.Zero;
			}
			if (!TimeSpan.TryParseExact(text, Import.DateFormatPattern(key, 3, 375084983, null), PayoffSettingsPanel.GetCulture('Ǘ', 417), out result))
			{
				result = TimeSpan.Zero;
			}
			return result;
		}

		/// <summary>
		/// Maps one column to CALL or PUT after trimming and upper-casing, so case and outer spaces
		/// are ignored. An empty field or any other text gives NONE.
		/// </summary>
		public static OptionSeries ParseOptionSeries(ref string[] fields, ref List<string> headers)
		{
			string text = ParseString(ref fields, ref headers, PortfolioChartControl2.DecodeText(2, 975720436, null), PortfolioChartControl2.DecodeText(3, 975719432, null));
			if (string.IsNullOrEmpty(text))
			{
				return OptionSeries.NONE;
			}
			text = text.Trim().ToUpper();
			if (text == PortfolioChartControl2.DecodeText(4, 975720421, null))
			{
				return OptionSeries.CALL;
			}
			if (text == ctlGreeksHistogram.DecodeString(1085296382, null, 2, typeof(frmHedgeSettings)))
			{
				return OptionSeries.PUT;
			}
			return OptionSeries.NONE;
		}

		/// <summary>
		/// Refreshes price series for the given tickers. It builds a unique output path and runs
		/// the external downloader with one argument per ticker, using a start date informed by the
		/// local cache. It then parses the downloader's semicolon file, merges it with the cached
		/// bars and writes each series back. Any failing step returns false. With importVolatility
		/// set, it also imports a volatility file per ticker afterwards.
		/// </summary>
		public static bool ImportBloombergData(ref HashSet<string> tickers, bool importVolatility, BloombergImport.DbBloombergData bloombergData)
		{
			FileImportContext context = new FileImportContext();
			// When this path check holds, the method returns true at once, before the try block.
			// Nothing is downloaded and no cleanup is scheduled.
			if (HedgeSettingsForm.IsValidPath<string>(ctlViewHistoryMesh.CombinePath<string, string>(ctlCashFlowByExpiryHistogram.GetFolder(615, 591), PortfolioChartControl2.DecodeText(7, 975720351, null), 'μ', 944), 804, '̪'))
			{
				return true;
			}
			context.FilePath = ContainerInitializer.BuildPath<string, string, string, string>(ctlCashFlowByExpiryHistogram.GetFolder(234, 194), frmHedgeSettings.GetString(634196868, 3, 14, 9), ctlGreeksHistogram.GetString(0, 205945212, 8), ctlCommitmentPieChart.DecodeString(1864659747, 3, null), 905, 930);
			PortfolioGridControl.EnsureFolder<string>(context.FilePath, ';', 827);
			// A fresh Guid goes into the file name, so each call writes the downloader output to
			// its own file.
			Guid fileId = ChartLegendHelpers.NewGuid(909, '\u038D');
			context.FilePath = IxroLio.Portfolio.Views.ctlViewHistoryMesh.CombinePath<string, string>(context.FilePath, OptionLegModel.FormatText<object, string>(ctlGreeksHistogram.GetString(14, 141280559, 0), TextDecoder.FormatGuid<string>(ref fileId, Import.DateFormatPattern(null, 8, 375084207, null), 798, 819), 'ǫ', 415), 'Ǣ', 494);
			try
			{
				// Bars per ticker: filled first from cache files, then extended with downloaded
				// rows, and finally written back per key.
				ConcurrentDictionary<string, List<Bar>> bars = new ConcurrentDictionary<string, List<Bar>>();
				string dataFolder = ctlViewHistoryMesh.CombinePath<string, string>(PortfolioForm.GetDataFolder(936, 977), ctlGreeksHistogram.GetString(25, 141280783, 5), '\u001A', 22);
				PortfolioGridControl.EnsureFolder<string>(dataFolder, '̀', 837);
				try
				{
					// A file left at the target path is removed before the run, and any failure
					// while removing it is ignored.
					if (HedgeSettingsForm.IsValidPath<string>(context.FilePath, 536, 'Ȗ'))
					{
						PortfolioMarginsSettingsControl.DeleteFile<string>(context.FilePath, 112, 96);
					}
				}
				catch
				{
				}
				// The downloader is looked up in the assembly's directory. If that path check
				// fails, the call logs and returns false, and the finally block still schedules
				// removal of the output file.
				string downloaderPath = JsonRestSerializer.CombinePaths<string, string, string>(PortfolioColorPanel.GetDirectory<string>(PayloadAttribute.GetAssemblyLocation<Assembly>(CtlAnalysis.GetAssembly('\u008C', 149), 'ü', 171), '˃', 'ʰ'), ctlGreeksHistogram.GetString(24, 141280504, 6), KeyHelpers.Decode(8, 14L, 10, 1133358721), '͚', 846);
				if (!HedgeSettingsForm.IsValidPath<string>(downloaderPath, 605, 'ɓ'))
				{
					LoggerHelper.LogFormat<Logger, object, string>(Simulation.GetLogger('ͦ', 796), ctlCommitmentPieChart.DecodeString(1864659375, 8, null), downloaderPath, 'Ɲ', 429);
					return false;
				}
				try
				{
					List<string> arguments = new List<string>();
					// The first two arguments are the output file and a flag chosen by
					// importVolatility. Each ticker then adds one argument carrying its start
					// date.
					arguments.Add(ExecutionHelper.FormatText<object, string>(ctlCommitmentPieChart.DecodeString(1864659311, 2, null), context.FilePath, 'ɶ', 514));
					arguments.Add(importVolatility ? frmHedgeSettings.GetString(634197787, 5, 12, 14) : PortfolioTabView2.LookupString(1879562251, typeof(BackgroundHelpers.Marker), 1, 'ü'));
					foreach (string ticker in tickers)
					{
						bool noHistory = false;
						// A ticker matching any no-history pattern gets no download argument and
						// no cache load. Entries without a pattern are ignored.
						if (bloombergData != null && ChartPartControl2.GetBloombergNoHistory<BloombergImport.DbBloombergData>(bloombergData, 696, 687) != null)
						{
							BloombergImport.DbBloombergNoHistory[] noHistoryEntries = ChartPartControl2.GetBloombergNoHistory<BloombergImport.DbBloombergData>(bloombergData, 128, 151);
							for (int i = 0; i < noHistoryEntries.Length; i++)
							{
								BloombergImport.DbBloombergNoHistory entry = noHistoryEntries[i];
								if (entry == null || BloombergStrategyImporter.GetBloombergRegex<BloombergImport.DbBloombergNoHistory>(entry, 'ȟ', 565) == null)
								{
									continue;
								}
								if (frmHedgeSettings.IsMatch<string, Regex>(BloombergStrategyImporter.GetBloombergRegex<BloombergImport.DbBloombergNoHistory>(entry, '̓', 873), ticker, 418, 'ƶ'))
								{
									noHistory = true;
									break;
								}
							}
						}
						if (noHistory)
						{
							continue;
						}
						// The start date begins at today's date part shifted by -3 and then +1
						// days. One more day is taken off after the cache step.
						DateTime today = IxroLio.Portfolio.Import.GallalorImport.GetToday('\u0099', 218);
						today = JsonRestSerializer.GetDatePart(ref today, 967, 972);
						today = ctlStrategiesQuickAlerts.ShiftDays(ref today, -3, 'A', 19);
						DateTime startDate = PortfolioGridControl.AddDaysTo(ref today, 1d, 644, 734);
						string cachePath = ctlViewHistoryMesh.CombinePath<string, string>(dataFolder, ticker, 'Ý', 209);
						if (HedgeSettingsForm.IsValidPath<string>(cachePath, 79, 'A'))
						{
							BarSerieInterface serie = FormRenameStrategy.LoadSerie<string>(cachePath, 793, '̪');
							if (serie != null)
							{
								BarsHolder holder = new BarsHolder();
								DateTime lastDate = Import.GetLastDateTime2<BarSerieInterface>(serie, 'ɋ', 546);
								// A cached last date replaces the start date only when it is
								// neither MinValue nor MaxValue and its date part is later than
								// the computed start. So a cache can only move the request start
								// later, which shortens the download.
								if (BloombergImportForm.CompareDates(lastDate, DateTime.MinValue, 9, 33)
									&& BloombergImportForm.CompareDates(lastDate, DateTime.MaxValue, 963, 1003)
									&& PortfolioLine.IsFirstDateLater(JsonRestSerializer.GetDatePart(ref lastDate, 199, 204), startDate, 'ϋ', 'Ο'))
								{
									startDate = lastDate;
								}
								List<BarInterface> items = serie.GetList();
								holder.Bars = new List<Bar>();
								foreach (BarInterface item in items)
								{
									holder.Bars.Add(new Bar(item));
								}
								// The newest cached bar is dropped when there is more than one.
								// The merge below then compares against the bar before it, and
								// that last day is taken from the download again.
								if (holder.Bars.Count > 1)
								{
									holder.Bars.RemoveAt(holder.Bars.Count - 1);
								}
								// KeepBars makes AddOrUpdate store this fresh list whether or not
								// the key already exists.
								bars.AddOrUpdate(ticker, holder.Bars, holder.KeepBars);
							}
						}
						startDate = PortfolioGridControl.AddDaysTo(ref startDate, -1d, 208, 138);
						arguments.Add(ctlCashFlowByExpiryHistogram.FormatText<string, object, object>(frmHedgeSettings.GetString(634197795, 4, 5, 8), ticker.Trim(), CashFlowValueResolver.FormatDate<string>(ref startDate, Import.DateFormatPattern(null, 1, 375084183, null), 366, 256), 'ǭ', 'Ɠ'));
					}
					string argumentLine = string.Join(ctlGreeksHistogram.GetString(17, 141280589, 0), arguments);
					// The process is started with the joined argument line. If it cannot be
					// started, the call logs both the path and the arguments and returns false.
					Process process = ctlGreeksHistogram.StartProcess<string, string>(downloaderPath, argumentLine, 823, 887) as Process;
					if (process == null)
					{
						ctlSimulationSummary.LogFormat<string, object, object, Logger>(Simulation.GetLogger('Ɉ', 562), PortfolioChartControl2.DecodeText(5, 975720324, null), downloaderPath, argumentLine, '\u001F', 7);
						return false;
					}
					// 1800000 is passed as the timeout, which is 30 minutes if it is in
					// milliseconds as Process.WaitForExit uses. A process that does not exit in
					// time, or exits with a non-zero code, makes the call return false.
					if (!RenameDialog2.WaitForProcessExit<Process>(process, 1800000, '̑', '͂'))
					{
						LabelStyleSetter.LogMessage<Logger, object>(Simulation.GetLogger('ϸ', 898), ctlCommitmentPieChart.DecodeString(1864659300, 1, null), 541, 628);
						return false;
					}
					if (ctlStrategiesGrid.GetExitCode<Process>(process, 274, 'İ') != 0)
					{
						LoggerHelper.LogFormat<Logger, object, string>(Simulation.GetLogger('Ǻ', 384), ctlGreeksHistogram.DecodeString(1085296381, null, 7, typeof(SelectionForm.IdentityKeySelector)), ctlStrategiesGrid.GetExitCode<Process>(process, 848, 'Ͳ'), 'ʕ', 677);
						return false;
					}
				}
				catch (Exception ex)
				{
					// Any exception while building arguments or running the process is logged and
					// returns false, and the outer finally still runs.
					BackgroundHelpers.LogException<Logger, Exception>(Simulation.GetLogger('˅', 703), ex, 997, 998);
					return false;
				}
				if (!HedgeSettingsForm.IsValidPath<string>(context.FilePath, 85, '['))
				{
					LoggerHelper.LogFormat<Logger, object, string>(Simulation.GetLogger('®', 212), KeyHelpers.Decode(6, 13L, 9, 1133358959), context.FilePath, '˸', 712);
					return false;
				}
				string[] lines = AxisHelper.ReadLines<string>(context.FilePath, 'ĩ', 343);
				// The output needs at least 10 lines. Line index 7 holds the header, index 8 is
				// skipped and data rows start at index 9.
				if (lines == null || lines.Length < 10)
				{
					ctlSimulationSummary.LogFormat<string, object, object, Logger>(Simulation.GetLogger('͎', 820), ctlGreeksHistogram.GetString(0, 205946107, 13), lines != null ? lines.Length : 0, context.FilePath, '\u0002', 26);
					return false;
				}
				string headerLine = lines[7];
				string[] headers = headerLine.Split(new char[] { ';' }, StringSplitOptions.None);
				// Fewer than two header cells means no date and price pair can exist, so the file
				// is rejected.
				if (headers == null || headers.Length < 2)
				{
					ctlSimulationSummary.LogFormat<string, object, object, Logger>(Simulation.GetLogger('ʙ', 739), Import.DateFormatPattern(null, 7, 375084987, null), headerLine, context.FilePath, 'Ǐ', 471);
					return false;
				}
				for (int row = 9; row < lines.Length; row++)
				{
					string[] values = lines[row].Split(new char[] { ';' }, StringSplitOptions.None);
					if (values == null)
					{
						continue;
					}
					// Only pairs present in both the row and the header are read, so a short row
					// drops its trailing tickers.
					int count = Math.Min(values.Length, headers.Length);
					if (count < 2)
					{
						continue;
					}
					// Columns come in pairs. The odd column's header names the ticker and its cell
					// holds the price, and the column before it holds the date as an OLE
					// Automation number. Example: headers "x;AAA;y;BBB" read AAA from cells 0 and
					// 1 and BBB from cells 2 and 3.
					for (int column = 1; column < count; column += 2)
					{
						BarListHolder holder = new BarListHolder();
						string ticker = headers[column].Trim();
						holder.Bars = new List<Bar>();
						// UpdateBars swaps holder.Bars for the list already stored under the
						// ticker. In both the add and the update case, holder.Bars is the
						// dictionary's own list, so bars appended below go straight into it.
						bars.AddOrUpdate(ticker, holder.Bars, holder.UpdateBars);
						if (holder.Bars == null)
						{
							continue;
						}
						// Only dates strictly after the list's last bar are appended. Duplicate
						// dates, days already cached and rows dated earlier than one already
						// appended are skipped.
						DateTime lastDate = DateTime.MinValue;
						if (holder.Bars.Count > 0)
						{
							lastDate = holder.Bars[holder.Bars.Count - 1].Date;
						}
						string dateText = values[column - 1].Trim();
						string priceText = values[column].Trim();
						if (string.IsNullOrEmpty(dateText) || string.IsNullOrEmpty(priceText))
						{
							continue;
						}
						double oaDate;
						double price;
						if (!double.TryParse(dateText, NumberStyles.Any, CultureInfo.InvariantCulture, out oaDate))
						{
							continue;
						}
						if (!double.TryParse(priceText, NumberStyles.Any, CultureInfo.InvariantCulture, out price))
						{
							continue;
						}
						// FromOADate throws for values outside its range, and that exception
						// reaches the outer catch and fails the whole import.
						DateTime date = DateTime.FromOADate(oaDate);
						if (DateTime.MinValue == date || DateTime.MaxValue == date)
						{
							continue;
						}
						if (lastDate != DateTime.MinValue && date <= lastDate)
						{
							continue;
						}
						// The single price fills four of the bar's arguments, and the last two are
						// fixed at 1.
						holder.Bars.Add(new Bar(date, price, price, price, price, 1d, 1L));
					}
				}
				foreach (KeyValuePair<string, List<Bar>> entry in bars)
				{
					List<Bar> list = entry.Value;
					if (list == null || list.Count < 1)
					{
						continue;
					}
					// Sorting with Bar's default comparison orders cached and downloaded bars
					// together. The series is then saved under the ticker's name in the data
					// folder, the same path the cache was read from.
					list.Sort();
					BarSerie serie = new BarSerie();
					serie.SetFromList(list);
					string path = Path.Combine(dataFolder, entry.Key);
					serie.SaveToFile(path);
				}
				if (importVolatility)
				{
					// Volatility files are imported in parallel, one ImportPair call per ticker,
					// including tickers skipped for history. ImportPair only reads the shared
					// context. Cached term structures are cleared after Parallel.ForEach has
					// finished all calls.
					Parallel.ForEach<string>(tickers, new Action<string>(context.ImportPair));
					FXVolatilityTermStructure.ClearCachedInstances();
				}
				return true;
			}
			catch (Exception ex)
			{
				// Failures outside the process step, such as reading, parsing or saving files, are
				// logged and give false.
				Logger.Iceberg.Error(ex);
				return false;
			}
			finally
			{
				// Removal of the downloader output is scheduled with a delay of 10000 instead of
				// done at once. This runs on every exit from the try block, success or failure.
				DelayedActions.AddAction(10000, new Action(context.DeleteFile));
			}
		}

		/// <summary>
		/// Loads one pair's term structure from a semicolon file. The first line is skipped as a
		/// header. Each later row needs a known tenor plus six numbers (ATM, RR25 and BF25, each as
		/// bid and ask) or it is dropped.
		/// </summary>
		public static void LoadVolatilityTerms(string identifier, string filePath)
		{
			if (string.IsNullOrEmpty(identifier) || string.IsNullOrEmpty(filePath))
			{
				return;
			}
			if (!HedgeSettingsForm.IsValidPath<string>(filePath, 818, '̼'))
			{
				return;
			}
			string[] lines = AxisHelper.ReadLines<string>(filePath, '^', 32);
			if (lines == null || lines.Length < 2)
			{
				return;
			}
			// The structure is fetched by identifier, and rows are added to its Data keyed by the
			// tenor's day count.
			FXVolatilityTermStructure structure = PayloadAttribute.GetVolatilityTermStructure<string>(identifier, false, '2', (short)':');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] values = lines[i].Split(new char[] { ';' }, StringSplitOptions.None);
				if (values == null || values.Length < 7)
				{
					continue;
				}
				string tenor = values[0];
				double days;
				// A tenor missing from ExpiryDaysMap, or mapped to NaN, skips the row.
				if (!FXVolatilityTermStructure.ExpiryDaysMap.TryGetValue(tenor, out days))
				{
					days = double.NaN;
				}
				if (double.IsNaN(days))
				{
					continue;
				}
				double atmBid;
				double atmAsk;
				double riskReversalBid;
				double riskReversalAsk;
				double butterflyBid;
				double butterflyAsk;
				// Each number is parsed with the culture from GetCulture. One unreadable value
				// drops the whole row, so no partial term is stored.
				if (!double.TryParse(values[1], NumberStyles.Any, PayoffSettingsPanel.GetCulture(';', 77), out atmBid))
				{
					atmBid = double.NaN;
				}
				if (!double.TryParse(values[2], NumberStyles.Any, PayoffSettingsPanel.GetCulture('Ŝ', 298), out atmAsk))
				{
					atmAsk = double.NaN;
				}
				if (!double.TryParse(values[3], NumberStyles.Any, PayoffSettingsPanel.GetCulture('¶', 192), out riskReversalBid))
				{
					riskReversalBid = double.NaN;
				}
				if (!double.TryParse(values[4], NumberStyles.Any, PayoffSettingsPanel.GetCulture(']', 43), out riskReversalAsk))
				{
					riskReversalAsk = double.NaN;
				}
				if (!double.TryParse(values[5], NumberStyles.Any, PayoffSettingsPanel.GetCulture('Á', 183), out butterflyBid))
				{
					butterflyBid = double.NaN;
				}
				if (!double.TryParse(values[6], NumberStyles.Any, PayoffSettingsPanel.GetCulture('ʃ', 757), out butterflyAsk))
				{
					butterflyAsk = double.NaN;
				}
				if (double.IsNaN(atmBid) || double.IsNaN(atmAsk) || double.IsNaN(riskReversalBid) || double.IsNaN(riskReversalAsk) || double.IsNaN(butterflyBid) || double.IsNaN(butterflyAsk))
				{
					continue;
				}
				VolatilityTerm volatilityTerm = new VolatilityTerm();
				volatilityTerm.ATM.Bid = atmBid;
				volatilityTerm.ATM.Ask = atmAsk;
				volatilityTerm.RR25.Bid = riskReversalBid;
				volatilityTerm.RR25.Ask = riskReversalAsk;
				volatilityTerm.BF25.Bid = butterflyBid;
				volatilityTerm.BF25.Ask = butterflyAsk;
				structure.Data.Add(days, volatilityTerm);
			}
			// Saving happens only when Data holds entries, so no save call is made for a structure
			// left empty.
			if (structure.Data.Count > 0)
			{
				structure.SaveDataToDatabase();
			}
		}

		protected SecurityImporterBase()
		{
		}

		/// <summary>
		/// The static constructor runs once, before the type is first used, and calls
		/// RegisterResourceResolver. Each nested type does the same in its own static constructor.
		/// </summary>
		static SecurityImporterBase()
		{
			SimulationOptions.RegisterResourceResolver();
		}

		/// <summary>
		/// Carries the downloader output path used by ImportBloombergData and the volatility step.
		/// ImportPair only reads FilePath, so the parallel calls never write to the shared
		/// instance.
		/// </summary>
		internal sealed class FileImportContext
		{
			public string FilePath;

			/// <summary>
			/// Builds the pair's volatility file name from a format, the pair identifier and a
			/// value derived from FilePath, placed in FilePath's directory. If the path check
			/// fails, the call ends quietly.
			/// </summary>
			internal void ImportPair(string pair)
			{
				FileCleanup cleanup = new FileCleanup();
				FXPairIdentifier pairIdentifier = new FXPairIdentifier(pair);
				string folder = PortfolioColorPanel.GetDirectory<string>(FilePath, '̪', '͙');
				cleanup.FilePath = ctlCashFlowByExpiryHistogram.FormatText<string, object, object>(ctlGreeksHistogram.GetString(1, 205945589, 4), HedgeSettingsControl.GetIdentifier<FXPairIdentifier>(pairIdentifier, 787, 801), frmHedgeSettings.ConvertText<string>(FilePath, 488, 'Ƭ'), 'S', '-');
				cleanup.FilePath = ctlViewHistoryMesh.CombinePath<string, string>(folder, cleanup.FilePath, 'ͫ', 871);
				if (!HedgeSettingsForm.IsValidPath<string>(cleanup.FilePath, 532, 'Ț'))
				{
					return;
				}
				try
				{
					// Load errors are logged and do not stop other pairs. Once the path check has
					// passed, the pair file is always scheduled for removal with a delay of 10000.
					LoadVolatilityTerms(pairIdentifier.Identifier, cleanup.FilePath);
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
				}
				finally
				{
					DelayedActions.AddAction(10000, new Action(cleanup.Delete));
				}
			}

			/// <summary>
			/// Scheduled from ImportBloombergData's finally block. It deletes the output file only
			/// if the path check holds when the action runs.
			/// </summary>
			internal void DeleteFile()
			{
				if (HedgeSettingsForm.IsValidPath<string>(FilePath, 156, '\u0092'))
				{
					File.Delete(FilePath);
				}
			}

			static FileImportContext()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}

		/// <summary>
		/// Helper for AddOrUpdate during cache loading. KeepBars ignores the stored list and
		/// returns Bars, so the cached list replaces any earlier entry.
		/// </summary>
		private sealed class BarsHolder
		{
			public List<Bar> Bars;

			internal List<Bar> KeepBars(string key, List<Bar> existing)
			{
				return Bars;
			}

			static BarsHolder()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}

		/// <summary>
		/// Helper for AddOrUpdate during download parsing. UpdateBars adopts the stored list when
		/// there is one, so the caller appends to the same list the dictionary holds.
		/// </summary>
		private sealed class BarListHolder
		{
			public List<Bar> Bars;

			internal List<Bar> UpdateBars(string key, List<Bar> existing)
			{
				if (existing != null)
				{
					Bars = existing;
				}
				return Bars;
			}

			static BarListHolder()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}

		/// <summary>
		/// Holds one volatility file path for delayed deletion. Each ImportPair call creates its
		/// own instance, so parallel calls do not share it.
		/// </summary>
		private sealed class FileCleanup
		{
			public string FilePath;

			internal void Delete()
			{
				if (HedgeSettingsForm.IsValidPath<string>(FilePath, 366, 'Š'))
				{
					File.Delete(FilePath);
				}
			}

			static FileCleanup()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}
	}
}
