/*
 * Chart data source for a single symbol that keeps two selections: the chart selection used for
 * data and a separate symbol selection used for orders. Tick, rounding and price-step queries go
 * to the data feed registered for the current symbol. ChangeSettings validates new settings, stops
 * any running subscription, applies the new settings and restarts only if history had been running
 * before. Most methods catch exceptions, log them and return a fallback value instead of throwing.
 */
using calneVo;
using zalneBex;
using beeUI;
using System;
using System.Windows.Forms;

namespace DataFeed.ChartSources
{
	public partial class SingleAsset : IChartSource
	{
		private static readonly PeriodicityPair defaultPeriodicity;

		private BarSerie barSerie;

		private readonly ThreadSafeBool processingFlag = new ThreadSafeBool(false);

		private readonly ChartTrailingStop trailingStop = new ChartTrailingStop();

		/// <summary>
		/// Its Identifier is set once in the constructor and is what GetID returns.
		/// </summary>
		private FrmConfirmCancelOrders.OrderTicket cancelOrdersState;

		protected internal bool m_askOrderConfirmation = true;

		protected internal Guid m_historicalContextID = Guid.Empty;

		public ChartSelection Selection => base.Selection2;

		public SymbolSelection OrdersSymbol => Symbols;

		internal ChartSourceAssetElement GetAssetElement()
		{
			return BuildAssetElement();
		}

		public SingleAsset(ChartSelection selection, SymbolSelection ordersSymbol)
		{
			// Each new instance, clones included, gets its own fresh ID.
			cancelOrdersState.Identifier = Guid.NewGuid();
			cancelOrdersState.Active = new ThreadSafeBool(false);
			base.Selection2 = selection;
			Symbols = ordersSymbol;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !disposedValue)
			{
				// The subscription is stopped while the selections are still set. The
				// disposedValue flag turns repeated calls into no-ops.
				StopAndUnsubscribe();
				base.Selection2 = null;
				Symbols = null;
				barSerie = null;
				disposedValue = true;
			}
		}

		public override object Clone()
		{
			try
			{
				// The clone receives the same selection objects, not copies. It carries over only
				// the confirmation flag, gets a new ID and starts with no bar series and no
				// running subscription.
				return new SingleAsset(base.Selection2, Symbols)
				{
					m_askOrderConfirmation = m_askOrderConfirmation
				};
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return null;
			}
		}

		public bool ChangeSettings(ChartSourceAssetElement symbolSettings, PeriodicityPair timeframe, int barsCount)
		{
			try
			{
				if (base.Selection2 == null)
				{
					base.Selection2 = new ChartSelection();
				}
				// Bar counts from 3 to 65536 inclusive are accepted. For example, 2 returns false
				// before anything is stopped.
				if (symbolSettings == null || symbolSettings.DataSymbol == null || timeframe == null || barsCount < 3 || barsCount > 65536)
				{
					return false;
				}
				// This is read before stopping, so that only a chart that was already running gets
				// restarted.
				bool result = IsHistoryActive();
				StopAndUnsubscribe();
				base.Selection2.SymbolSelection = symbolSettings.DataSymbol;
				Symbols = symbolSettings.OrdersSymbol;
				if (symbolSettings.FilterData)
				{
					// Only the date part is kept. With FromTime 09:30 and ToTime 16:00, the filter
					// window runs from 09:30 to 16:00 on that date.
					DateTime timestamp = OpenInterestDistribution.BuildTimestamp(501, 498);
					DateTime value = timestamp.Date;
					base.Selection2.FilterDataFrom = value.Add(symbolSettings.FromTime);
					base.Selection2.FilterDataTo = value.Add(symbolSettings.ToTime);
					base.Selection2.FilterData = true;
				}
				else
				{
					base.Selection2.FilterData = false;
				}
				bool flag = SetTimeFrame(timeframe);
				// The plain &= still runs SetBarsCount when SetTimeFrame has failed. The combined
				// result is returned whether or not a restart happened.
				flag &= SetBarsCount(barsCount);
				if (result && flag)
				{
					SubscribeAndStart();
				}
				return flag;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return false;
			}
		}

		public override Guid GetID()
		{
			return cancelOrdersState.Identifier;
		}

		public override double GetMultiplier()
		{
			try
			{
				SymbolSelection symbolSelection = GetSymbolSelection();
				if (symbolSelection == null)
				{
					return 1.0;
				}
				// For example, a point value of 50 with a lot size of 1 gives 50.
				return symbolSelection.PointValue * symbolSelection.LotSize;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return 1.0;
			}
		}

		public override int GetDecimalDigits()
		{
			try
			{
				double num = GetMinimumTick(double.NaN);
				if (base.Selection2 != null && base.Selection2.SymbolSelection != null)
				{
					if (base.Selection2.SymbolSelection.UseBidAskForRealtime)
					{
						// With bid/ask realtime, the tick is halved before the digits are
						// resolved, so 0.25 becomes 0.125.
						num *= 0.5;
					}
				}
				return MultiLegOrderRequest.ResolveDecimalDigits(num, 477, 462);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return 3;
			}
		}

		public override double GetMinTick(double price = double.NaN)
		{
			return GetMinimumTick(price);
		}

		public override double RoundTick(double price)
		{
			try
			{
				SymbolSelection symbolSelection = GetSymbolSelection();
				if (symbolSelection == null)
				{
					return price;
				}
				// When there is no symbol, no feed or an exception, the price comes back
				// unchanged. GetNextTick and GetPrevTick follow the same pattern.
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
				if (dataFeed == null)
				{
					return price;
				}
				double minTick = dataFeed.GetMinTick(symbolSelection, price);
				return ChartOrderParameters.RoundToTick(price, minTick, 920, 'ϭ');
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return price;
			}
		}

		public override double GetNextTick(double price)
		{
			try
			{
				SymbolSelection symbolSelection = GetSymbolSelection();
				if (symbolSelection == null)
				{
					return price;
				}
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
				if (dataFeed == null)
				{
					return price;
				}
				return dataFeed.GetNextTick(symbolSelection, price);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return price;
			}
		}

		public override double GetPrevTick(double price)
		{
			try
			{
				SymbolSelection symbolSelection = GetSymbolSelection();
				if (symbolSelection == null)
				{
					return price;
				}
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
				if (dataFeed == null)
				{
					return price;
				}
				return dataFeed.GetPrevTick(symbolSelection, price);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return price;
			}
		}

		public override bool IsValidPrice(double? price)
		{
			if (!price.HasValue)
			{
				// A missing price is always treated as invalid.
				return false;
			}
			return ControlHelper.ValidatePrice(price.Value, 577, 554);
		}

		public override bool Start()
		{
			return SubscribeAndStart();
		}

		public override bool Stop()
		{
			return StopAndUnsubscribe();
		}
	}
}
