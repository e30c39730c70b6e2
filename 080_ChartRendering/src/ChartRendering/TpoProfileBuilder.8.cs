/*
 * Splits the loaded bar series into consecutive groups of in-session bars and turns each group
 * into a VolumeProfileCalculator through BuildProfile. The two Find helpers pick the bar where
 * grouping starts, skipping the leading run that shares the first bar's day or period. The three
 * Build methods share one loop: ApplyTradingHours updates trStart, trEnd and inSession across
 * calls as bars are visited in order, and out-of-session bars are dropped. A boundary closes the
 * open group, and the last group is built after the loop.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
	internal sealed partial class TpoProfileBuilder : ChartPanel
	{
		/// <summary>
		/// Returns the index and time of the first bar whose calendar date is later than bar 0's,
		/// or -1 with barTime left at MaxValue if there are fewer than two entries, bar 0 is not a
		/// BarInterface, or every bar shares bar 0's date.
		/// </summary>
		static int FindLastBarDate( ChartDataLoader loader, out DateTime barTime ) {
			barTime = DateTime.MaxValue;

			int count = loader?.GetLineStyle()?.Count ?? 0;
			if( count < 2 ) {
				return -1;
			}

			BarInterface firstBar = loader.GetLineStyle().getNearestBar( 0 ) as BarInterface;
			if( firstBar == null ) {
				return -1;
			}

			DateTime firstDay = firstBar.getDateTime().Date;
			int index = 1;
			while( index < count ) {
				BarInterface bar = loader.GetLineStyle().getNearestBar( index ) as BarInterface;
				if( bar != null ) {
					DateTime currBarTime = bar.getDateTime();
					// Entries that are not BarInterface are skipped rather than ending the search.
					if( currBarTime.Date > firstDay ) {
						barTime = currBarTime;
						return index;
					}
				}
				index += 1;
			}

			return -1;
		}

		/// <summary>
		/// Same search as FindLastBarDate, but it stops at the first bar whose
		/// DoubleUtil.GetPeriodIndex differs from bar 0's instead of comparing calendar dates.
		/// </summary>
		static int FindFirstBarDate( ChartDataLoader loader, out DateTime barTime ) {
			barTime = DateTime.MaxValue;

			int count = loader?.GetLineStyle()?.Count ?? 0;
			if( count < 2 ) {
				return -1;
			}

			BarInterface firstBar = ( BarInterface )loader.GetLineStyle().getNearestBar( 0 );
			if( firstBar == null ) {
				return -1;
			}

			int firstPeriod = DoubleUtil.GetPeriodIndex( firstBar.getDateTime() );
			int index = 1;
			while( index < count ) {
				BarInterface bar = loader.GetLineStyle().getNearestBar( index ) as BarInterface;
				if( bar != null ) {
					DateTime currBarTime = bar.getDateTime();
					if( DoubleUtil.GetPeriodIndex( currBarTime ) != firstPeriod ) {
						barTime = currBarTime;
						return index;
					}
				}
				index += 1;
			}

			return -1;
		}

		/// <summary>
		/// Returns null when there is no symbol selection or no second date, and otherwise a list
		/// that may be empty. Example: Mon bars 0 to 3, Tue bars 4 to 7 and Wed bars 8 to 9 start
		/// grouping at 4. Bar 8 closes the 4 to 7 profile with startIndex 4, and the 8 to 9 profile
		/// is built last and marked current.
		/// </summary>
		static List<VolumeProfileCalculator> BuildTpoProfiles( ChartDataLoader loader, TPOParameters parameters, double tickSize ) {
			if( loader?.GetTextColor()?.SymbolSelection == null ) {
				return null;
			}

			int count = loader.GetLineStyle()?.Count ?? 0;
			int index = FindLastBarDate( loader, out DateTime endOfSessionTime );
			if( index < 0 ) {
				return null;
			}

			List<VolumeProfileCalculator> summaries = new List<VolumeProfileCalculator>();
			List<BarInterface> currentBars = new List<BarInterface>();
			// Seeding with the start bar's own date keeps that day's bars in the first group
			// instead of flushing an empty one at once.
			DateTime previousSessionDate = endOfSessionTime.Date;
			TimeSpan trStart = default( TimeSpan ), trEnd = default( TimeSpan );
			bool inSession = false;

			int startIndex = index;
			while( index < count ) {
				BarInterface bar = loader.GetLineStyle().getNearestBar( index ) as BarInterface;
				if( bar != null ) {
					DateTime currBarTime = bar.getDateTime();
					PanelSplitter.ApplyTradingHours( loader.GetTextColor().SymbolSelection, currBarTime, ref trStart, ref trEnd, ref inSession, 1004, 941 );
					if( inSession ) {
						currBarTime = currBarTime.Date;
						// A group closes only when the date moves forward, so a bar dated earlier
						// than the open group stays in it.
						if( currBarTime > previousSessionDate ) {
							VolumeProfileCalculator session = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
							if( session != null ) {
								summaries.Add( session );
							}

							currentBars = new List<BarInterface>();
							previousSessionDate = currBarTime;
							startIndex = index;
						}

						currentBars.Add( bar );
					}
				}
				index += 1;
			}

			// If the final group yields no profile, the newest earlier profile is marked current
			// instead, so at most one entry carries the flag.
			VolumeProfileCalculator lastSession = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
			if( lastSession != null ) {
				lastSession.SetIsCurrent( true );
				summaries.Add( lastSession );
			} else if( summaries.Count > 0 ) {
				summaries[summaries.Count - 1].SetIsCurrent( true );
			}

			return summaries;
		}

		/// <summary>
		/// Groups bars by DoubleUtil.GetPeriodIndex. Unlike the date-based methods, any change of
		/// period closes a group, whether it rises or falls, and no profile is marked current.
		/// </summary>
		static List<VolumeProfileCalculator> BuildTpoBlocks( ChartDataLoader loader, TPOParameters parameters, double tickSize ) {
			if( loader?.GetTextColor()?.SymbolSelection == null ) {
				return null;
			}

			int count = loader.GetLineStyle()?.Count ?? 0;
			int index = FindFirstBarDate( loader, out DateTime endOfSessionTime );
			if( index < 0 ) {
				return null;
			}

			List<VolumeProfileCalculator> summaries = new List<VolumeProfileCalculator>();
			List<BarInterface> currentBars = new List<BarInterface>();
			// Starting from the first differing period means bars sharing bar 0's period are never
			// grouped.
			int previousPeriod = DoubleUtil.GetPeriodIndex( endOfSessionTime );
			TimeSpan trStart = default( TimeSpan ), trEnd = default( TimeSpan );
			bool inSession = false;

			int startIndex = index;
			while( index < count ) {
				object bar = loader.GetLineStyle().getNearestBar( index );
				if( bar is BarInterface ) {
					DateTime currBarTime = ( ( BarInterface )bar ).getDateTime();
					PanelSplitter.ApplyTradingHours( loader.GetTextColor().SymbolSelection, currBarTime, ref trStart, ref trEnd, ref inSession, 727, 662 );
					if( inSession ) {
						int currPeriod = DoubleUtil.GetPeriodIndex( currBarTime );
						if( currPeriod != previousPeriod ) {
							VolumeProfileCalculator session = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
							if( session != null ) {
								summaries.Add( session );
							}

							currentBars = new List<BarInterface>();
							previousPeriod = currPeriod;
							startIndex = index;
						}

						currentBars.Add( ( BarInterface )bar );
					}
				}
				index += 1;
			}

			VolumeProfileCalculator lastSession = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
			if( lastSession != null ) {
				summaries.Add( lastSession );
			}

			return summaries;
		}

		/// <summary>
		/// Starts grouping at a caller-supplied index checked against the series bounds, with
		/// groups split by calendar date.
		/// </summary>
		static List<VolumeProfileCalculator> BuildTpoBlocksByCount( ChartDataLoader loader, TPOParameters parameters, int firstIndex, double tickSize ) {
			if( loader?.GetTextColor()?.SymbolSelection == null ) {
				return null;
			}

			int count = loader.GetLineStyle()?.Count ?? 0;
			if( firstIndex >= count || firstIndex < 0 ) {
				return null;
			}

			List<VolumeProfileCalculator> summaries = new List<VolumeProfileCalculator>();
			List<BarInterface> currentBars = new List<BarInterface>();
			BarInterface seedBar = null;
			// Looks forward from firstIndex for the first real bar to seed the date. If none
			// exists the seed stays MaxValue, no date compares greater, and any in-session bars
			// form one group.
			for( int seedIndex = firstIndex; seedBar == null && seedIndex < count; seedIndex++ ) {
				seedBar = loader.GetLineStyle().getNearestBar( seedIndex ) as BarInterface;
			}
			DateTime previousSessionDate = seedBar?.getDateTime() ?? DateTime.MaxValue;
			TimeSpan trStart = default( TimeSpan ), trEnd = default( TimeSpan );
			bool inSession = false;

			int startIndex = firstIndex;
			int index = firstIndex;
			while( index < count ) {
				BarInterface bar = loader.GetLineStyle().getNearestBar( index ) as BarInterface;
				if( bar != null ) {
					DateTime currBarTime = bar.getDateTime();
					PanelSplitter.ApplyTradingHours( loader.GetTextColor().SymbolSelection, currBarTime, ref trStart, ref trEnd, ref inSession, 718, 655 );
					if( inSession ) {
						currBarTime = currBarTime.Date;
						// The seed keeps its time of day. With a seed of Tue 09:30, Tue bars
						// truncate to Tue 00:00 and stay in the group, while Wed 00:00 is greater
						// and closes it.
						if( currBarTime > previousSessionDate ) {
							VolumeProfileCalculator session = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
							if( session != null ) {
								summaries.Add( session );
							}

							currentBars = new List<BarInterface>();
							previousSessionDate = currBarTime;
							startIndex = index;
						}

						currentBars.Add( bar );
					}
				}
				index += 1;
			}

			// Marks the current profile the same way as BuildTpoProfiles: the final group if it
			// yields one, else the newest earlier profile.
			VolumeProfileCalculator lastSession = BuildProfile( currentBars, startIndex, loader, parameters, tickSize );
			if( lastSession != null ) {
				lastSession.SetIsCurrent( true );
				summaries.Add( lastSession );
			} else if( summaries.Count > 0 ) {
				summaries[summaries.Count - 1].SetIsCurrent( true );
			}

			return summaries;
		}
	}
}
