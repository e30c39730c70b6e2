/*
 * Rebuilds the snapshot tabs from the current strategy. ReloadSnapshots first clears the old tabs
 * and the grouped dictionary, then buckets each snapshot into a period by the chosen periodicity,
 * then creates one segment tab per bucket in the order set by mode. The dictionary is shared
 * state: RefreshWorkspace empties it, GroupSnapshots fills it and ShowSnapshots reads it, so the
 * three must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.StrategyEvolution.Resources;
using IxroLio.UI;
using Bar = DevComponents.DotNetBar.Bar;

namespace StrategyWorkspace {
	partial class StrategyWorkspaceControl {
		private void ReloadSnapshots() {
			try {
				frmStrategyEvolution.ApplyControlFlags<Control>(controlSet.Ⴃ, true, 145, 144);
				ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 447, 490);
				ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 337, 263);

				// Grouping must follow the refresh, since RefreshWorkspace empties the dictionary
				// that GroupSnapshots fills.
				RefreshWorkspace();
				GroupSnapshots();
				ShowSnapshots();
			} catch ( Exception x ) {
				Logger.Iceberg.Error(x);
			}
		}

		/// <summary>
		/// The panel's visibility is captured first and restored in the finally block, so the flag
		/// change below lasts only for the duration of the refresh.
		/// </summary>
		public void RefreshWorkspace() {
			bool v = ctlStrategyEvolutionSegment.IsControlShown<Control>(controlSet.Ⴃ, 479, 488);
			try {
				frmStrategyEvolution.ApplyControlFlags<Control>(controlSet.Ⴃ, true, 754, 755);
				ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 609, 564);
				ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 265, 351);
				controlSet.Ⴄ.Clear();

				// closingTabs is true only while ClearDockItems runs, which lets OnDockTabClosing
				// allow the closings it triggers.
				closingTabs = true;

				ClearDockItems();

				closingTabs = false;
			} finally {
				controlSet.Ⴃ.Visible = v;
			}
		}

		private void GroupSnapshots() {
			try {
				// Returns with nothing grouped when there is no strategy, no snapshot or no
				// periodicity. Periodicities not listed in the switch also add nothing.
				if (strategy == null || strategy.Snapshots == null || strategy.Snapshots.Count < 1 || periodicity == null) return;

				switch (frmStrategyEvolution.GetPeriodicity<PeriodicityPair>(periodicity, 'Ū', 'ź')) {
				case DataFeed.Periodicity.Minutely:
					foreach (var snapshot in strategy.Snapshots) {
						var minuteEndDate = GetMinuteIntervalEnd(snapshot.Key, frmStrategyEvolution.GetInterval<PeriodicityPair>(periodicity, 'Ƚ', 'Ȑ'));

						// Several snapshots can share one bucket key. The update delegate replaces
						// the stored value, so the snapshot enumerated last wins.
						controlSet.Ⴄ.AddOrUpdate(minuteEndDate, snapshot.Value, (k, v) => snapshot.Value);
					}

					break;
				case DataFeed.Periodicity.Hourly:
					foreach (var snapshot in strategy.Snapshots) {
						var hourEndDate = GetHourIntervalEnd(snapshot.Key, frmStrategyEvolution.GetInterval<PeriodicityPair>(periodicity, '\u0004', ')'));

						controlSet.Ⴄ.AddOrUpdate(hourEndDate, snapshot.Value, (k, v) => snapshot.Value);
					}

					break;
				case DataFeed.Periodicity.Daily:
					foreach (var snapshot in strategy.Snapshots) {
						var dayDate = GetDayStart(snapshot.Key);

						controlSet.Ⴄ.AddOrUpdate(dayDate, snapshot.Value, (k, v) => snapshot.Value);
					}

					break;
				case DataFeed.Periodicity.Weekly:
					foreach (var snapshot in strategy.Snapshots) {
						var weekEndDate = GetWeekEnd(snapshot.Key);

						controlSet.Ⴄ.AddOrUpdate(weekEndDate, snapshot.Value, (k, v) => snapshot.Value);
					}

					break;
				}
			} catch (Exception x) {
				Logger.Iceberg.Error(x);
			}
		}

		/// <summary>
		/// An interval of one minute or less just drops seconds, so 14:37:52 gives 14:37:00. Larger
		/// intervals snap the minute to a multiple of the interval through ApplyRounding.
		/// </summary>
		private static DateTime GetMinuteIntervalEnd(DateTime dt, int nbMinutes) {
			if (nbMinutes <= 1) return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0, 0);

			double interval = nbMinutes;
			var minute = (int) ResourceHelpers.ApplyRounding(ResourceHelpers.ApplyRounding(dt.Minute / interval, 790, 880) * interval, 16, 116);
			// A snapped minute of 60 or more means the next hour. A result of 60 at 10:5x
			// therefore gives 11:00, and AddHours carries over day and month ends.
			if (minute >= 60) {
				minute = 0;
				var dtResult = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, minute, 0, 0);
				return dtResult.AddHours(1);
			}

			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, minute, 0, 0);
		}

		/// <summary>
		/// Same scheme as GetMinuteIntervalEnd, for hours. A snapped hour of 24 or more becomes
		/// midnight of the next day through AddDays.
		/// </summary>
		private static DateTime GetHourIntervalEnd(DateTime dt, int nbHours) {
			if (nbHours <= 1) return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0, 0);

			double interval = nbHours;
			var hour = (int) ResourceHelpers.ApplyRounding(ResourceHelpers.ApplyRounding(dt.Hour / interval, 759, 657) * interval, 323, 295);
			if (hour >= 24) {
				hour = 0;
				var dtResult = new DateTime(dt.Year, dt.Month, dt.Day, hour, 0, 0, 0);
				return dtResult.AddDays(1);
			}

			return new DateTime(dt.Year, dt.Month, dt.Day, hour, 0, 0, 0);
		}

		private static DateTime GetDayStart(DateTime dt) {
			return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0);
		}

		/// <summary>
		/// Moves forward to the Friday of the same week, with time dropped. A Friday maps to
		/// itself, and a Saturday maps to the Friday six days later.
		/// </summary>
		private static DateTime GetWeekEnd(DateTime dt) {
			var dtResult = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0);

			while (dtResult.DayOfWeek != DayOfWeek.Friday) dtResult = dtResult.AddDays(1);

			return dtResult;
		}

		private void ShowSnapshots() {
			try {
				// Any mode other than Ascending orders the buckets newest first.
				var orderedSnapshots = mode == WorkspaceMode.Ascending
					? controlSet.Ⴄ.OrderBy(s => s.Key)
					: controlSet.Ⴄ.OrderByDescending(s => s.Key);

				frmStrategyEvolution.SuspendBarLayout<Bar>(snapshotsBar, 14, 105);
				try {
					try {
						var controls = new List<ctlStrategyEvolutionSegment>();

						foreach (var snapshot in orderedSnapshots) {
							if (snapshot.Value == null) continue;

							string format = ResourceHelpers.DecodeString(7, 5, 883302324);
							DateTime snapshotTime = ctlStrategyEvolutionSegment.ChartPropertyHelper.GetSnapshotTime<StrategyContextSnapshot>(snapshot.Value, 40, 86);
							string time = ctlStrategyEvolutionSegment.FormatString<string, object>(format, ctlStrategyEvolutionSegment.FormatDateTime<string>(ref snapshotTime, ResourceHelpers.DecodeString(0, 4, 883302273), 429, 494), 952, 967);

							var control = new ctlStrategyEvolutionSegment();
							ResourceHelpers.ApplyDock<Control>(control, DockStyle.Fill, 775, 817);
							control.Snapshot = snapshot.Value;
							frmStrategyEvolution.AssignStrategy<StrategyContext, AbstractPartControl>(control, strategy, 776, '̊');

							controls.Add(control);

							AddDockItem(control, time, -1, Guid.Empty);
						}

						// Selects the first tab, which is the oldest bucket in Ascending mode and
						// the newest otherwise.
						ResourceHelpers.ApplySelectedDockTab<Bar>(snapshotsBar, 0, 'ɘ', 577);
					} catch ( Exception x ) {
						frmStrategyEvolution.LogError<Logger, Exception>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetLogger('Ǳ', 'ǹ'), x, 108, '\u0003');
					}
				} finally {
					snapshotsBar.ResumeLayout(true);
					snapshotsBar.RecalcLayout();
					ImmediateAutoSize();

					// The panel is hidden once tabs exist, even when building them failed.
					controlSet.Ⴃ.Visible = false;
				}
			} catch ( Exception x ) {
				Logger.Iceberg.Error(x);
			}
		}
	}
}
