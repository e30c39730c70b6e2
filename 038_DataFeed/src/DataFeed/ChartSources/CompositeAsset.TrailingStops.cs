/*
 * Trailing-stop handling, quote requests, broker-cost totals and an order-quantity capability
 * check for a chart source built from several single-asset sources, which are the keys of
 * assetCounts. The trailing stop is set by AddTrailingStop, then moved by ChangeTrailingStop and
 * reset by ClearTrailingStop. Each public method catches any exception, logs it and returns false
 * or 0.
 */
using App.Charting;
using calneVo;
using zalneBex;
using DataFeed.Selections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataFeed.ChartSources
{
	public partial class CompositeAsset : IChartSource
	{
		/// <summary>
		/// Refuses while a stop is already valid. Needs a usable last price, or failing that the
		/// bid/ask average, plus an open position with nonzero quantity and a valid average price.
		/// That price is only checked; the stop is placed at the average price offset by amount
		/// divided by the multiplier.
		/// </summary>
		public override bool AddTrailingStop(double amount, double risk)
		{
			try
			{
				if (trailingStop.IsValid())
				{
					return false;
				}

				object snapshot = GetRealTimeSnapshot();
				if (snapshot == null)
				{
					return false;
				}

				double last = (snapshot as Tick).TryGetLast();

				if (FrmSelectDatafeedMultiple.IsInvalidValue(last, 'Ȩ', 543) ||
					Properties.Resources.IsInfiniteValue(last, '?', 'I'))
				{
					last = (snapshot as Tick).TryGetBidAskAverage();
				}

				if (FrmSelectDatafeedMultiple.IsInvalidValue(last, 'Û', 236) ||
					Properties.Resources.IsInfiniteValue(last, '\u0080', 'ö'))
				{
					return false;
				}

				OpenPosition position = GetOpenPosition();
				if (position == null || position.Quantity == 0)
				{
					return false;
				}

				if (FrmSelectDatafeedMultiple.IsInvalidValue(position.AveragePrice, 'Õ', 226) ||
					Properties.Resources.IsInfiniteValue(position.AveragePrice, 'σ', 'ε'))
				{
					return false;
				}

				double multiplier = GetMultiplier();
				if (!ControlHelper.ValidatePrice(multiplier, 424, 451))
				{
					return false;
				}

				// Example: amount 100 and multiplier 50 give an offset of 2, so a long position
				// averaged at 10 gets 12 and a short one gets 8.
				double amountConverted = amount / multiplier;
				// The offset's sign follows the position side: added for long quantities,
				// subtracted for short ones.
				if (position.Quantity > 0)
				{
					trailingStop.LastOrderPrice = position.AveragePrice + amountConverted;
				}
				else
				{
					trailingStop.LastOrderPrice = position.AveragePrice - amountConverted;
				}

				trailingStop.Amount = amount;
				trailingStop.RiskPercent = risk;

				return true;
			}
			catch (Exception eer)
			{
				Logger.Main.Error(eer);
				return false;
			}
		}

		/// <summary>
		/// Only moves an already valid stop, and only while barSeries has a value. Otherwise it
		/// returns false and leaves the stop untouched.
		/// </summary>
		public override bool ChangeTrailingStop(double portfolioQty, double orderPrice)
		{
			try
			{
				if (barSeries.Value != null && trailingStop != null)
				{
					if (trailingStop.IsValid())
					{
						trailingStop.LastOrderPrice = orderPrice;
						return true;
					}
				}
				return false;
			}
			catch (Exception eer)
			{
				Logger.Main.Error(eer);
				return false;
			}
		}

		/// <summary>
		/// Returns true whenever a stop object exists, whether or not it held a valid stop before.
		/// </summary>
		public override bool ClearTrailingStop()
		{
			try
			{
				if (trailingStop != null)
				{
					trailingStop.Clear();
					return true;
				}
				return false;
			}
			catch (Exception eer)
			{
				Logger.Main.Error(eer);
				return false;
			}
		}

		/// <summary>
		/// Forwards the request to every constituent source, skipping null keys. The count values
		/// are not read.
		/// </summary>
		public override void QuoteRequest()
		{
			try
			{
				if (assetCounts == null)
				{
					return;
				}

				SingleAssetChartSource key;

				foreach (KeyValuePair<SingleAssetChartSource, int> instr in assetCounts)
				{
					key = instr.Key;
					if (key == null)
					{
						continue;
					}

					key.QuoteRequest();
				}
			}
			catch (Exception eer)
			{
				Logger.Main.Error(eer);
			}
		}

		/// <summary>
		/// Sums each constituent's cost for its own share of the order. The quantity is scaled by
		/// that source's GetSymbolSelection(), so quantity 3 with a selection of 2 prices 6 units.
		/// </summary>
		public override double CalculateBrokerCostsPerTrade(double quantity, double price)
		{
			double ret;

			try
			{
				if (assetCounts == null)
				{
					ret = 0;
				}
				else
				{
					ret = 0;

					foreach (KeyValuePair<SingleAssetChartSource, int> instr in assetCounts)
					{
						SingleAssetChartSource s = instr.Key;
						if (s == null)
						{
							continue;
						}

						object snapshot = s.GetRealTimeSnapshot();
						double pricetouse = (snapshot as Tick).TryGetLast();
						// If the last price fails validation, the bid/ask average is used for this
						// constituent.
						if (!ControlHelper.ValidatePrice(pricetouse, 57, 82))
						{
							pricetouse = (snapshot as Tick).TryGetBidAskAverage();
						}

						double thisprice = s.CalculateBrokerCostsPerTrade(s.GetSymbolSelection() * quantity, pricetouse);
						ret += thisprice;
					}
				}
			}
			catch (Exception eer)
			{
				// Any exception discards the partial sum and reports 0.
				Logger.Main.Error(eer);
				ret = 0;
			}

			return ret;
		}

		/// <summary>
		/// True only when the selection has at least one asset and each asset resolves to a feed
		/// flagged NonIntegerQuantityOrders. The first asset that fails ends the loop with false.
		/// </summary>
		public override bool NonIntegerOrdersQuantity()
		{
			bool nonIntegerNotPresent;

			try
			{
				if (selection == null || selection.Assets == null ||
					selection.Assets.Count < 1)
				{
					nonIntegerNotPresent = false;
				}
				else
				{
					nonIntegerNotPresent = true;

					foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset in selection
						.Assets)
					{
						if (asset.Key == null)
						{
							nonIntegerNotPresent = false;
							break;
						}

						// The orders symbol takes precedence; the data symbol is used only when no
						// orders symbol is set.
						object assetSelection = asset.Key.OrdersSymbol ?? asset.Key.DataSymbol;
						if (!(assetSelection is SymbolSelection))
						{
							nonIntegerNotPresent = false;
							break;
						}

						IDataFeed f = AvailableDataFeeds.GetBySymbolSelection(assetSelection as SymbolSelection);
						if (f == null)
						{
							nonIntegerNotPresent = false;
							break;
						}

						if (!f.CONFIG.Features.HasFlag(DatafeedFeatures.NonIntegerQuantityOrders))
						{
							nonIntegerNotPresent = false;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Main.Error(e);
				nonIntegerNotPresent = false;
			}

			return nonIntegerNotPresent;
		}
	}

}
