/*
 * A WinForms control that holds backtest parameters and drives its work through custom window
 * messages to its own handle. The constructor builds the designer controls and forces a window
 * handle. It registers the panel in the static Instances list, fills ComboSignal with two entries
 * and sets up the value input and parameter grid, then subscribes its handlers to Host callbacks
 * and events. WndProc maps messages 1025 to 1033 to building or disposing the chart and results
 * panels, value updates, grid refreshes and applying a pending template. RedrawAllInstances and
 * RefreshHandle request grid refreshes through message 1032, and Dispose unregisters the panel and
 * disposes Host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.ChartSettings
{
	internal sealed partial class BacktestPanel : UserControl
	{
		/// <summary>
		/// Taken once in the constructor, after the handle is forced into existence, so that
		/// messages can be addressed to this control's window.
		/// </summary>
		private readonly HandleRef WindowHandle;
		/// <summary>
		/// Each panel adds itself in the constructor and removes itself in Dispose, and
		/// RedrawAllInstances walks this list.
		/// </summary>
		public static List<BacktestPanel> Instances;
		public ResourceApplier Host;
		private ChartSettingsPanel chartState;
		/// <summary>
		/// Set in the constructor to the managed thread id of the thread that created the panel.
		/// </summary>
		private int currentStep;
		private IContainer components;
		private ButtonX actionButton;
		private ButtonX buttonRemove;
		private ButtonX buttonRun;
		private DataGridViewTextBoxColumn columnName;
		private DataGridViewTextBoxColumn columnValue;
		private DataGridViewButtonColumn actionColumn;
		private beeTableLayoutPanel layoutPanel;
		private beeTableLayoutPanel layoutMiddle;
		private beeTableLayoutPanel layoutBottom;
		private Label statusLabel;
		private GroupPanel groupParameters;
		private beeSuperGrid superGrid;
		private GroupPanel groupOptions;
		internal ComboBoxEx strategyCombo;
		internal ComboBoxEx ComboSignal;
		private ButtonX runButton;
		private VolumeOverlayEditor2.DesignerControls chartRef;

		public double GetBestScore()
		{
			return ChartSettings2.GetThreadSafeValue<ThreadSafeDouble>(Host.bz, 663, 'ʔ');
		}

		public double GetCurrentValue()
		{
			return ChartSettings2.GetThreadSafeValue<ThreadSafeDouble>(Host.ca, 49, '2');
		}

		public CancellationTokenSource GetCancellationSource()
		{
			return Host.be;
		}

		public string GetSettingsText()
		{
			return Host.ႳႣ();
		}

		public ctlChart GetChartControl()
		{
			return Host.ႨႥ();
		}

		public void SetChartControl(ctlChart chart)
		{
			((EngineBase)Host).ႳႣ(chart);
		}

		/// <summary>
		/// Only index 0 maps to Quantity, so any other index, including -1 when nothing is
		/// selected, yields Amount.
		/// </summary>
		public QuantityAmountMode GetQuantityMode()
		{
			if (ComboSignal.SelectedIndex != 0)
			{
				return QuantityAmountMode.Amount;
			}
			return QuantityAmountMode.Quantity;
		}

		public double GetNumericValue()
		{
			return chartRef.ValueInput.Value;
		}

		public BacktestPanel()
		{
			chartRef = new VolumeOverlayEditor2.DesignerControls();
			chartRef.ChartTemplateStore = new ThreadSafeObject<ChartTemplate>(default(ChartTemplate));

			Host = new ResourceApplier();
			chartRef.ParamsByName = new Dictionary<string, Param>();
			InitializeComponent();
			ChartSettings2.RedrawControl<Control>(this, 'ț', 608);
			// A handle must exist before the HandleRef is built, and CreateHandle forces one even
			// if the control has not been shown.
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}
			WindowHandle = new HandleRef(this, this.Handle);

			currentStep = Thread.CurrentThread.ManagedThreadId;
			// Registration happens before Host events are wired, so a redraw request can reach the
			// panel early.
			Instances.Add(this);
			ComboSignal.Items.Add(miraFen.Resources.chartSignal.ႥႥ());
			ComboSignal.Items.Add(miraFen.Resources.chartSignal.ႤႨ());
			OptimizationTimeControl.SetSelectedIndex<ListControl>(ComboSignal, OrderQuantityChart.GetQuantityAmountMode(164, 'Ç'), 122, 'H');
			EditDataForm.SetDoubleInputValue<DoubleInput>(chartRef.ValueInput, PointAndFigureStyleForm.GetQuantityAmount(947, 944), 55, 50);
			miraFen.Resources.CtlPriceStyleCandlesFootprint.Ⴈ<NumericInputBase>(chartRef.ValueInput, false, 327, 'Œ');
			ChartSettings2.ApplyValueChangedTrigger<NumericInputBase>(chartRef.ValueInput, eTriggerType.Update, 1002, 'ϐ');
			miraFen.Resources.chartBacktest.Ⴍ<NumericInputBase, EventHandler>(chartRef.ValueInput, new EventHandler(HandleChartRefresh), 'p', 'p');

			// Host callbacks are attached only after InitializeComponent, so every handler finds
			// the controls already created.
			Host.ႣႷ(new ResourceApplier.StepHandler(ProcessCommand));
			Host.ႣႣ(new EventHandler<EventArgs>(PostRibbonCommand1029));
			Host.ႣႳ(new EventHandler<EventArgs>(PostRibbonCommand1030));
			Host.ႣႤ(new EventHandler<ComboStyleHelpers>(OnHandleNotified));
			Host.cd += PostRibbonCommand1025;
			Host.ce += PostRibbonCommand1026;
			Host.cf += OnLayoutChanged;

			ChartHelpers.Ⴀ<Font, SuperGridControl>(superGrid, StrategyAreaEditor.GetControlFont<Control>(this, 177, '¾'), 'ȭ', 595);
			VolumeOverlayPanel.SetRowHeight<GridColumnHeader>(miraFen.Resources.CtlPriceStyleCandlesFootprint.Ⴄ<GridPanel>(superGrid.PrimaryGrid, 'ε', 933), 22, 'f', 88);
			EditDataForm.SetGridPanelEditable<GridPanel>(superGrid.PrimaryGrid, true, 323, 320);
			miraFen.beeOptimizationDialogManager.Ⴅ<GridContainer>(superGrid.PrimaryGrid, false, '`', '#');
			miraFen.Resources.CtlPriceSyleTPOOther.Ⴅ<GridPanel>(superGrid.PrimaryGrid, false, 'ψ', 939);
			superGrid.PrimaryGrid.ShowRowDirtyMarker = false;
			superGrid.PrimaryGrid.MultiSelect = false;
			superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			chartRef.ThirdColumn.RenderType = typeof(ChartButtonEditor);
			chartRef.ThirdColumn.EditorType = typeof(ChartButtonEditor);
			chartRef.ThirdColumn.AllowEdit = true;
			chartRef.ThirdColumn.ReadOnly = false;
			chartRef.ThirdColumn.DefaultNewRowCellValue = miraFen.Resources.ctlSidebarBacktest.ႥႣ();
			// The row that holds LocalizationHelper gets zero height, which hides it while keeping
			// it in the layout.
			TableLayoutPanelCellPosition position = layoutPanel.GetPositionFromControl(chartRef.LocalizationHelper);
			layoutPanel.RowStyles[position.Row].Height = 0;

			chartRef.ValueInput.ValueChangedTrigger = eTriggerType.Update;
			// HandleChartReset is subscribed directly to ValueChanged, and its trigger was set to
			// Update just above.
			chartRef.ValueInput.ValueChanged += new EventHandler(HandleChartReset);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing the panel first keeps RedrawAllInstances from messaging a window that
				// is being torn down.
				Instances.Remove(this);
				if (Host != null)
				{
					// Host is nulled after disposal so a second Dispose call skips it.
					Host.Dispose();
					Host = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				chartRef.ParamsByName = null;
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Each recognised custom message returns without reaching base.WndProc, and any other
			// message falls through to the default handling.
			switch (m.Msg)
			{
				case 1025:
					BuildChartPanel();
					return;
				case 1026:
					DisposeChartPanel();
					return;
				case 1027:
					// LParam is passed on unchanged, so its meaning is set by whoever sends
					// message 1027.
					UpdateChartValue(m.LParam);
					return;
				case 1028:
					BuildResultsPanel();
					return;
				case 1029:
					DisposeResultsPanel();
					return;
				case 1030:
					ResetViewState();
					return;
				case 1031:
					// Both message parameters are forwarded as raw pointers.
					OnResultsScrolled(m.WParam, m.LParam);
					return;
				case 1032:
					RefreshParameterGrid();
					return;
				case 1033:
					// The store is set to null here, and whatever Set returns is applied only if
					// it is a non-null ChartTemplate.
					ChartTemplate template = chartRef.ChartTemplateStore.Set(null) as ChartTemplate;
					if (template != null)
					{
						ApplyBacktestSettings(template);
					}
					return;
			}
			base.WndProc(ref m);
		}

		public static void RedrawAllInstances()
		{
			// Message 1032 goes to every registered panel and is handled by RefreshParameterGrid
			// on each panel's own window.
			foreach (BacktestPanel panel in Instances)
			{
				miraFen.Resources.ctlChartRibbon.Ⴍ(panel.WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero, 332, 'ħ');
			}
		}

		/// <summary>
		/// Scans the combo linearly and selects the first item whose text matches; null or empty
		/// text, or no match, returns false and leaves the selection unchanged.
		/// </summary>
		private bool SelectItemByText(string text)
		{
			if (ChartTextStyle.IsNullOrEmptyValue<string>(text, 340, 262))
			{
				return false;
			}

			int foundIndex = -1;
			int index = 0;
			foreach (object entry in strategyCombo.Items)
			{
				// Every entry must be a ComboItem2 for this cast to succeed, and null entries are
				// skipped by the check below.
				ComboItem2 item = (ComboItem2)entry;
				if (item != null && ChartGroupPanel.IsSameText<string, string>(OcoLinkDialog.ToStringOrNull<object>(item, 602, 607), text, 'R', '9'))
				{
					foundIndex = index;
					break;
				}
				index++;
			}

			if (foundIndex >= 0)
			{
				strategyCombo.SelectedIndex = foundIndex;
				return true;
			}
			return false;
		}

		/// <summary>
		/// With force set, message 1032 goes through the same ribbon helper that RedrawAllInstances
		/// uses; otherwise PostMessage queues it and returns at once.
		/// </summary>
		public void RefreshHandle(bool force = false)
		{
			if (force)
			{
				miraFen.Resources.ctlChartRibbon.Ⴍ(WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero, 929, 'ύ');
				return;
			}
			UIExtensions.PostMessage(WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero);
		}
	}
}
