/*
 * Replaces a spread view in its dock panel with a new control for the requested view type. The new
 * control is set up from the old one's state and the ribbon's current option buttons, then placed
 * in the same dock item, and the old control is disposed. The pair is marked static and the five
 * view toggle buttons are updated to match the chosen view.
 */
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void ShowSpreadView(ctlSpreadViewControl spreadControl, TCointergationView view)
		{
			CointegrationPair cointegrationPair = null;
			ctlSpreadViewControl userControl = null;
			string viewCaption = string.Empty;
			if (!(spreadControl == null))
			{
				// Work continues only when the value this call reads from spreadControl differs
				// from the requested view; otherwise nothing is changed.
				if (RibbonTPOImages.ႳႨ<ctlSpreadViewControl>(spreadControl, 59, 102) != view)
				{
					beeDockContainerItem beeDockContainerItem;
					// Only a control hosted in a beeDockContainerItem is replaced, because that
					// item is reused below to hold the new control and show its title.
					if ((beeDockContainerItem = (this.FindDockItem(spreadControl) as beeDockContainerItem)) != null)
					{
						cointegrationPair = RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(spreadControl, 792, 789);
						if (cointegrationPair == null)
						{
							return;
						}
						// A pair with no results must pass this check before the call that follows
						// it; if the check fails, the view is left as it is.
						if (cointegrationPair.Results == null)
						{
							if (!MethodExtensions.Ⴜ<CointegrationPair>(cointegrationPair, 995, 999))
							{
								return;
							}
							frmOldFileFormatNotification.ႣႨ<CointegrationPair>(cointegrationPair, 28, '-');
						}
						// Each case builds a control type and a caption. A view outside these five
						// cases leaves userControl null and viewCaption empty.
						switch (view)
						{
						case TCointergationView.EquityDrawdown:
							userControl = new ctlSpreadViewTechnical();
							CtlSettingsSpeech.Ⴍ<Control>(userControl, DockStyle.Fill, 914, 942);
							DashboardControl.ႨႷ<Control>(userControl, RibbonTPO.Ⴓ<Control>(spreadControl, 673, 713), 'ÿ', 237);
							viewCaption = RibbonOverSpreadView.ႷႷႠ();
							break;
						case TCointergationView.ParameterCoevolution:
							userControl = new ctlSpreadViewStatistical();
							CtlSettingsSpeech.Ⴍ<Control>(userControl, DockStyle.Fill, 688, 652);
							DashboardControl.ႨႷ<Control>(userControl, RibbonTPO.Ⴓ<Control>(spreadControl, 269, 357), '\0', 18);
							viewCaption = RibbonOverSpreadView.ႷႷႷ();
							break;
						case TCointergationView.BacktestingGain:
							userControl = new ctlSpreadViewAssetsZScore();
							CtlSettingsSpeech.Ⴍ<Control>(userControl, DockStyle.Fill, 210, 238);
							DashboardControl.ႨႷ<Control>(userControl, RibbonTPO.Ⴓ<Control>(spreadControl, 571, 595), '0', 34);
							viewCaption = RibbonOverSpreadView.ႷႤႼ();
							break;
						case TCointergationView.RiskIndicators:
							userControl = new ctlSpreadViewStategy();
							CtlSettingsSpeech.Ⴍ<Control>(userControl, DockStyle.Fill, 115, 79);
							DashboardControl.ႨႷ<Control>(userControl, RibbonTPO.Ⴓ<Control>(spreadControl, 262, 366), 'ö', 228);
							viewCaption = RibbonOverSpreadView.ႷႷႰ();
							break;
						case TCointergationView.BacktestingIndicators:
							userControl = new ctlSpreadViewComplete();
							CtlSettingsSpeech.Ⴍ<Control>(userControl, DockStyle.Fill, 98, 94);
							DashboardControl.ႨႷ<Control>(userControl, RibbonTPO.Ⴓ<Control>(spreadControl, 691, 731), '̍', 799);
							viewCaption = RibbonOverSpreadView.ႷႷႤ();
							break;
						}
						PowerSavingsPanel.InitializeSpreadView<ctlSpreadViewControl, CointegrationPair>(userControl, cointegrationPair, 471, 'ǎ');
						RibbonChart_it.SetExportFolder<string, ctlSpreadViewControl>(userControl, brameDorFolders.exportedFolder, 888, 819);
						StringBuilder title = new StringBuilder();
						ChartSelection chartSelection = (ChartSelection)RibbonIcebergStrategyMontecarlo.Ⴗ<CointegrationPair>(cointegrationPair, 122, ' ');
						// With no chart selection the builder stays empty, so both the control
						// title and the dock tab text end up empty.
						if (chartSelection != null)
						{
							RibbonIcebergStrategyFinder.ႥႠ<string, object, StringBuilder, object, object>(title, RibbonOverSpreadView.ႷႤႭ(), Common.ႨႨ<object>(cointegrationPair, 'ǰ', 'Ƒ'), Program.FormatPeriodicity(chartSelection.Periodicity, chartSelection.Interval, 935, 977), viewCaption, 190, '\u0095');
						}
						if (ColorHelper.Ⴓ<ButtonItem>(DockPanelItem.ActiveButton, 'ĩ', 'ų'))
						{
							IcebergSettingsPanel2.ApplyZScoreLevels<ctlSpreadViewControl>(userControl, '·', '¤');
						}
						if (ColorHelper.Ⴓ<ButtonItem>(DockPanelItem.ReportButton, '˄', 'ʞ'))
						{
							userControl.SetZScoreOptimizedLevels();
						}
						// The manual upper and lower thresholds are applied after the two level
						// settings above.
						if (DockPanelItem.ReloadButton.Checked)
						{
							userControl.SetZScoreManualLevels(DockPanelItem.UpperThresholdInput.Value, DockPanelItem.LowerThresholdInput.Value);
						}
						userControl.SetCrosshair(DockPanelItem.ExportButton.Checked);
						userControl.Title = title.ToString();
						// Carrying LinkedZoom over keeps the new view's zoom linking the same as
						// the one it replaces.
						userControl.LinkedZoom = spreadControl.LinkedZoom;
						this.ApplyRibbonTabs(userControl, false);
						// The new control is placed into the same dock item before the old one is
						// disposed, so the dock never holds a disposed control.
						this.SetDockContent(userControl, beeDockContainerItem);
						beeDockContainerItem.Text = title.ToString();
						spreadControl.Dispose();
						// The pair is marked static only once; a pair that is already static is
						// left alone.
						if (!cointegrationPair.IsStatic)
						{
							cointegrationPair.SetAsStaticPair();
						}
						// Each of the five toggles is checked only when it matches the requested
						// view, so at most one stays checked.
						DockPanelItem.ShowChartButton.Checked = (view == TCointergationView.EquityDrawdown);
						DockPanelItem.WatchlistButton.Checked = (view == TCointergationView.ParameterCoevolution);
						DockPanelItem.ScanButton.Checked = (view == TCointergationView.BacktestingIndicators);
						DockPanelItem.PairsButton.Checked = (view == TCointergationView.RiskIndicators);
						DockPanelItem.BacktestButton.Checked = (view == TCointergationView.BacktestingGain);
					}
				}
			}
		}
	}
}
