/*
 * Keeps a live bar series for one chart symbol, fed by a data feed's quotes. The constructor
 * copies the selection and series, works out a display precision from the symbol's minimum tick
 * and registers the instance in a static list. Subscribe and ReleaseReference count users in the
 * tick state's Position. The first non-analysis Subscribe hooks the feed's quote event, and a
 * count of zero disposes the instance, which unhooks it, unsubscribes it and removes it from the
 * list. Each accepted quote passes time-window, session and price checks in OnQuoteReceived, is
 * folded into the series by BuildBars and then sets the signal event.
 */
using System;
using System.Collections.Generic;
using calneVo;
using System.Windows.Forms;
using DataFeed;
using SymbolManagerConnector;
using zalneBex;
using lorriTix.Resources.Controls;

namespace App.Charting
{
	sealed class ChartFeedSubscriber : IDisposable
	{
		/// <summary>
		/// Holds each instance whose constructor got through its try block; ReleaseResources
		/// removes entries and DisposeAll walks it.
		/// </summary>
		public static List<ChartFeedSubscriber> Instances;
        readonly IDataFeed Datafeed;
		public BarSerie barSeries;
        /// <summary>
        /// Set after each quote that reaches BuildBars; being manual-reset, it stays signaled until
        /// reset.
        /// </summary>
        public System.Threading.ManualResetEvent signal;
		
		public int Precision;
		
		bool Subscribed;
		public double minTick;
		
		public ChartSelection selection;
		/// <summary>
		/// Position is the reference count, Timestamp the start of the bar in progress, Index the
		/// count of appended bars, Tick the last accepted quote and Symbol a status text.
		/// </summary>
		ctlSpreadViewStrategy_it.TickState state;

        static ChartFeedSubscriber()
        {
            Instances = new List<ChartFeedSubscriber>();
        }

        public ChartFeedSubscriber(IDataFeed datafeed, ChartSelection selection, BarSerie spreadserie)
		{
			state = new ctlSpreadViewStrategy_it.TickState();
			state.Symbol = string.Empty;
			
			try
			{
				
				this.Datafeed = datafeed;
				this.selection = new ChartSelection(selection);
				this.barSeries = new BarSerie(spreadserie, false);
				
				this.state.Timestamp = DateTime.Now;
                this.signal = new System.Threading.ManualResetEvent(false);
                this.state.Index = 0;
				if(this.Datafeed != null)	
				{
				if(this.barSeries != null)
				{
				if(selection != null)
				{
					
					minTick = Datafeed.GetMinTick(selection.SymbolSelection, spreadserie.GetLastPrice());
					double prod = 0;
					
					Precision = 0; 
					
					// Raises the power of ten until minTick times it has no fraction above 1e-7.
					// For minTick 0.25, 0.25 and 2.5 keep fractions but 25 does not, so Precision
					// is 2. If no power up to 15 fits, Precision ends at 16.
					while(Precision <= 15)
					{
						prod = minTick * Math.Pow(10d, Precision);
						int i = (int) prod;
						
						if(!(prod - i > .0000001))
							break;
						Precision++;
						            
					}
				}
				}
				}
				
				// Reached only when nothing above threw, so a failed construction leaves the
				// object out of Instances.
				ChartFeedSubscriber.Instances.Add(this);
				
			}
			catch(Exception exc)
			{
				Logger.Overspread.Error (exc);
			}
		}
		public int GetPosition()
		{
			return state.Position;
		}
        void setState(int ticks)
        {
            state.Position = ticks;
        }
        private void setStatePrev(Tick tick)
        {
            lock (this)
            {
                state.Tick = tick;
            }
        }
		public void Dispose()
		{
			ReleaseResources(true);
		}
		/// <summary>
		/// Only a true argument releases anything. The handler is unhooked before the symbol is
		/// unsubscribed, and nulling the selection makes any later OnQuoteReceived call return
		/// early.
		/// </summary>
		public void ReleaseResources(bool disposing)
		{
			if(!disposing)
				return;
			
			if(this.Datafeed != null)
			{
                this.Datafeed.OnNewQuote -= new NewQuoteHandler(OnQuoteReceived);
				
				if (this.selection != null)
				{
					this.Datafeed.UnSubscribe (selection.SymbolSelection);
				}
			}
		
			if(this.signal != null)
			{
				this.signal.Dispose();
				this.signal = null;
			}
		
			this.selection = null;
		
			this.barSeries = null;

			if(ChartFeedSubscriber.Instances.Contains(this))
			{
				ChartFeedSubscriber.Instances.Remove(this);
			}
		}
		
		public static void DisposeAll()
		{
			try
			{
				// Works on a copy because Dispose removes items from Instances, and changing a
				// List while foreach walks it throws. Only instances with no remaining references
				// are disposed.
				List<ChartFeedSubscriber> items = new List<ChartFeedSubscriber>(Instances);
				foreach(object o in items)
				{
					if((o as ChartFeedSubscriber).GetPosition() <= 0)
						(o as ChartFeedSubscriber).Dispose();
				}
				
			}
			catch(System.Exception e)
			{
				Logger.Overspread.Error (e);
			}
		}
		
		public void Subscribe(bool isAnalysis)
		{
			try
			{
				// On the first reference the bar clock starts at the last bar's date, or at now
				// for an empty series.
				if(GetPosition() == 0)
				{
					if(barSeries != null && barSeries.Count > 0)
						state.Timestamp = barSeries.GetLastItem().Date;
					else
						state.Timestamp = DateTime.Now;
				}
				
				int c = GetPosition()+1;
                setState(c);

				// The feed subscription and handler are added once per instance; analysis users
				// only raise the count. Subscribed becomes true even without a data feed.
				if(!isAnalysis && !Subscribed)
				{
					if(this.Datafeed != null)
					{
						this.Datafeed.Subscribe(selection.SymbolSelection,true,true);
				    	this.Datafeed.OnNewQuote += new NewQuoteHandler(OnQuoteReceived);
					}
				
					this.Subscribed = true;
				}
				
			}
			catch(Exception e)
			{
				Logger.Overspread.Error (e);
			}
		}
		/// <summary>
		/// Counterpart of Subscribe: two Subscribe calls then two ReleaseReference calls take
		/// Position through 1, 2, 1, 0, and the last call disposes.
		/// </summary>
		public void ReleaseReference()
		{
			try
			{
				int c = GetPosition() - 1;
                setState(c);
				
				if(GetPosition() <= 0)
				{
					Dispose();
				}
			}
			catch(Exception e)
			{
				Logger.Overspread.Error (e);
			}
		}
		protected void BuildBars(Tick tick, BarSerie serie, ChartSelection selection, ref DateTime dtRef)
		{
			try
			{
				if(tick == null || serie == null || selection == null)
				{
					state.Symbol = "cointegration analysis: " + "no data";
					return;
				}
				
				// Any tick with a set time is restamped with the local clock, so bar timing
				// follows receipt time.
				if (tick.Time > DateTime.MinValue)
					tick.Time = DateTime.Now;
				
				if(selection.FilterData)
				{
					TimeSpan filterDataFrom = selection.FilterDataFrom.TimeOfDay; 
	                TimeSpan filterDataTo = selection.FilterDataTo.TimeOfDay; 
				
					TimeSpan ticktime_jumpback = tick.Time.TimeOfDay;

					// A window whose end time is earlier than its start crosses midnight, so a day
					// is added to the end, as in the tick handler below.
					if (filterDataTo < filterDataFrom)
						filterDataTo = filterDataTo.Add(TimeSpan.FromDays(1d));
				
					if(ticktime_jumpback < filterDataFrom)
					{
						state.Symbol = "cointegration analysis: " + "Z-Score is filtered";
						return;
					}
				
					if (ticktime_jumpback > filterDataTo)
					{
						state.Symbol = "cointegration analysis: " + "Z-Score is filtered";
						return;					
					}
				}
				
				// dtRef is the start of the bar in progress. A later tick closes that bar and
				// opens a new one; otherwise the tick updates the current bar's high, low, close
				// and summed volume.
				bool processnewprice = tick.Time > dtRef;
				
				BarInterface last = serie.GetLastItem();

				Bar bar = new Bar(dtRef,
				                  processnewprice ? tick.Price : last.Open,
				                  processnewprice ? tick.Price : Math.Max(last.High, tick.Price),
				                  processnewprice ? tick.Price : Math.Min(last.Low, tick.Price),
				                  tick.Price,
				                  processnewprice ? tick.TradeVolume : last.Volume + tick.TradeVolume);
	            if (processnewprice)
				{
					int interval = selection.GetPeriodicity();
					
					last.Date = dtRef;
					serie.EditLast(last);
						
				    // Steps dtRef by the periodicity in seconds until it reaches the tick time.
				    // With dtRef 10:00:00, interval 60 and a tick at 10:02:30, it passes 10:01 and
				    // 10:02 and stops at 10:03:00, the new bar's date, while the closed bar keeps
				    // 10:00:00.
				    while (dtRef < tick.Time)
					{
					    dtRef = dtRef.AddSeconds(interval);
					}
					
				    bar.Date = dtRef;
				    serie.Append(bar); 
					
					lock(this)
					{
						state.Index++;
					}
				}
				else
				{
					serie.EditLast(bar);
				}
			}
			catch(Exception e)
			{
				Logger.Overspread.Error(e);
			}
		}
		
		protected void OnQuoteReceived(Tick tick)
		{
			try
			{
				if(tick == null)
					return;
				
				if(Datafeed == null) 
					return;
				
				if(selection == null) 
					return;
				
				if(selection.SymbolSelection == null)
					return;
				
				if(selection.SymbolSelection == tick.SymbolSelection)
				{
				}
				else
				{
					return;
				}
				
				// The feed's time is only used to drop quotes that have no time. From here on, the
				// local clock drives the window and session checks.
				DateTime api = tick.Time;
				
				if(api == DateTime.MinValue)
					return;
				
				api = DateTime.Now;
				
				TimeSpan apiTime = api.TimeOfDay;
				
				// The user window applies only when both ends are real dates; an end earlier than
				// the start is treated as crossing midnight.
				if(selection.FilterData
				   && selection.FilterDataFrom != DateTime.MinValue && selection.FilterDataFrom != DateTime.MaxValue
				   && selection.FilterDataTo != DateTime.MinValue && selection.FilterDataTo != DateTime.MaxValue)
				{
					TimeSpan filterDataFrom = selection.FilterDataFrom.TimeOfDay; 
					TimeSpan filterDataTo = selection.FilterDataTo.TimeOfDay;
					
					if(filterDataTo < filterDataFrom)
						filterDataTo = filterDataTo.Add(TimeSpan.FromDays(1d));
					
					if(apiTime < filterDataFrom)
					{
						return;
					}
					
					if(apiTime > filterDataTo)
					{
						return;
					}
				}
			
				// When chosen, today's session for the symbol's markets must also contain the
				// time. A session with unset ends lets the quote through.
				if(selection.DatafeedTradingHours)
				{
					DateTime sessionstart;
					DateTime sessionend;
					SymbolManagerConnector.Connection.GetTodayTimeSession(this.selection.SymbolSelection.MarketIDs, api, out sessionstart, out sessionend);
				
					if(sessionstart != DateTime.MinValue && sessionstart != DateTime.MaxValue
					   && sessionend != DateTime.MinValue && sessionend != DateTime.MaxValue)
					{
						TimeSpan filterDataFrom = sessionstart.TimeOfDay;
						TimeSpan filterDataTo = sessionend.TimeOfDay;

						if(filterDataTo < filterDataFrom)
						{
							filterDataTo = filterDataTo.Add(TimeSpan.FromDays(1d));
						}
					
						if(apiTime < filterDataFrom)
						{
							return;
						}
					
						if(apiTime > filterDataTo)
						{
							return;
						}
					}
				}
				
				// With bid/ask pricing the price becomes the midpoint, and a missing side is taken
				// from the cached snapshot: bid 99.5 and ask 100.5 give 100. If either side stays
				// invalid, the tick's own price is kept.
				if(selection.SymbolSelection.UseBidAskForRealtime)
				{
					Tick tsKQT = DataFeed.TickCache.GetCurrentSnapshot(selection.SymbolSelection);

					double ask = tick.AskPrice.IsValidPrice() ? tick.AskPrice : tsKQT.AskPrice;
					double bid = tick.BidPrice.IsValidPrice() ? tick.BidPrice : tsKQT.BidPrice;
					if (ask.IsValidPrice() && bid.IsValidPrice())
					{
						tick.Price = (ask + bid) / 2;
					}
				}
				
				// Zero, negative or near-zero prices are dropped before any state or bar changes.
				if(tick.Price < double.Epsilon)
					return;

				setStatePrev(tick);
				
				// Timestamp is passed by reference so BuildBars advances the bar clock in place.
				BuildBars(tick, barSeries, selection, ref this.state.Timestamp);

				if(signal != null)
					signal.Set();

			}
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
		}
	}
}
