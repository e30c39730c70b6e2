/*
 * Nested helper classes of the main ribbon form that hold the state an event handler or callback
 * needs, so the handler can run later without parameters. They copy an evaluator's minimum and
 * maximum into account page inputs, toggle the strategy control's info panel lock and its rotate,
 * zoom and pan tools, reconnect data feeds and report back on the UI thread, pass scanner text to
 * the form, refresh charts, and open TPO charts as dock documents. Each holder's public fields
 * must be set before its method runs. The strategy handlers fetch the form's current strategy
 * control on every click and return quietly when it is not a ctlStrategy.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using garraTra;
using beeAnalyzer;
using fenviLin;
using velroLio;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ComboHandlerState
		{
			internal void ApplyInputs()
			{
				// Each bound is written twice: once as a raw number, and once read as an OLE
				// Automation date by DateTime.FromOADate, where the fraction is the time of day (a
				// fraction of .5 gives noon). FromOADate throws ArgumentException for a value
				// outside its supported range.
				this.Context.owner.AccountPage.SecondaryStartInput.Value = this.EvaluatorInput.Minimum;
				this.Context.owner.AccountPage.SecondaryMaximumInput.Value = this.EvaluatorInput.Maximum;
				this.Context.owner.AccountPage.SecondaryLowerDateInput.Value = DateTime.FromOADate(this.EvaluatorInput.Minimum);
				this.Context.owner.AccountPage.SecondaryStartDateInput.Value = DateTime.FromOADate(this.EvaluatorInput.Maximum);
				this.Context.owner.AccountPage.ShowParameterPanels();
			}
		}

		private sealed class AlertsBinder
		{
			public AlertsBinder()
			{
			}

			/// <summary>
			/// Uses the same conversion as ApplyInputs but a different pairing: Minimum goes to the
			/// value and upper-date inputs, and Maximum goes to the minimum and end-date inputs,
			/// before the value panels are shown.
			/// </summary>
			internal void ApplyAlerts()
			{
				this.Context.owner.AccountPage.SecondaryValueInput.Value = this.EvaluatorInput.Minimum;
				this.Context.owner.AccountPage.SecondaryMinimumInput.Value = this.EvaluatorInput.Maximum;
				this.Context.owner.AccountPage.SecondaryUpperDateInput.Value = DateTime.FromOADate(this.EvaluatorInput.Minimum);
				this.Context.owner.AccountPage.SecondaryEndDateInput.Value = DateTime.FromOADate(this.EvaluatorInput.Maximum);
				this.Context.owner.AccountPage.ShowValuePanels();
			}

			public OptionEvaluatorInput EvaluatorInput;

			public MainFormContext Context;
		}

		private sealed class ImageMenuState
		{
			public ImageMenuState()
			{
			}

			/// <summary>
			/// Flips the info panel lock, then sets the button's check state from the lock's new
			/// state. Unlocking ends here. Locking reads two values and passes them to
			/// StrategyAnalysis_FindValues.
			/// </summary>
			internal void OnAnalysisClick(object sender, EventArgs e)
			{
				object control = this.Context.GetStrategyControl();
				if (!(control is ctlStrategy))
				{
					return;
				}
				ctlStrategy strategy = (ctlStrategy)control;
				strategy.LockedInfoPanel = !strategy.LockedInfoPanel;
				this.AnalysisButton.Checked = strategy.LockedInfoPanel;
				if (!strategy.LockedInfoPanel)
				{
					return;
				}
				double value;
				// Each value comes from a numeric input when its panel is visible, and otherwise
				// from a date input. .Date drops the time, so the date path always gives a whole
				// OLE Automation day number.
				if (this.Context.AccountPage.ModePanel.Visible)
				{
					value = this.Context.AccountPage.SecondaryStepInput.Value;
				}
				else
				{
					value = this.Context.AccountPage.ExpiryDateInput.Value.Date.ToOADate();
				}
				double value2;
				if (this.Context.AccountPage.SecondaryPanelTen.Visible)
				{
					value2 = this.Context.AccountPage.SecondaryRangeInput.Value;
				}
				else
				{
					value2 = this.Context.AccountPage.SecondaryMaximumDateInput.Value.Date.ToOADate();
				}
				strategy.StrategyAnalysis_FindValues(value, value2);
			}

			public ButtonItem AnalysisButton;

			public MainRibbonForm Context;
		}

		private sealed class ExportMenuState
		{
			public ExportMenuState()
			{
			}

			/// <summary>
			/// The three tool buttons exclude each other: a click flips its own button and unchecks
			/// the other two. For example, with Zoom on, a Rotate click leaves only Rotate checked
			/// and starts the rotate tool, and a second Rotate click unchecks it and clears the
			/// tool. Without a ctlStrategy, no button changes.
			/// </summary>
			internal void OnRotateClick(object sender, EventArgs e)
			{
				ctlStrategy ctlStrategy = this.Context.GetStrategyControl() as ctlStrategy;
				if (ctlStrategy == null)
				{
					return;
				}
				this.RotateButton.Checked = !this.RotateButton.Checked;
				this.ZoomButton.Checked = false;
				this.PanButton.Checked = false;
				if (this.RotateButton.Checked)
				{
					ctlStrategy.StrategyAnalysis_RotateTool();
					return;
				}
				ctlStrategy.StrategyAnalysis_ClearTool();
			}

			internal void OnZoomClick(object sender, EventArgs e)
			{
				ctlStrategy ctlStrategy = this.Context.GetStrategyControl() as ctlStrategy;
				if (ctlStrategy == null)
				{
					return;
				}
				this.ZoomButton.Checked = !this.ZoomButton.Checked;
				this.RotateButton.Checked = false;
				this.PanButton.Checked = false;
				if (this.ZoomButton.Checked)
				{
					ctlStrategy.StrategyAnalysis_ZoomTool();
					return;
				}
				ctlStrategy.StrategyAnalysis_ClearTool();
			}

			internal void OnPanClick(object sender, EventArgs e)
			{
				ctlStrategy ctlStrategy = this.Context.GetStrategyControl() as ctlStrategy;
				if (ctlStrategy == null)
				{
					return;
				}
				this.PanButton.Checked = !this.PanButton.Checked;
				this.ZoomButton.Checked = false;
				this.RotateButton.Checked = false;
				if (this.PanButton.Checked)
				{
					ctlStrategy.StrategyAnalysis_PanTool();
					return;
				}
				ctlStrategy.StrategyAnalysis_ClearTool();
			}

			public ButtonItem RotateButton;

			public ButtonItem ZoomButton;

			public ButtonItem PanButton;

			public MainRibbonForm Context;
		}

		private sealed class DataFeedConnector
		{
			public DataFeedConnector()
			{
			}

			/// <summary>
			/// AllReconnected is ANDed with each non-null feed's Reconnect result, so one failure
			/// keeps it false. An empty dictionary leaves the caller's starting value. The
			/// non-short-circuit &amp;= still calls Reconnect on every later feed.
			/// </summary>
			internal void ConnectDataFeeds()
			{
				foreach (KeyValuePair<string, IDataFeed> keyValuePair in DataManager.ConnectedDataFeeds)
				{
					if (keyValuePair.Value != null)
					{
						this.AllReconnected &= keyValuePair.Value.Reconnect();
					}
				}
			}

			/// <summary>
			/// Returns early if the form has been disposed. The MethodInvoker is created once and
			/// kept in PendingInvoker for reuse. BeginInvoke queues UpdateStatusText on the form's
			/// UI thread and returns at once, so the calls and the log line below can run before
			/// the status label changes.
			/// </summary>
			internal void OnConnectCompleted(Task task)
			{
				if (this.Owner.IsDisposed)
				{
					return;
				}
				MainRibbonForm owner = this.Owner;
				if (this.PendingInvoker == null)
				{
					this.PendingInvoker = new MethodInvoker(this.UpdateStatusText);
				}
				owner.BeginInvoke(this.PendingInvoker);
				RibbonIcebergStrategyFinder.ႣႤ<string, string, IWin32Window>(frmDataLogin.ႳႳႤ(), RibbonNewsReader.Ⴓ<object, string>(frmDataLogin.ႳႳႷ(), this.AllReconnected.ToString(), 853, 822), true, null, 648, 736);
				zalneBex.Logger.Main.Info(brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825588, 11L, 5) + this.AllReconnected.ToString());
			}

			/// <summary>
			/// Checks disposal again because the form can close between BeginInvoke and the moment
			/// the queued call runs.
			/// </summary>
			internal void UpdateStatusText()
			{
				if (this.Owner.IsDisposed)
				{
					return;
				}
				this.Owner.StatusLabel.Text = frmDataLogin.ႳႳႣ();
			}

			/// <summary>
			/// Starting value is set by whoever creates this holder. ConnectDataFeeds only narrows
			/// it.
			/// </summary>
			public bool AllReconnected;

			public MainRibbonForm Owner;

			public MethodInvoker PendingInvoker;
		}

		private sealed class DocumentTabContext
		{
			public DocumentTabContext()
			{
			}

			/// <summary>
			/// Passes the captured scanner along so ApplyItemText knows which scanner produced the
			/// text.
			/// </summary>
			internal void OnScanResult(object sender, string text)
			{
				this.Owner.ApplyItemText(this.Scanner, text);
			}

			public MainRibbonForm Owner;

			public ctlScanner Scanner;
		}

		private sealed class ScannerNotifier
		{
			public ScannerNotifier()
			{
			}

			internal void OnScanResultReceived(object sender, string text)
			{
				this.Owner.ApplyItemText(this.Scanner, text);
			}

			public MainRibbonForm Owner;

			public ctlScanner Scanner;
		}

		private sealed class AnalysisJob
		{
			public AnalysisJob()
			{
			}

			/// <summary>
			/// Hands the captured chart lists, report and analyzer UI to the static
			/// RefreshChartsAsync.
			/// </summary>
			internal void SaveReports()
			{
				MainRibbonForm.RefreshChartsAsync(this.ChartList, this.ChartList2, this.Report, this.AnalyzerUi);
			}

			public List<miraFen.ctlChart> ChartList;

			public List<beeChart.ctlChart2> ChartList2;

			public CompleteReport Report;

			public beeAnalyzerUI AnalyzerUi;
		}

		private sealed class DialogContext
		{
			public DialogContext()
			{
			}

			/// <summary>
			/// The title updater is created before the disposal check. After that check, a
			/// fill-docked TPO chart is built from the selection. Two helper calls receive the
			/// chart, one with the owner's UpdateTpoChartState handler and one with the updater's
			/// UpdateChartTitle handler. Only then is the chart added as a document dock item, with
			/// its current title and keyed by its ID.
			/// </summary>
			internal void CreateTpoChart()
			{
				MainRibbonForm.TpoChartTitleUpdater titleUpdater = new MainRibbonForm.TpoChartTitleUpdater();
				titleUpdater.Parent = this;
				if (this.Owner.IsDisposed)
				{
					return;
				}
				TPOChart chart = new TPOChart(this.Selection);
				chart.Dock = DockStyle.Fill;
				titleUpdater.Chart = chart;
				WatchlistSettingsPanel.ႷႣ<TPOChart, EventHandler>(titleUpdater.Chart, new EventHandler(this.Owner.UpdateTpoChartState), '\u0304', 816);
				chartBacktest.Ⴜ<EventHandler, TPOChart>(titleUpdater.Chart, new EventHandler(titleUpdater.UpdateChartTitle), '\u0335', '\u035D');
				this.Owner.CreateDockItem(titleUpdater.Chart, titleUpdater.Chart.Title, MainRibbonForm.DockSide.Document, titleUpdater.Chart.ID);
			}

			public MainRibbonForm Owner;

			public ChartSelection Selection;
		}

		/// <summary>
		/// Holds the chart and the DialogContext that made it, so a title event can reach the
		/// owning form's dock items.
		/// </summary>
		private sealed class TpoChartTitleUpdater
		{
			public TpoChartTitleUpdater()
			{
			}

			/// <summary>
			/// Does nothing if the chart has no dock item or its item is not a DockContainerItem.
			/// Otherwise the tab text takes the chart's current title.
			/// </summary>
			internal void UpdateChartTitle(object sender, EventArgs e)
			{
				DockContainerItem dockContainerItem = this.Parent.Owner.FindDockItem(this.Chart) as DockContainerItem;
				if (dockContainerItem == null)
				{
					return;
				}
				dockContainerItem.Text = this.Chart.Title;
			}

			public TPOChart Chart;

			public MainRibbonForm.DialogContext Parent;
		}

		private sealed partial class ComboBoxHolder
		{
			public ComboBoxHolder()
			{
			}

			public ComboBoxItem FirstCombo;

			public ComboBoxItem RightItem;

			public MainRibbonForm Owner;
		}
	}
}
