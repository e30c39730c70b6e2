/*
 * Sets up the pair-wide shared state and supplies two pair behaviours: choosing grid cell colours
 * and running a gated recalculation. Colour selection starts from the caller's colours, applies
 * per-column overrides from dictionaries, then recolours by column from pair state such as static
 * mode, warnings, last-bar titles and update age. Recalculation runs only after a signal from the
 * first asset or its actions and alternates between a full and a chart recalculation on successive
 * calls. Exceptions in both paths are logged and swallowed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar;
using App.Charting;

namespace lorriTix
{
	public partial class CointegrationPair : IDisposable
	{
		#region Constructors

		static CointegrationPair()
		{
			// The resolver is initialised before any other static state is created.
			lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();

			InstanceCounts = new ConcurrentDictionary<CointegrationPair, int>();

			// The period is Timeout.Infinite, so the timer fires once, one second after creation,
			// and does not repeat by itself.
			RefreshTimer = new System.Threading.Timer(UpdateAllPairs, null, 1000, Timeout.Infinite);

			ColumnFormats = new Dictionary<TGridColumns, string>();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// The colour arguments arrive holding the caller's defaults and are overwritten step by
		/// step. A later step wins, and any colour no step touches keeps its incoming value.
		/// </summary>
		public void GetCellColors(TGridColumns column, ref Color background, ref Color foreground, ref Color selectedBackground, ref Color selectedForeground)
		{
			CellColumnKind color_type;
			string assetALastBar, assetBLastBar;
			TimeSpan elapsed;
			int luminance;

			try
			{
				// The ContainsKey guards matter because TryGetValue writes default(Color) to its
				// out argument when the key is missing. Without them, a column with no entry would
				// lose the caller's colour.
				if (BackgroundColor.ContainsKey(column)) BackgroundColor.TryGetValue(column, out background);
				if (ForegroundColor.ContainsKey(column)) ForegroundColor.TryGetValue(column, out foreground);
				if (SelectedBackgroundColor.ContainsKey(column)) SelectedBackgroundColor.TryGetValue(column, out selectedBackground);
				if (SelectedForegroundColor.ContainsKey(column)) SelectedForegroundColor.TryGetValue(column, out selectedForeground);

				switch (column)
				{
					case TGridColumns.DAYS:
					case TGridColumns.DURATION:
						color_type = CellColumnKind.Default;
						// In static mode, the warning flag on Results takes precedence, and
						// HistoricalLastBarsWarning is consulted only when Results is null.
						if (Results != null)
						{
							if (Results.historicalDataLastBarsWarning && IsStatic)
							{
								color_type = CellColumnKind.StaticWarning;
							}
						}
						else if (HistoricalLastBarsWarning && IsStatic)
						{
							color_type = CellColumnKind.StaticWarning;
						}

						// In non-static mode, this replaces the earlier choice entirely, so the
						// static warning never shows here.
						if (!IsStatic)
						{
							assetALastBar = string.Empty; assetBLastBar = string.Empty;

							PairState.ColumnTitles.TryGetValue(TGridColumns.ASSET_A_LAST_BAR_DATETIME, out assetALastBar);

							PairState.ColumnTitles.TryGetValue(TGridColumns.ASSET_B_LAST_BAR_DATETIME, out assetBLastBar);
							if (JohansenCointegrationResults.StringsEqual(assetALastBar, assetBLastBar, 131, 'ö'))
							{
								color_type = CellColumnKind.LastBarFlagged;
							}
							else
							{
								color_type = CellColumnKind.Default;
							}
						}

						// RealMarket is checked second, so when both flags are set the cell takes
						// the RealMarket colours.
						if (color_type == CellColumnKind.Default)
						{
							if (AssetsActions.Active)
								color_type = CellColumnKind.ActionsActive;
							if (RealMarketEnabled)
								color_type = CellColumnKind.RealMarket;
						}

						switch (color_type)
						{
							case CellColumnKind.Default:
								foreground = ZScoreBacktestResult.Ⴅ('ˬ', 733);
								selectedBackground = SerializationSupport.SelectColor('ʿ', 708);
								selectedForeground = lorriTix.Resources.Controls.ctlSpreadViewControl.ResolveColor('ę', 375);
								break;
							case CellColumnKind.StaticWarning:
								background = BinaryIoExtensions.GetAlertColor(561, 'ɏ');
								foreground = ZScoreBacktestResult.Ⴅ('ŧ', 343);
								// The selected colours are darkened forms of the colours just
								// chosen, so the order of these lines matters.
								selectedBackground = ctlCointegrationResult.Darken(background);
								selectedForeground = ctlCointegrationResult.Darken(foreground);
								break;
							case CellColumnKind.ActionsActive:
								background = frmSpreadGridView.ResolveStatusColor(960, 'Ψ');
								selectedBackground = BinaryIoExtensions.GetAlertColor(946, 'Ϗ');
								foreground = ZScoreBacktestResult.Ⴅ('Ƙ', 425);
								selectedForeground = lorriTix.Resources.Controls.ctlSpreadViewControl.ResolveColor('Ɵ', 497);
								break;
							case CellColumnKind.LastBarFlagged:
								background = frmSpreadGridView.ResolveStatusColor(422, 'Ǐ');
								foreground = ZScoreBacktestResult.Ⴅ('ˬ', 733);
								selectedBackground = SerializationSupport.SelectColor('ʿ', 708);
								selectedForeground = lorriTix.Resources.Controls.ctlSpreadViewControl.ResolveColor('ę', 375);
								break;
							case CellColumnKind.RealMarket:
								background = lorriTix.Resources.Controls.Common_it.ChooseSeriesColor(248, 240);
								selectedBackground = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.PickColor('ö', '\u009C');
								foreground = ZScoreBacktestResult.Ⴅ('ȸ', 521);
								selectedForeground = ZScoreBacktestResult.Ⴅ('˰', 705);
								break;
						}
						break;

					case TGridColumns.HISTORICAL_BARS:
						var colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
						// A luminance above 127 is treated as a light canvas and gets the deeper
						// red or green. A darker canvas gets Coral or PaleGreen.
						luminance = calneVo.Extensions.Luminance(colorParameters.CanvasColor);
						// Too few bars show red. For example, 80 bars against a ScorePeriods of
						// 100 gives red, while 100 or more gives green.
						if ((int)GetMeasureValue(TGridColumns.HISTORICAL_BARS) < ScorePeriods)
						{
							foreground = luminance > 127 ? Color.Red : Color.Coral;
							selectedForeground = calneVo.Extensions.Darken(foreground, 0.66);
						}
						else
						{
							foreground = luminance > 127 ? Color.Green : Color.PaleGreen;
							selectedForeground = calneVo.Extensions.Darken(foreground, 0.66);
						}
						background = Color.Empty;
						selectedBackground = Color.Empty;
						break;

					case TGridColumns.ASSET_A_LAST_BAR_DATETIME:
					case TGridColumns.ASSET_B_LAST_BAR_DATETIME:
						assetALastBar = string.Empty; assetBLastBar = string.Empty;
						PairState.ColumnTitles.TryGetValue(TGridColumns.ASSET_A_LAST_BAR_DATETIME, out assetALastBar);
						PairState.ColumnTitles.TryGetValue(TGridColumns.ASSET_B_LAST_BAR_DATETIME, out assetBLastBar);
						// The colours change only when the comparison holds. Otherwise, the
						// dictionary or caller colours stay in place.
						if (JohansenCointegrationResults.StringsEqual(assetALastBar, assetBLastBar, 88, '-'))
						{
							background = frmSpreadGridView.ResolveStatusColor(550, 'ɏ');
							foreground = ZScoreBacktestResult.Ⴅ('ͼ', 845);
							selectedBackground = SerializationSupport.SelectColor('Ý', 166);
							selectedForeground = lorriTix.Resources.Controls.ctlSpreadViewControl.ResolveColor('͆', 808);
						}
						break;

					case TGridColumns.PAIR_RECALC_STATUS:
						if (IsStatic)
						{
							background = ZScoreBacktestResult.Ⴅ('ϧ', 981);
							if (Results != null)
							{
								if (Results.historicalDataLastBarsWarning)
								{
									background = BinaryIoExtensions.GetAlertColor(992, 'Ξ');
								}
							}
							else if (HistoricalLastBarsWarning)
							{
								background = BinaryIoExtensions.GetAlertColor(213, '«');
							}
						}
						else
						{
							elapsed = lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetTimeSpanBetween(TALNOTIXResult.GetUtcNow(484, 416), LastUpdate.Value, 401, 'Ǧ');
							// The elapsed time since LastUpdate is compared against
							// PairState.RowIndex scaled by 1.1. For example, a RowIndex of 1000
							// gives a 1100 ms threshold, and anything older turns red.
							if (lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetTotalMilliseconds(ref elapsed, 'ű', 307) > PairState.RowIndex * 1.1)
							{
								background = Color.Red;
							}
							else
							{
								background = Color.Lime;
							}
						}
						selectedBackground = ctlCointegrationResult.Darken(background);
						break;
				}
			}
			catch (Exception e)
			{
				// Any colour assigned before the exception is kept, so the result may be partly
				// recoloured.
				Logger.Overspread.Error(e);
			}
		}

		private void ShowOverspreadNotification()
		{
			this.PairState.Notification = new frmOverspreadNotification();
		}

		/// <summary>
		/// This returns false without recalculating when AssetA or Actions is null, when neither
		/// signal fires, or when an exception is thrown.
		/// </summary>
		bool TryRecalculate()
		{
			bool signaled;
			bool recalculated;

			try
			{
				if (AssetA == null || Actions == null)
				{
					return false;
				}

				signaled = false;
				if (AssetA.signal != null)
				{
					signaled = TradeOrder.WaitFor(AssetA.signal, 1, 740, 744);
				}
				// The Actions signal is waited on only if the AssetA signal did not fire.
				if (!signaled && Actions.signal != null)
				{
					signaled = TradeOrder.WaitFor(Actions.signal, 1, 336, 348);
				}
				if (!signaled)
				{
					Logger logger = CointegrationMonitorForm.GetOverspreadLogger(952, 931);
					string prefix = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 1, null, 542938107);
					string pairText = lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(this, 685, 720);
					RealMarketSettingsView.LogInfo<object, Logger>(logger, AssetGridPanel.BuildFilePath<string, string, string>(prefix, pairText, SpreadUtilities.GetCachedString(null, 4, 1529763532), 1000, 'Ϸ'), 'ϱ', 996);
					return false;
				}

				if (RecalcToggle)
				{
					recalculated = FullRecalc();
				}
				else
				{
					recalculated = ChartRecalc();
				}

				// The toggle flips after every signalled call, even when the recalculation returns
				// false, so a true toggle gives a full recalculation now and a chart recalculation
				// next time. An exception skips the flip, so the same kind is retried.
				RecalcToggle = !RecalcToggle;

				return recalculated;
			}
			catch (Exception e)
			{
				Logger.Overspread.Error(e);
				return false;
			}
		}

		#endregion Methods
	}
}
