/*
 * Routes requests from chart and strategy code to ribbon forms. Most methods either look up one
 * form through MainRibbonForm.FindExistingInstance and forward the call to it, doing nothing when
 * the lookup yields null, or walk MainRibbonForm.InstanceCounts.Keys and stop at the first form
 * that passes a test. Speech settings are read and written directly on beeSettings, and messages
 * go to AppStartup.SpeakMessage. Many methods are identical pairs under different names, so a
 * change to one behaviour may need repeating in its twin. The class keeps no state of its own.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using garraTra;
using beeChart;
using miraFen;
using lorreRia;
using galdaLio.Strategies;
using veltaNix;
using dalmeRel;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainForm : MetroAppForm
	{
		private sealed partial class ChartHandlers
		{
			/// <summary>
			/// Only the first form in key enumeration order that holds a ctlTwitter control
			/// receives the call. The break stops other forms with Twitter panels from being opened
			/// as well. If no form has such a panel, nothing happens. RefreshTwitterPanels has the
			/// same body.
			/// </summary>
			internal void DispatchEventToTwitterPanels(object sender, EventArgs e)
			{
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.GetControlByType(typeof(ctlTwitter)) != null)
					{
						forMenu.OpenTwitterPanels(sender, e);
						break;
					}
				}
			}

			/// <summary>
			/// The sender is ignored. LogNotice and LogWarning also pass the message unchanged to
			/// AppStartup.SpeakMessage, so all three behave the same.
			/// </summary>
			internal void LogMessage(object sender, string message)
			{
				AppStartup.SpeakMessage(message);
			}

			/// <summary>
			/// Posts only to the first form holding a ctlTwitter control. If no form has one, the
			/// message is dropped without any error. SetTwitterMessage is identical.
			/// </summary>
			internal void SetTwitterStatus(object sender, string message)
			{
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.GetControlByType(typeof(ctlTwitter)) != null)
					{
						forMenu.PostToTwitterPanel(message);
						break;
					}
				}
			}

			/// <summary>
			/// Reads the same setting that SetSpeechEnabled and SetSpeechOn write, so a change
			/// through either setter shows up here and in GetSpeechEnabled.
			/// </summary>
			internal bool IsSpeechEnabled()
			{
				return beeSettings.brameDor.Sound.Speech.Enabled;
			}

			internal void SetSpeechEnabled(object sender, bool enabled)
			{
				beeSettings.brameDor.Sound.Speech.Enabled = enabled;
			}

			internal void ForwardToActiveViewA(object sender, EventArgs e)
			{
				// The null-conditional call skips ShowTradingRoom when no form is found.
				// ForwardToActiveViewE does exactly the same.
				MainRibbonForm.FindExistingInstance()?.ShowTradingRoom(sender, e);
			}

			internal void AttachButtonHandler(ButtonItem button, EventHandler handler)
			{
				// The false argument is the only difference from BindButtonClickExclusive, which
				// passes true. AttachButtonHandler and BindButtonClick are interchangeable.
				MainRibbonForm.AddIndicatorMenu(button, handler, false);
			}

			internal void ForwardToActiveViewB(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnHomeClick(sender, e);
			}

			internal void UpdateActiveViewOptions(object sender, EventArgs e)
			{
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu != null)
				{
					// Whatever the method name suggests, this only forwards to OnOpenLinkClick, as
					// UpdateOpenOptions and ForwardToActiveViewI also do.
					forMenu.OnOpenLinkClick(sender, e);
				}
			}

			internal void ForwardToActiveViewC(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnSettingsClick(sender, e);
			}

			internal void ForwardToActiveViewD(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnOptionsClick(sender, e);
			}

			internal void ApplyChartToActive(object sender, ctlChart chart)
			{
				// A null chart returns before any form lookup, so no dock container is created.
				if (chart == null)
				{
					return;
				}
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu == null)
				{
					return;
				}
				// Docks the chart as a PanelKind.Chart panel with Guid.Empty as the last argument.
				// The title comes from RibbonBroker.GetChartTitle, whereas ApplyChart2ToActive
				// uses PowerSavingsPanel.GetChartTitle.
				forMenu.CreateDockContainer(chart, RibbonBroker.GetChartTitle(chart, 'H', 91), MainRibbonForm.PanelKind.Chart, Guid.Empty);
			}

			internal void ForwardToControlOwner(object sender, EventArgs e)
			{
				// Finds the owner form from the sender itself, not through FindExistingInstance.
				// The null-conditional call skips InitializeAnalyzer when FindOwnerForm returns
				// null.
				MainRibbonForm.FindOwnerForm(sender as Control)?.InitializeAnalyzer(sender, e);
			}

			internal ctlChart2 GetActiveChart()
			{
				// FindExistingInstance is called twice. A null from the first call returns null,
				// and the second call is expected to return the same form.
				if (MainRibbonForm.FindExistingInstance() == null)
				{
					return null;
				}
				return MainRibbonForm.FindExistingInstance().ActiveChart;
			}

			internal bool HasActiveButton()
			{
				if (MainRibbonForm.FindExistingInstance() == null)
				{
					return false;
				}
				// Returns false when no form is found. Otherwise the result is the check state of
				// RiskPanel.FeedButton as read by IsButtonChecked.
				return IcebergStrategyPanel.IsButtonChecked<ButtonItem>(MainRibbonForm.FindExistingInstance().RiskPanel.FeedButton, 477, 480);
			}

			internal void SetButtonsEnabled(object sender, bool enabled)
			{
				// Unlike the Twitter methods, this loop has no break, so every form in
				// InstanceCounts.Keys gets its FeedButton updated.
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(forMenu.RiskPanel.FeedButton, enabled, 780, '\u0340'); // key U+0340 (text tools fold it into U+0300): ApplyButtonCheckState acts only on its pair
				}
			}

			internal bool HasTwitterPanel()
			{
				// Returns true at the first form holding a ctlTwitter control, and false when
				// there are no forms at all.
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.GetControlByType(typeof(ctlTwitter)) != null)
					{
						return true;
					}
				}
				return false;
			}

			internal void RefreshTwitterPanels(object sender, EventArgs e)
			{
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.GetControlByType(typeof(ctlTwitter)) != null)
					{
						forMenu.OpenTwitterPanels(sender, e);
						break;
					}
				}
			}

			internal void LogNotice(object sender, string message)
			{
				AppStartup.SpeakMessage(message);
			}

			internal void SetTwitterMessage(object sender, string message)
			{
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.GetControlByType(typeof(ctlTwitter)) != null)
					{
						forMenu.PostToTwitterPanel(message);
						break;
					}
				}
			}

			internal bool GetSpeechEnabled()
			{
				return beeSettings.brameDor.Sound.Speech.Enabled;
			}

			internal void SetSpeechOn(object sender, bool enabled)
			{
				beeSettings.brameDor.Sound.Speech.Enabled = enabled;
			}

			internal void ForwardToActiveViewE(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.ShowTradingRoom(sender, e);
			}

			internal void BindButtonClick(ButtonItem button, EventHandler handler)
			{
				MainRibbonForm.AddIndicatorMenu(button, handler, false);
			}

			internal void ForwardToActiveViewF(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnHomeClick(sender, e);
			}

			internal void UpdateOpenOptions(object sender, EventArgs e)
			{
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu != null)
				{
					forMenu.OnOpenLinkClick(sender, e);
				}
			}

			internal void ForwardToActiveViewG(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnSettingsClick(sender, e);
			}

			internal void UpdateWindowOptions(object sender, EventArgs e)
			{
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu != null)
				{
					forMenu.OnOptionsClick(sender, e);
				}
			}

			internal void ApplyChart2ToActive(object sender, ctlChart2 chart)
			{
				if (chart == null)
				{
					return;
				}
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu == null)
				{
					return;
				}
				// Same flow as ApplyChartToActive, but for ctlChart2 and with a different title
				// source.
				forMenu.CreateDockContainer(chart, PowerSavingsPanel.GetChartTitle(chart, 519, 514), MainRibbonForm.PanelKind.Chart, Guid.Empty);
			}

			internal ctlWatchlist GetActiveWatchlist()
			{
				if (MainRibbonForm.FindExistingInstance() == null)
				{
					return null;
				}
				return MainRibbonForm.FindExistingInstance().GetWatchlist();
			}

			internal void BindButtonClickExclusive(ButtonItem button, EventHandler handler)
			{
				// Passes true where AttachButtonHandler and BindButtonClick pass false.
				MainRibbonForm.AddIndicatorMenu(button, handler, true);
			}

			internal void ForwardToActiveViewH(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnHomeClick(sender, e);
			}

			internal void ForwardToActiveViewI(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnOpenLinkClick(sender, e);
			}

			internal void ForwardToActiveViewJ(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnSettingsClick(sender, e);
			}

			internal void ForwardToActiveViewK(object sender, EventArgs e)
			{
				MainRibbonForm.FindExistingInstance()?.OnOptionsClick(sender, e);
			}

			internal void ClearActiveOrderState(object sender, EventArgs e)
			{
				MainRibbonForm forMenu = MainRibbonForm.FindExistingInstance();
				if (forMenu == null)
				{
					return;
				}
				// Calling OpenChartFromSelection(null) on the found form is the only action. With
				// no form, the method returns at once.
				forMenu.OpenChartFromSelection(null);
			}

			internal void ForwardToActiveViewL(object sender, EventArgs e)
			{
				// Passes 0 to ReloadWatchlist on the found form, or does nothing if no form is
				// found.
				MainRibbonForm.FindExistingInstance()?.ReloadWatchlist(0);
			}

			internal void ProcessAlert(RowTag row, AlertBase alert)
			{
				// Offers the alert to each form in turn and stops at the first whose
				// TryAddAlertToWatchlist returns true. If every form returns false, the alert is
				// added nowhere.
				foreach (MainRibbonForm forMenu in MainRibbonForm.InstanceCounts.Keys)
				{
					if (forMenu.TryAddAlertToWatchlist(row, alert))
					{
						break;
					}
				}
			}

			internal void LogWarning(object sender, string message)
			{
				AppStartup.SpeakMessage(message);
			}

			internal void ReloadMainForm(object sender, EventArgs e)
			{
				// Calls the static MainForm.Reload, so no form lookup takes place and the sender
				// is ignored.
				MainForm.Reload();
			}

			internal void ShowNotification(object sender, string title, string message, NotificationPriority priority)
			{
				DataFeedGridForm.ShowNotification(title, message, priority, 930, 989);
			}

			internal void HandleGammaScalpingSuggestion(object sender, galdaLio.OnGammaScalpingSuggestedTradeEventArgs e)
			{
				RibbonPremiumIntelligence.NotifyGammaScalping(e, 469, '\u01A1');
			}

			internal void ApplyStatusFlag(object sender, string text, bool flag)
			{
				MainRibbonForm.OpenStrategyPage(sender, text, flag);
			}

			internal void ForwardChainViewMode(object sender, StrategyContext context)
			{
				ChainViewMode viewMode = MainRibbonForm.SelectChainViewMode(context);
				// default(ChainViewMode) means no mode: when SelectChainViewMode returns it,
				// nothing is shown. Otherwise the context and mode go to ShowStrategyOnUiThread on
				// the found form, and that step is skipped when no form is found.
				if (viewMode == default(ChainViewMode))
				{
					return;
				}
				MainRibbonForm.FindExistingInstance()?.ShowStrategyOnUiThread(context, viewMode);
			}
		}
	}
}
