/*
 * Handles live feed events for a chart's data loader and draws markers over the visible bars.
 * OnTick hands each matching tick to the overlay levels and merges it into the last tick. It then
 * draws a one-bar ask/bid quote, but only while subscribed, while labels show, and while no depth
 * update has set the dirty flag. OnMarketDepth clears the pending-tick count, sets the dirty flag,
 * and processes the bars its mode builds from the depth. The timestamp field acts as a
 * subscription count that Unsubscribe lowers, and the update paths check it before redrawing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed partial class ChartDataLoader : DrawingObject2
	{
		#region Internals

		public void Unsubscribe( bool force = false )
		{
			if( state.feed == null ) return;

			// A count of zero or less means there is no subscription to release.
			if ( Interlocked.Read( ref state.timestamp ) <= 0 ) return;

			// Force drops the count straight to zero; otherwise only the holder whose decrement
			// reaches zero unsubscribes. For example, a count of 2 becomes 1 and returns, while a
			// count of 1 becomes 0 and unsubscribes.
			if ( force )
			{
				_ = Interlocked.Exchange( ref state.timestamp, 0 );
			}
			else if ( Interlocked.Decrement( ref state.timestamp ) != 0 )
			{
				return;
			}

			state.feed.UnSubscribeMarketDepth( GetName() );
		}

		public string GetSeriesName()
		{
			// A null selection gets its own name; otherwise the selection's periodicity picks the
			// name.
			ChartSelection selection = GetTextColor();
			if ( selection == null )
			{
				return LevelBucket.Decode( 16902053, 5L, null, 7 );
			}

			switch( selection.Periodicity )
			{
				case Periodicity.Second1:
					return LevelBucket.Decode( 16902048, 14L, null, 2 );
				case Periodicity.Minute1:
				case Periodicity.Hour1:
					return AreaSeriesRenderer.DecodeText( null, typeof( TradeItemState ), 0, 1562232932 );
				case Periodicity.Month1:
				case Periodicity.Year1:
					return VolumeOverlayParameters.DecodeString( 7, 1113829718, null );
				case Periodicity.Tick1:
					return ResourceStrings.DecodeString( null, 1, 1794150020 );
				default:
					return LevelBucket.Decode( 16902058, 14L, null, 8 );
			}
		}
		
		public string GetDisplayName()
		{
			switch( GetTextColor()?.Periodicity )
			{
				case Periodicity.Second1:
				case Periodicity.Minute1:
				case Periodicity.Hour1:
					return VolumeOverlayParameters.DecodeString( 1, 1113829712, null );
				case Periodicity.Month1:
				case Periodicity.Year1:
					return TpoProfile.ResolveString( 775985665, typeof( OnSeriesMovedEventArgs ), 7, null );
				default:
					return AreaSeriesRenderer.DecodeText( null, typeof( LabelRenderer ), 8, 1562233354 );
			}
		}
		
		public bool IsSamePeriod( DateTime dateTime1, DateTime dateTime2 )
		{
			// Returns true when the dates differ in the chosen unit: year for Month1/Year1, month
			// for Day1/Week1/Quarter1/Tick1, and day otherwise, including a null selection. With
			// Day1, Jan 31 against Feb 1 gives true.
			switch( GetTextColor()?.Periodicity )
			{
				case Periodicity.Month1:
				case Periodicity.Year1:
					return dateTime1.Year != dateTime2.Year;

				case Periodicity.Day1:
				case Periodicity.Week1:
				case Periodicity.Quarter1:
				case Periodicity.Tick1:
					return dateTime1.Month != dateTime2.Month;
			}

			return dateTime1.Day != dateTime2.Day;
		}

		public void UpdatePosition( bool flatToggle, OpenPosition op )
		{
			hitTester.SetFlatToggle( flatToggle );

			hitTester.AddOpenPosition( op );
        }

		public void ResetCaches()
		{
			// Both caches are emptied before the background load starts, so it rebuilds from
			// nothing.
			FootprintsByPrice().Clear();
			LayoutsByVolume().Clear();
			StartBackgroundLoad();
		}

		#endregion

		#region Privates

		private void OnTick( Tick tick )
		{
			TickContext context = new TickContext();
			context.Tick = tick;

			try
			{
				if ( context.Tick == null ) return;

				if ( context.Tick.SymbolSelection == null ) return;

				if ( context.Tick.SymbolSelection != GetTextColor()?.SymbolSelection )
				{
					return;
				}

				// Overlays see every tick for this symbol, even ones the volume and price checks
				// below reject.
				foreach ( KeyValuePair<VolumeOverlay, ChartOverlayBase> keyValuePair in state.overlayLevels )
				{
					keyValuePair.Value?.OnTick( context.Tick, 1 );
				}

				if ( double.IsNaN( context.Tick.TradeVolume ) ) return;
				if ( double.IsInfinity( context.Tick.TradeVolume ) ) return;
				if ( context.Tick.TradeVolume < double.Epsilon ) return;

				if ( double.IsNaN( context.Tick.Price ) || double.IsInfinity( context.Tick.Price ) )
				{
					HandleMessage( AreaSeriesRenderer.DecodeText( null, typeof( OnFlatOpenPositionArgs ), 6, 1562233360 ) );
					return;
				}

				// The last tick is updated through the AcceptTick test, with the context's
				// MergeTick folding this tick in.
				state.lastTick.TestAndSet( new Func<Tick, bool>( CachedDelegates.Instance.AcceptTick ), new Func<Tick, Tick>( context.MergeTick ) );

				// Past here the quote is drawn only while subscribed, while labels show, and while
				// no depth update has set the dirty flag.
				if ( Interlocked.Read( ref state.timestamp ) < 1 ) return;

				if ( !( Chart?.BidAskPane?.GetShowLabels() ?? false ) ) return;

				if ( Volatile.Read( ref state.isDirty ) ) return;

				// Bar 0 of GetBars takes the ask and bar 0 of GetBufferedBars takes the bid;
				// invalid fields keep their allocated values.
				BarSeriesBuilder bars = new BarSeriesBuilder();
				bars.AllocateBars( 1 );
				bars.RefreshBars();

				if ( DoubleUtil.IsValid( context.Tick.AskPrice ) ) bars.GetBars()[ 0 ].Price = context.Tick.AskPrice;
				if ( DoubleUtil.IsValid( context.Tick.AskSize ) ) bars.GetBars()[ 0 ].Volume = context.Tick.AskSize;
				if ( DoubleUtil.IsValid( context.Tick.BidPrice ) ) bars.GetBufferedBars()[ 0 ].Price = context.Tick.BidPrice;
				if ( DoubleUtil.IsValid( context.Tick.BidSize ) ) bars.GetBufferedBars()[ 0 ].Volume = context.Tick.BidSize;

				if ( bars.ValidateBars() ) return;

				// Each depth update resets this count, so the first tick after it only counts.
				// With the count at 0, tick one makes it 1 and returns, and tick two makes it 2
				// and redraws.
				if ( Interlocked.Increment( ref pendingUpdateCount ) <= 1 ) return;

				ProcessSeries( bars, -1 );
				Chart.Update();
			}
			catch ( Exception ex )
			{
				Chart?.HandleException( ex );
			}
		}

		private void OnMarketDepth( MarketDepth d )
		{
			try
			{
				if ( d?.SymbolSelection == null )
				{
					return;
				}

				if ( d.SymbolSelection != GetName() )
				{
					return;
				}

				// The count is cleared and the dirty flag set before the bars are built, so OnTick
				// stops before its quote bars.
				_ = Interlocked.Exchange( ref pendingUpdateCount, 0 );

				Volatile.Write( ref state.isDirty, true );

				BarSeriesBuilder bars = state.mode?.AddMarketDepth( d );

				if ( bars == null ) return;

				// The bars are processed even when not subscribed; only the redraw depends on the
				// subscription and the labels.
				ProcessSeries( bars, -1 );

				if ( Interlocked.Read( ref state.timestamp ) < 1 ) return;

				if ( Chart?.BidAskPane?.GetShowLabels() ?? false )
				{
					Chart.Update();
				}
			}
			catch ( Exception exception )
			{
				Chart?.HandleException( exception );
			}
		}

		private void Draw( D2DGraphics g )
		{
			if ( g == null ) return;

			if ( !Selected ) return;

			if ( Chart == null ) return;
			if ( base.ChartId() == null ) return;

			BarSerieInterface series = GetLineStyle();
			if ( series == null ) return;

			// Point-and-figure, Renko and Kagi charts get no markers.
			switch ( Chart.PriceStyle )
			{
				case PriceStyleEnum.psPointAndFigure:
				case PriceStyleEnum.psRenko:
				case PriceStyleEnum.psKagi:
					return;
			}

			DateTime date = default;
			double open = 0, high = 0, low = 0, close = 0, volume = 0;

			double x = Chart.GetRecordCount() - series.Count;
			double y = 0d;
			int period = 0;
			double lastX = Chart.XPixelFromPeriod( ( int )x, false );

			ResourceStrings.FetchBarItem( series, Chart.FirstVisibleRecord, ref date, ref open, ref high, ref low, ref close, ref volume, 718, 752 );

			// The first visible bar's average is scaled once, and the result is not used.
			ScaleValue( ( open + high + low + close ) * 0.25 );

			// The loop stops before LastVisibleRecord, and period counts from 1 for the first
			// visible record.
			for ( int record = Chart.FirstVisibleRecord; record != Chart.LastVisibleRecord; record++ )
			{
				period++;

				ResourceStrings.FetchBarItem( series, record, ref date, ref open, ref high, ref low, ref close, ref volume, 987, 997 );

				double mappedPrice = ( open + high + low + close ) * 0.25;

				if ( DoubleUtil.IsInvalid( mappedPrice ) ) continue;

				x = Chart.XPixelFromPeriod( period, false ) - 3d;

				/// <summary>
				/// Markers stay at least 90 pixels apart. After drawing at x=100, lastX is 108, so
				/// the next marker needs x of at least 198.
				/// </summary>
				if ( x - lastX < 90d ) continue;

				y = ScaleValue( mappedPrice ) - 3d;
				lastX = x + 8d;

				/// <summary>
				/// An 8×8 square is drawn, shifted 3 pixels left and up from the mapped point.
				/// </summary>
				g.FillRectangle( ( float )x, ( float )y, 8f, 8f, SeriesBuilder.CreateColor( 192, 255, 255, 255, 743, '˕' ) );
			}
		}

		#endregion
	}
}
