/*
 * Builds portfolio securities from Bloomberg option-series snapshots and decides whether a ticker
 * matches any imported rates header. CreateSecurityByLeg turns a snapshot into a stock and
 * registers it with the strategy context. CreateCash turns a snapshot into a call or put warrant
 * and attaches it to the underlying. Both return null when any guard fails. The generic helpers at
 * the end each set or read one property on a strategy, control, projection or chart object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;

namespace PortfolioCharts
{
	internal sealed partial class BloombergUnderlyingFactory : SecurityBuilder
	{
		private readonly BloombergStrategyImporter headerCache = new BloombergStrategyImporter();

		/// <summary>
		/// Runs once, before the first use of this type, so the resolver is in place before any
		/// factory method executes.
		/// </summary>
		static BloombergUnderlyingFactory()
		{
			BloombergCurrencyForm.EnsureResourceResolver();
		}

		/// <summary>
		/// Returns null unless the context is non-null and not locked, the snapshot and underlying
		/// are non-null, and the underlying is not disposed. Only then is a stock named after the
		/// snapshot label built and added to the context.
		/// </summary>
		public override Security CreateSecurityByLeg(ref StrategyContext context, ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
		{
			if (context != null)
			{
				if (!frmHedgeSettings.IsLocked<StrategyContext>(context, 54, 60) && snapshot != null)
				{
					if (underlying != null)
					{
						if (!VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'ǭ', 'ǜ'))
						{
							SymbolSelection selection = new SymbolSelection();
							SetSymbolName<SymbolSelection, string>(selection, snapshot.Label, 'ɮ', 'Ʌ');
							selection.LotSize = 1.0;
							// The point value is derived from the snapshot's underlying price, not
							// from the underlying security's own fields.
							selection.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 106, 103);
							selection.ImportTicker = snapshot.Label;

							UnderlyingStock stock = new UnderlyingStock();
							BloombergCurrencyForm2.SetSecurityName<string, Security>(stock, snapshot.Label, 'Ξ', 958);
							ChartAccess.SetSymbol<Security, SymbolSelection>(stock, selection, 536, 'ȣ');
							stock.AbortDownloadThread();
							// Eight decimal digits and a minimum tick of 1E-08 agree: one tick is
							// exactly the last displayed digit, 0.00000001.
							stock.SetFixedPriceDecimalDigits(8);
							stock.SetFixedMinTick(1E-08);
							context.AddSecurity(stock);
							return stock;
						}
						return null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a WarrantCall or WarrantPut rather than a cash security. It returns null for a
		/// missing or disposed underlying, a null snapshot, series NONE, a non-numeric dividend or
		/// price, or a last trade date on or before the reference date.
		/// </summary>
		public override Security CreateCash(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
		{
			DateTime referenceDate;
			string format;
			string name;
			Option option;

			if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'r', 'C') || snapshot == null)
			{
				return null;
			}
			if (snapshot.Series == OptionSeries.NONE)
			{
				return null;
			}
			referenceDate = CharConverter.GetReferenceDate('\u0005', 117);
			if (!ctlGreeksHistogram.IsValidNumber(snapshot.Dividend, 236, 190) || !ctlGreeksHistogram.IsValidNumber(snapshot.UnderlyingPrice, 683, 761))
			{
				return null;
			}
			if (ctlCommitmentPieChart.IsOnOrBefore(snapshot.LastTradeDate, referenceDate, 317, 'ĝ'))
			{
				return null;
			}

			format = PortfolioChartControl2.DecodeString(1773930874, 7, '\t', null);
			// When the underlying shows decimals, a token in the format is replaced by '#'
			// repeated digits+1 times. For example, 2 digits yields "###".
			if (JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'Ƈ', 481) > 0)
			{
				format = frmHedgeSettings.ReplaceText<string, string, string>(format, AttributeReader.DecodeString('\u008D', 6, typeof(AlertsPartControl), 1188598175), new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'ɠ', 518) + 1), 851, 792);
			}

			// Any series other than CALL, once NONE is excluded above, is treated as a put.
			if (snapshot.Series == OptionSeries.CALL)
			{
				name = SuspendedStrategy.FormatText<string, object, object>(PortfolioView2.DecodeString(8, 8, 14, 499292399), snapshot.Dividend.ToString(format, ctlStrategiesGrid.GetCulture(875, '͵')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011336, null, 0, typeof(GallalorImport.Helper)), 877, 879), 354, 313);
				option = new WarrantCall();
			}
			else
			{
				name = SuspendedStrategy.FormatText<string, object, object>(ColorReader.DecodeString(typeof(GallalorImport), 6, 1, 1164517693), snapshot.Dividend.ToString(format, ctlStrategiesGrid.GetCulture(793, '̇')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011342, null, 6, typeof(PortfolioChartControl)), 304, 306), 68, 31);
				option = new WarrantPut();
			}

			SymbolSelection selection = new SymbolSelection();
			SetSymbolName<SymbolSelection, string>(selection, name, '͐', 'ͻ');
			selection.LotSize = 1.0;
			// Math.Abs keeps the point value non-negative even if the snapshot price is negative.
			selection.PointValue = Math.Abs(snapshot.UnderlyingPrice);
			selection.ImportTicker = snapshot.Label;

			option.Name = name;
			// The strike is the snapshot's Dividend value, the same number formatted into the name
			// above.
			option.Strike = snapshot.Dividend;
			// The option's underlying price comes from the underlying's Last value, while the
			// point value uses the snapshot price.
			option.UnderlyingPrice = underlying.Last;
			option.ExpiryDate = snapshot.LastTradeDate;
			option.Symbol = selection;
			option.SetFixedPriceDecimalDigits(8);
			option.SetFixedMinTick(1E-08);
			// The option is passed by reference, so AddOption may replace the instance returned on
			// the next line.
			underlying.AddOption(ref option);
			return option;
		}

		public override bool TryAddImport(ref HashSet<string> imports, DbBloombergData data)
		{
			// Delegates wholly to the shared importer, passing false for its flag.
			return SecurityImporterBase.ImportBloombergData(ref imports, false, data);
		}

		/// <summary>
		/// Returns true as soon as one rates header's regex matches the ticker. It returns false
		/// for null data, missing headers, or no match.
		/// </summary>
		public override bool IsImportable(string ticker, DbBloombergData data)
		{
			if (data != null)
			{
				if (StringHelpers.GetRatesHeaders<DbBloombergData>(data, 449, 'ǜ') != null)
				{
					DbBloombergRatesHeader[] headers = StringHelpers.GetRatesHeaders<DbBloombergData>(data, 569, 'Ȥ') as DbBloombergRatesHeader[];

					for (int i = 0; i < headers.Length; i++)
					{
						// The type pattern skips null entries in the header array.
						if (headers[i] is DbBloombergRatesHeader header)
						{
							if (OptionsDialog.GetRegex<DbBloombergRatesHeader>(header, 954, 'ϫ') != null)
							{
								if (BloombergImportApplier.MatchesPattern<Regex, string>(OptionsDialog.GetRegex<DbBloombergRatesHeader>(header, 275, 'ł'), ticker, 1009, 910))
								{
									return true;
								}
							}
						}
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Each helper from here sets or reads exactly one property or calls one method. The key
		/// and check arguments are not read.
		/// </summary>
		internal static void SetSuspended<T0>(T0 context, bool suspended, int key, char check) where T0 : StrategyContext
		{
			context.Suspended = suspended;
		}

		internal static void SetLocation<T0>(T0 control, Point location, char check, int key) where T0 : Control
		{
			control.Location = location;
		}

		internal static float GetZoom<T0>(T0 projection, char check, int key) where T0 : Nevron.GraphicsCore.NProjection
		{
			return projection.Zoom;
		}

		internal static void SetDockedToChartArea<T0, T1>(T0 title, T1 chartArea, int key, char check) where T0 : Title where T1 : class
		{
			// The double cast throws InvalidCastException if chartArea is not a string.
			title.DockedToChartArea = (string)(object)chartArea;
		}

		internal static void InvalidateChart<T0>(T0 chart, char check, int key) where T0 : Chart
		{
			chart.Invalidate();
		}

		internal static void SetBorderWidth<T0>(T0 item, int width, char check, short key) where T0 : LegendItem
		{
			item.BorderWidth = width;
		}

		internal static int AddLegendCell<T0, T1>(T1 cells, LegendCellType cellType, T0 text, ContentAlignment alignment, char check, short key) where T0 : class where T1 : LegendCellCollection
		{
			// Returns the index that LegendCellCollection.Add assigns to the new cell.
			return cells.Add(cellType, (string)(object)text, alignment);
		}

		internal static void SetTextOrientation<T0>(T0 axis, TextOrientation orientation, short key, char check) where T0 : Axis
		{
			axis.TextOrientation = orientation;
		}

		internal static void SetAxisTitle<T0, T1>(T1 axis, T0 title, short key, int check) where T0 : class where T1 : Axis
		{
			axis.Title = (string)(object)title;
		}
	}
}
