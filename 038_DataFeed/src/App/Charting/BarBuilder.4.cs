/*
 * Merges each incoming tick into the last bar of barSerie, or closes that bar and appends new
 * ones, according to the configured periodicity. A tick is dropped when the feed keeps itself up
 * to date, when it has neither price nor volume, when fewer than three bars exist, or when it has
 * no volume and no price change. A merged bar is built first, then either written over the last
 * bar or appended after the closed one. Every non-null tick is then passed to each non-null
 * entry's ProcessTick, and exceptions are logged, not rethrown.
 */
using System;
using zalneBex;
using DataFeed;

namespace App.Charting
{
	internal sealed partial class BarBuilder
	{
		internal void ProcessTick(Tick currentTick)
		{
			try
			{
				if (currentTick == null)
				{
					return;
				}

				try
				{
					if (this.parameters.Settings.DatafeedKeepUpToDate)
					{
						return;
					}

					if (currentTick.Time == DateTime.MinValue || currentTick.Time == DateTime.MaxValue)
					{
						// Ticks with an unset time get the local current time, so the date and
						// boundary comparisons below have a real value.
						currentTick.Time = DateTime.Now;
					}

					if (Math.Abs(currentTick.Price) < double.Epsilon && Math.Abs(currentTick.TradeVolume) < double.Epsilon)
					{
						return;
					}

					if (this.barSerie == null || this.barSerie.Count < 3)
					{
						return;
					}

					var existingLastBar = this.barSerie.Last as Bar;

					// NaN when the last item is not a Bar, which makes the zero-volume check below
					// drop the tick.
					var currentPrice = existingLastBar != null ? existingLastBar.Close : double.NaN;

					// A zero-volume tick survives only with a positive price that differs from the
					// last close; close 101.5 and tick price 101.5 with volume 0 returns here.
					if (currentTick.TradeVolume < double.Epsilon && (currentTick.Price < double.Epsilon || double.IsNaN(currentPrice) || Math.Abs(currentTick.Price - currentPrice) < double.Epsilon))
					{
						return;
					}

					if (Math.Abs(currentTick.Price) > double.Epsilon)
					{
						currentPrice = currentTick.Price;
					}

					if (Math.Abs(currentPrice) < double.Epsilon)
					{
						return;
					}

					var isNewBar = false;
					// Running volume of the last bar with this tick added; the contract modes
					// start a new bar once it exceeds Interval.
					var currentBarVolume = existingLastBar != null ? existingLastBar.Volume : 0d;
					currentBarVolume += currentTick.TradeVolume;

					var intervalMode = this.parameters.Settings.Periodicity;
					switch (intervalMode)
					{
						case Periodicity.ContractsDays:
							isNewBar = currentBarVolume > this.parameters.Settings.Interval || (existingLastBar != null && existingLastBar.Time.Date != currentTick.Time.Date);
							break;
						case Periodicity.Contracts:
							isNewBar = currentBarVolume > this.parameters.Settings.Interval;
							break;
						case Periodicity.All:
							// Here a new bar starts when the tick time passes the stored
							// boundary; the boundary then advances by whole steps past the tick,
							// e.g. boundary 10:00:00.000, step 500, tick 10:00:01.200 gives
							// 10:00:01.500.
							isNewBar = currentTick.Time > this.lastUpdate.Value;

							if (isNewBar && existingLastBar != null)
							{
								var barTime = this.lastUpdate.Value;
								var step = (int)this.parameters.Step.Value;

								existingLastBar.Time = barTime;
								this.barSerie.EditLast(existingLastBar);

								while (barTime <= currentTick.Time)
								{
									barTime = barTime.AddMilliseconds(step);
								}

								this.lastUpdate.Value = barTime;
							}

							break;
						case Periodicity.Ticks:
							if (existingLastBar != null)
							{
								// The count restarts from the last bar's TickCount, so with
								// Interval 100 the tick arriving after 100 counted ticks starts a
								// new bar.
								this.pendingCount = (int)existingLastBar.TickCount;
							}

							this.pendingCount++;
							isNewBar = this.pendingCount > this.parameters.Settings.Interval;

							if (isNewBar)
							{
								this.pendingCount = 0;
							}

							break;
					}

					Bar barToAdd;

					if (existingLastBar != null)
					{
						if (currentPrice < double.Epsilon)
						{
							currentPrice = existingLastBar.Close;
						}

						// Without a new bar the tick widens the last bar's high, low, volume and
						// count; a new bar starts all four prices at the tick price.
						barToAdd = new Bar(currentTick.Time,
							isNewBar ? currentPrice : existingLastBar.Open,
							isNewBar ? currentPrice : Math.Max(existingLastBar.High, currentPrice),
							isNewBar ? currentPrice : Math.Min(existingLastBar.Low, currentPrice),
							currentPrice,
							isNewBar ? currentTick.TradeVolume : currentBarVolume,
							isNewBar ? 1L : existingLastBar.TickCount + 1L);
					}
					else
					{
						barToAdd = new Bar(currentTick.Time, currentPrice, currentPrice, currentPrice, currentPrice, currentTick.TradeVolume, 1L);
					}

					if (!isNewBar)
					{
						this.barSerie.EditLast(barToAdd);
					}
					else
					{
						intervalMode = this.parameters.Settings.Periodicity;
						switch (intervalMode)
						{
							case Periodicity.ContractsDays:
							case Periodicity.Contracts:
								// On a day change the old bar keeps its volume, only its count is
								// bumped, and the new bar starts the new day.
								if (intervalMode == Periodicity.ContractsDays && existingLastBar != null && existingLastBar.Time.Date != currentTick.Time.Date)
								{
									existingLastBar.TickCount = existingLastBar.TickCount + 1;

									this.barSerie.EditLast(existingLastBar);
									this.barSerie.Append(barToAdd);
									break;
								}

								if (existingLastBar != null)
								{
									// The closed bar is capped at exactly Interval volume.
									existingLastBar.Volume = this.parameters.Settings.Interval;
								}

								this.barSerie.EditLast(existingLastBar);

								// Overflow is split into Interval-sized bars: Interval 100, bar
								// volume 90 and tick volume 250 give 340, so the old bar is capped
								// at 100 and bars with 100, 100 and 40 are appended.
								while (currentBarVolume > this.parameters.Settings.Interval)
								{
									var remainingVolume = currentBarVolume - this.parameters.Settings.Interval;

									barToAdd.Volume = remainingVolume > this.parameters.Settings.Interval ? this.parameters.Settings.Interval : remainingVolume;
									this.barSerie.Append(barToAdd);

									barToAdd = new Bar(currentTick.Time, currentTick.Price, currentTick.Price, currentTick.Price, currentTick.Price, remainingVolume, 1L);

									currentBarVolume = remainingVolume;
								}

								break;
							case Periodicity.Ticks:
								if (existingLastBar != null)
								{
									// The closed bar is recorded with exactly Interval ticks.
									existingLastBar.TickCount = this.parameters.Settings.Interval;
								}

								this.barSerie.EditLast(existingLastBar);
								this.barSerie.Append(barToAdd);
								break;
							default:
								// Reached by Periodicity.All, whose closed bar already received
								// its boundary time above.
								if (existingLastBar != null)
								{
									existingLastBar.TickCount = existingLastBar.TickCount + 1;
								}

								this.barSerie.EditLast(existingLastBar);
								this.barSerie.Append(barToAdd);
								break;
						}
					}
				}
				catch (Exception exception)
				{
					Logger.Main.Error(exception);
				}
				finally
				{
					// Runs even when the tick was dropped or an error was logged.
					foreach (var entry in this.entries)
					{
						entry.Value?.ProcessTick(currentTick);
					}
				}
			}
			catch (Exception e)
			{
				// Catches failures raised while forwarding the tick to entries.
				Logger.Main.Error(e);
			}
		}
	}
}
