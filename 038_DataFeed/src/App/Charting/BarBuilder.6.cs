/*
 * Looks up bar builders by chart id and tracks one chart's history entry. Static helpers scan the
 * shared Sessions dictionary, stop at the first builder whose entries contain the chart id, and
 * read or change that builder's last update, bar count or symbol name. An empty id returns at
 * once, and exceptions are logged and swallowed. The static constructor prepares exchange sessions
 * before it creates the dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using zalneBex;
using DataFeed;

namespace App.Charting
{
	internal sealed partial class BarBuilder
	{
		internal sealed partial class HistoryEntry
		{
			private          bool                IsComplete ;
			private          bool                isClosed   ;
			private          Guid                SeriesId   = Guid.Empty;
			private          BarSerie            Series     ;
			private readonly ChartSelection      selection  ;
			private          DateTime            startTime  = DateTime.MinValue;
			private          int                 Position   = 3;
			private readonly ThreadSafeDouble    lastPrice  = new ThreadSafeDouble( double.NaN );
			private readonly ThreadSafeDouble    askPrice   = new ThreadSafeDouble( double.NaN );
			internal         int                 count      ;
			private          ControlBinder.ChartState Context ;

			public Guid GetId()
			{
				return SeriesId;
			}

			public ProfitLossPrice GetPriceSource()
			{
				return Context.PriceSource;
			}

			public ChartSelection GetSelection()
			{
				return selection;
			}

			public BarSerie GetSeries()
			{
				return Series;
			}

			public HistoryEntry( Guid chartID, ChartSelection selection, BarSerie barSeries, HistoryContextEvents events, DateTime tick )
			{
				// Set before the try block so that LAST stays the price source when the selection
				// or its symbol selection is null.
				Context.PriceSource = ProfitLossPrice.LAST;

				try
				{
					SeriesId        = chartID   ;
					this.selection  = selection ;
					Series          = barSeries ;
					startTime       = tick      ;

					if ( selection != null )
						if ( selection.SymbolSelection != null )
						Context.PriceSource = selection.SymbolSelection.UseBidAskForRealtime ? ProfitLossPrice.BID_ASK : ProfitLossPrice.LAST;

					// Mode is set to 1 only for BID_ASK; with LAST it keeps its default.
					if ( Context.PriceSource != ProfitLossPrice.LAST ) Context.Mode = 1;

					Context.Events = events;
				}
				catch ( Exception e )
					{
						Logger.Main.Error( e );
					}
			}
		}

		#pragma warning disable IDE0051
		static BarBuilder()
		{
			// Exchange sessions are initialized first, before any builder can be registered in
			// Sessions.
			ExchangeSessionsCollection.Init();
			Sessions = new ConcurrentDictionary<string, BarBuilder>();
		}
		#pragma warning restore IDE0051

		public static DateTime GetLastUpdate( Guid chartID )
		{
			try
			{
				if ( chartID == Guid.Empty ) return DateTime.MinValue;

				// Enumerating a ConcurrentDictionary does not throw if other threads change it,
				// but the order is not fixed, so a chart id held by several builders may match any
				// of them.
				foreach ( KeyValuePair<string, BarBuilder> keyValuePair in Sessions )
					{
						if ( keyValuePair.Value == null ) continue;

						if ( keyValuePair.Value.entries.ContainsKey( chartID ) is false ) continue;

						return keyValuePair.Value.LastUpdate();
					}
			}
			catch ( Exception e )
				{
					Logger.Main.Error( e );
				}

			// Also the result when no builder holds the id or when an exception was logged.
			return DateTime.MinValue;
		}

		public static void UpdateBarsCount( Guid chartID, int barCount )
		{
			try
			{
				if ( chartID == Guid.Empty ) return;

				foreach ( KeyValuePair<string, BarBuilder> keyValuePair in Sessions )
					{
						if ( keyValuePair.Value == null ) continue;

						if ( keyValuePair.Value.entries.ContainsKey( chartID ) is false ) continue;

						// The stored count can only shrink: with BarsCount 500, a barCount of 300
						// gives 300, and 800 keeps 500.
						if ( keyValuePair.Value.parameters.ChartSelection != null )
							keyValuePair.Value.parameters.ChartSelection.BarsCount = Math.Min( barCount, keyValuePair.Value.parameters.ChartSelection.BarsCount );

						// The cast to object makes this a plain reference check that ignores any
						// overloaded equality operator.
						if ( (object)keyValuePair.Value.barSerie != null )
							HistoryContextEvents.Call<BarSerieInterface>( keyValuePair.Value.barSerie, barCount );

						return;
					}
			}
			catch ( Exception e )
				{
					Logger.Main.Error( e );
				}
		}

		public static void SetSymbolName( Guid chartID, string value )
		{
			try
			{
				if ( chartID == Guid.Empty ) return;

				foreach ( KeyValuePair<string, BarBuilder> keyValuePair in Sessions )
					{
						if ( keyValuePair.Value == null ) continue;

						if ( keyValuePair.Value.entries.ContainsKey( chartID ) is false ) continue;

						keyValuePair.Value.parameters.SymbolName = value;

						return;
					}
			}
			catch ( Exception e )
				{
					Logger.Main.Error( e );
				}
		}
	}
}
