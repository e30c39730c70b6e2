/*
 * Nested helper classes that each carry the state a single callback needs and forward it to a
 * MainRibbonForm method. Fields are assigned first, and then an instance method is passed on as a
 * MethodInvoker, an event handler or a Guid predicate. PartControlHandler.OnPortfolioSelected
 * builds an OptionEvaluatorInput from the selected portfolio, stores it in a
 * ChartDateRangeHandler, and runs UpdateDateRanges through Owner.Invoke. The chart handlers look
 * up their owning form from the chart each time they fire. LayoutRefresher caches its own
 * MethodInvoker so that repeated refreshes reuse one delegate.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private sealed partial class PartControlHandler
	{
		/// <summary>
		/// Builds the handler before the portfolio check; on a missing or non-IxroLio portfolio,
		/// or a null evaluator input, nothing is marshalled and the ribbon fields keep their old
		/// values.
		/// </summary>
		internal void OnPortfolioSelected(object sender, EventArgs e)
		{
			ChartDateRangeHandler handler = new ChartDateRangeHandler();
			// Context points back to this handler, and UpdateDateRanges uses it to reach
			// Owner.OptionsPanel.
			handler.Context = this;
			IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = Owner.GetPortfolio();
			if (portfolio == null)
			{
				return;
			}
			// The selected index and the portfolio are fixed into EvaluatorInput here, so the
			// invoked update reads only this captured input and never the live selection.
			handler.EvaluatorInput = ChartPanel7.CreateOptionInputFromPortfolio(SecondItem.SelectedIndex, portfolio);
			if (handler.EvaluatorInput == null)
			{
				return;
			}
			// Invoke runs UpdateDateRanges on the thread that owns Owner and does not return until
			// all the inputs have been written.
			Owner.Invoke(new MethodInvoker(handler.UpdateDateRanges));
		}
	}

	/// <summary>
	/// EvaluatorInput and Context must both be set before UpdateDateRanges runs, because it
	/// dereferences both without a null check.
	/// </summary>
	private sealed class ChartDateRangeHandler
	{
		public galdaLio.Analysis.OptionEvaluatorInput EvaluatorInput;

		public PartControlHandler Context;

		public ChartDateRangeHandler()
		{
		}

		/// <summary>
		/// Three numeric inputs and two date inputs are filled from EvaluatorInput, with the dates
		/// converted from OLE Automation doubles. UpdateSecondGroupVisibility runs only after all
		/// five are set.
		/// </summary>
		internal void UpdateDateRanges()
		{
			Context.Owner.OptionsPanel.DividendInput.Value = RibbonIcebergStrategyGridAnalysis.GetMinimumValue(EvaluatorInput, 20, 32);
			Context.Owner.OptionsPanel.MaximumInput.Value = RibbonBroker.GetMaximum(EvaluatorInput, 85, '\u001D');
			Context.Owner.OptionsPanel.MaxInput.Value = frmMainImages.GetStepSize(EvaluatorInput, 782, 882);
			// DateTime.FromOADate throws ArgumentException when the double falls outside the OLE
			// Automation date range, and the remaining inputs are then left unset.
			Context.Owner.OptionsPanel.EndDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue(EvaluatorInput, 660, 672));
			Context.Owner.OptionsPanel.ExpiryDateInput.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
			Context.Owner.OptionsPanel.UpdateSecondGroupVisibility();
		}
	}

	/// <summary>
	/// This class has the same shape as ChartDateRangeHandler but targets the first group of inputs
	/// and ends with UpdateFirstGroupVisibility. Its start date uses the same GetMinimumValue
	/// arguments, and EvaluatorInput.Maximum, as the other class's date pair.
	/// </summary>
	private sealed class EvaluatorChartHandler
	{
		public galdaLio.Analysis.OptionEvaluatorInput EvaluatorInput;

		public PartControlHandler Context;

		public EvaluatorChartHandler()
		{
		}

		internal void UpdateOptionCharts()
		{
			Context.Owner.OptionsPanel.StartInput.Value = RibbonIcebergStrategyGridAnalysis.GetMinimumValue(EvaluatorInput, 638, 586);
			Context.Owner.OptionsPanel.ValueInput.Value = RibbonBroker.GetMaximum(EvaluatorInput, 373, 'Ľ');
			Context.Owner.OptionsPanel.RateInput.Value = frmMainImages.GetStepSize(EvaluatorInput, 525, 625);
			Context.Owner.OptionsPanel.StartDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue(EvaluatorInput, 660, 672));
			Context.Owner.OptionsPanel.ValueDateInput.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
			Context.Owner.OptionsPanel.UpdateFirstGroupVisibility();
		}
	}

	private sealed class NoStateClosure
	{
		public NoStateClosure()
		{
		}
	}

	/// <summary>
	/// LoadChart leaves its result in the Chart field, so the caller reads Chart after the method
	/// has run instead of receiving a return value.
	/// </summary>
	private sealed class ChartSourceLoader
	{
		public MainRibbonForm Form;

		public DataFeed.IChartSource Source;

		public beeChart.ctlChart2 Chart;

		public ChartSourceLoader()
		{
		}

		internal void LoadChart()
		{
			Chart = Form.CreateChartFromSource(Source);
		}
	}

	/// <summary>
	/// Every handler resolves the owning form from Chart when it fires and does nothing when
	/// FindOwnerForm returns null.
	/// </summary>
	internal sealed class ChartEventHandlers
	{
		public beeChart.ctlChart2 Chart;

		public ChartEventHandlers()
		{
		}

		internal void OnChartRefresh(object sender, EventArgs e)
		{
			// The null-conditional call skips the title update when the chart has no owning form.
			MainRibbonForm.FindOwnerForm(Chart)?.SetItemText(Chart, PowerSavingsPanel.GetChartTitle(Chart, 995, 998));
		}

		internal void OnChartLayoutChanged(object sender, EventArgs e)
		{
			MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
			if (form != null)
			{
				form.ApplyControlRibbon(form.ResolveActiveControl(), false);
			}
		}

		internal void OnChartSelectionChanged(object sender, EventArgs e)
		{
			MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
			if (form == null)
			{
				return;
			}
			// Selection changes from a chart other than the form's ActiveChart are ignored, so
			// only the active chart drives the group button.
			if (form.ActiveChart != Chart)
			{
				return;
			}
			// The group button is enabled exactly when GetSelectedChartGroup returns a non-null
			// result.
			form.RiskPanel.GroupButton.Enabled = BinaryStreamExtensions.GetSelectedChartGroup(Chart, 740, 736) != null;
		}

		internal void OnChartClosed(object sender, EventArgs e)
		{
			MainRibbonForm.FindOwnerForm(Chart)?.ApplyOrderFeed(null, true);
		}

		internal void OnChartActivated(object sender, EventArgs e)
		{
			MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
			if (form == null)
			{
				return;
			}
			// Activation only updates the source menus when this chart is the control that
			// ResolveActiveControl reports.
			if (form.ResolveActiveControl() != Chart)
			{
				return;
			}
			form.RiskPanel.UpdateChartSourceMenus(Chart);
		}
	}

	/// <summary>
	/// Analyzer and Report must be assigned before either method is used.
	/// </summary>
	internal sealed class AnalyzerRunState
	{
		public beeAnalyzer.beeAnalyzerUI Analyzer;

		public fenviLin.CompleteReport Report;

		public AnalyzerRunState()
		{
		}

		internal void ShowAnalyzerForm()
		{
			RibbonIcebergStrategyFinderResults.CloseForm(Analyzer, 1022, 983);
		}

		internal void GenerateReport()
		{
			RibbonIcebergSearchSpecificStrategyConversion.LoadReportAssignment(SplashForm.GetController(Analyzer, 188, '\u0091'), Report, beeAnalyzer.GeneralReportTemplateApplicationMode_Enum.UseCompleteReport, beeAnalyzer.Lingua.ENG, 615, 551);
			// The cursor is reset only after LoadReportAssignment returns; if that call throws,
			// the cursor keeps its previous value.
			Analyzer.Cursor = Cursors.Default;
		}
	}

	private sealed class ChartImageSaver
	{
		public MainRibbonForm Form;

		public beeExpertGenerator.Forms.CreateChartImageEventArgs Args;

		public ChartImageSaver()
		{
		}

		internal void SaveChartImage()
		{
			Form.HandleCreateChartImage(Args);
		}
	}

	private sealed class ControlVisibilityApplier
	{
		public MainRibbonForm Form;

		public Control Control;

		public bool IsVisible;

		public ControlVisibilityApplier()
		{
		}

		internal void ApplyControlVisibility()
		{
			Form.ApplyControlRibbon(Control, IsVisible);
		}
	}

	private sealed class ControlTextUpdater
	{
		public MainRibbonForm Form;

		public Control Control;

		public string Text;

		public ControlTextUpdater()
		{
		}

		internal void ApplyText()
		{
			Form.SetItemText(Control, Text);
		}
	}

	/// <summary>
	/// The result is written into the Control field, not returned.
	/// </summary>
	private sealed class ContentControlFinder
	{
		public MainRibbonForm Form;

		public Control Control;

		public ContentControlFinder()
		{
		}

		internal void FindContentControl()
		{
			Control = Form.ResolveActiveControl();
		}
	}

	/// <summary>
	/// The signature fits a Guid predicate that matches an id against this dock item's Guid.
	/// DockHolder performs the same comparison with a different pair of arguments to GetDockGuid.
	/// </summary>
	internal sealed class DockItemMatcher
	{
		public beeUI.beeDockContainerItem DockItem;

		public DockItemMatcher()
		{
		}

		internal bool MatchesDockGuid(Guid id)
		{
			return id == StrategyForm.GetDockGuid(DockItem, 580, 'ȡ');
		}
	}

	private sealed class ControlScope
	{
		public MainRibbonForm Form;

		public ControlScope()
		{
		}
	}

	private sealed class DockItemCloser
	{
		public DevComponents.DotNetBar.DockContainerItem Item;

		/// <summary>
		/// The form is reached through a shared ControlScope, so several closers can use one Form
		/// reference.
		/// </summary>
		public ControlScope Context;

		public DockItemCloser()
		{
		}

		internal void CloseDockItem()
		{
			Context.Form.UpdateBarsForItem(Item);
		}
	}

	private sealed class DockHolder
	{
		public beeUI.beeDockContainerItem DockItem;

		public DockHolder()
		{
		}

		internal bool IsDockItemGuid(Guid id)
		{
			return id == StrategyForm.GetDockGuid(DockItem, 1013, 'ΐ');
		}
	}

	private sealed class LayoutRefresher
	{
		public MainRibbonForm Form;

		public MainWindowWorkspace Workspace;

		public MethodInvoker Invoker;

		public LayoutRefresher()
		{
		}

		/// <summary>
		/// RefreshLayout returns without doing anything when either readiness check is true.
		/// Otherwise it invokes ApplyDockingLayout on Form.
		/// </summary>
		internal void RefreshLayout()
		{
			if (App.Ribbon.SettingsPanel.IsControlLive(Form, 'ƕ', 444))
			{
				return;
			}
			if (TradingSettingsPanel.IsControlReady(Form, 517, 543))
			{
				return;
			}
			MethodInvoker obj = Invoker;
			if (obj == null)
			{
				// The chained assignment creates the delegate on the first call and caches it in
				// Invoker for later refreshes.
				obj = Invoker = ApplyDockingLayout;
			}
			Form.Invoke(obj);
		}

		internal void ApplyDockingLayout()
		{
			try
			{
				// DockingLayout is rebuilt from its current value together with the ribbon bar's
				// name before it is logged and applied.
				Workspace.DockingLayout = RibbonHelp.BuildLayoutString(Workspace.DockingLayout, RibbonIcebergStrategySimpleGridAnalysis.GetBarName(Form.ribbonBar, 577, 559), 540, 'ȸ');
				chartBacktest.WriteDebug(chartBacktest.GetLogger(21, 88), "Docking skin is: " + Workspace.DockingLayout, 727, '˹');
				// The layout definition is pushed to barManager only when the rebuilt string is
				// not empty. ClearWorkspaceItems still runs in either case.
				if (!RibbonIcebergStrategyComparison.IsStringEmpty(Workspace.DockingLayout, 556, 623))
				{
					frmConnectDataFeed.SetLayoutDefinition(Form.barManager, Workspace.DockingLayout, 145, 229);
				}
				Form.ClearWorkspaceItems(Workspace);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so the method returns normally to the
				// Invoke caller.
				zalneBex.Logger.Main.Error(ex);
			}
			finally
			{
				// The finally block runs even when applying the layout fails, so the ribbon bar is
				// always laid out, recalculated and made visible again.
				Form.ribbonBar.ResumeLayout(performLayout: true);
				Form.ribbonBar.RecalcLayout();
				Form.ribbonBar.Visible = true;
			}
		}
	}

	private sealed class DataManagerEntry
	{
		public KeyValuePair<Guid, lorreRia.DataManagerUIData> Entry;

		public dalmeRel.DataManagerUI2 Manager;

		public DataManagerEntry()
		{
		}

		internal void RefreshWatchlist()
		{
			// Only Entry.Value is passed on; the Guid key of the pair is not used here.
			frmCalcoliRapidiCommissioni.LoadWatchlistData<object, dalmeRel.ctlWatchlist>(Manager, Entry.Value, 999, 934);
		}
	}

	private sealed class VirtualDataEntry
	{
		public KeyValuePair<Guid, lorreRia.DataManagerVirtualData> Entry;

		public dalmeRel.DataManagerUIVirtual VirtualManager;

		public VirtualDataEntry()
		{
		}

		internal void RefreshVirtualWatchlist()
		{
			frmCalcoliRapidiCommissioni.LoadWatchlistData<object, dalmeRel.ctlWatchlist>(VirtualManager, Entry.Value, 870, 807);
		}
	}

	private sealed class ScannerClosure
	{
		public garraTra.ctlScanner Scanner;

		public MainRibbonForm Form;

		public ScannerClosure()
		{
		}

		/// <summary>
		/// The (object, string) signature lets this be attached as a handler that copies the scan
		/// text onto the scanner's item.
		/// </summary>
		internal void OnScanResult(object sender, string text)
		{
			Form.SetItemText(Scanner, text);
		}
	}

	internal sealed class BasePortfolioTextSetter
	{
		public DataFeed.ctlBasePortfolio Portfolio;

		public beeUI.beeDockContainerItem DockItem;

		public BasePortfolioTextSetter()
		{
		}

		internal void OnPortfolioTitleChanged(object sender, EventArgs e)
		{
			// When DockItem is null the title change is ignored; otherwise the text is read again
			// from Portfolio each time the event fires.
			if (DockItem != null)
			{
				DockItem.Text = RibbonIcebergStrategyComparison.GetPortfolioTitle(Portfolio, 'ʓ', 762);
			}
		}
	}

	internal sealed partial class BarRemovalContext
	{
		public MainRibbonForm Owner;

		public int Index;

		public BarRemovalContext()
		{
		}
	}
}
