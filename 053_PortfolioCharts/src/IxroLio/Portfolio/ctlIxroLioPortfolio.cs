/*
 * A partial WinForms part control that holds the portfolio workspace, correlation, hedge-settings,
 * daily-realized and payoff sub-controls alongside tabbed DotNetBar panels. Its designer-hidden
 * properties read and write the chart and grid settings of quickAlerts.Calculator, falling back to
 * fixed defaults while no calculator exists. PortfolioView reports which view is active from the
 * selected tab. Subscriptions to OnViewChanged are stored in changeHandler through lock-free
 * compare-and-swap accessors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls;
using calneVo;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using PortfolioCharts;
namespace IxroLio.Portfolio
{
	public partial class ctlIxroLioPortfolio : AbstractPartControl
	{
		private PortfolioWorkspaceControl primaryPart;

		private HedgeSettingsPanel tertiaryPart;

		private CorrelationPartControl secondaryPart;

		private CtlDailyRealizedGeneric dailyRealizedControl;

		/// <summary>
		/// A concurrent queue, so controls can be enqueued and dequeued from different threads
		/// without a separate lock.
		/// </summary>
		private readonly ConcurrentQueue<Control> pendingControls;

		private StrategyContext strategyContext;

		/// <summary>
		/// A System.Threading.Timer runs its callbacks on thread-pool threads, not on the UI
		/// thread.
		/// </summary>
		private System.Threading.Timer refreshTimer;

		/// <summary>
		/// Static, so one value is shared by every instance of this control.
		/// </summary>
		private static double averageRedrawMs;

		private readonly ThreadSafeBool redrawGuard;

		private ctlSimplePayoff payoffView;

		private EventHandler changeHandler;

		private SuperTabControlPanel strategiesTabPanel;

		private SuperTabControlPanel analysisTabPanel;

		private SuperTabItem footerTab;

		private SuperTabItem portfolioTab;

		private PanelEx mainPanel;

		private PanelEx gridPanel;

		private PanelEx headerPanel;

		private PanelEx footerPanel;

		private SuperTabControlPanel payoffTabPanel;

		private SuperTabControlPanel strategiesTabPanel2;

		private SuperTabControlPanel summaryTabPanel;

		private PanelEx payoffPanel;

		private SuperTabControlPanel alertsTabPanel;

		private PanelEx alertsPanel;

		/// <summary>
		/// Hidden from the property grid and from designer serialization because the value comes
		/// from the current tab at run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioViewType PortfolioView
		{
			get
			{
				SuperTabItem selectedTab = tabControl.SelectedTab;
				// With no tab selected, the control reports the payoff view.
				if (selectedTab == null)
				{
					return PortfolioViewType.PAYOFF;
				}
				if (selectedTab == strategiesTab)
				{
					PortfolioEditorPanel calculator = quickAlerts.Calculator;
					// On the strategies tab, the calculator's own view type wins; without a
					// calculator the answer defaults to the 3D analysis view.
					if (calculator == null)
					{
						return PortfolioViewType.ANALYSIS_3D;
					}
					return calculator.ViewType;
				}
				// The payoff tab maps to PAYOFF, and every other tab maps to NORMAL.
				return (selectedTab == payoffTab) ? PortfolioViewType.PAYOFF : PortfolioViewType.NORMAL;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput Analysis_Chart3D_XInput
		{
			// Returns null while no calculator exists.
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return null;
				}
				return quickAlerts.Calculator.ChartEvaluatorInput;
			}
			// Without a calculator the assigned value is dropped, so it is not applied to a
			// calculator created later.
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.ChartEvaluatorInput = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput Analysis_Chart3D_ZInput
		{
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return null;
				}
				return quickAlerts.Calculator.ChartOptionInput;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.ChartOptionInput = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AnalysisMeasureType Analysis_Chart3D_OutputMeasure
		{
			// AtNow is the measure reported while no calculator exists.
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return AnalysisMeasureType.AtNow;
				}
				return quickAlerts.Calculator.ChartMeasureType;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.ChartMeasureType = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart3DTool Analysis_Chart3D_CurrentTool
		{
			// Read-only; reports None without a calculator.
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return Chart3DTool.None;
				}
				return quickAlerts.Calculator.ChartTool;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Analysis_Chart3D_RedrawEnabled
		{
			// Maps onto the calculator's ChartVisible flag and reads false when there is no
			// calculator.
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return false;
				}
				return quickAlerts.Calculator.ChartVisible;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.ChartVisible = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput Analysis_SimpleGrid_RowsInput
		{
			// The grid's rows come from SecondaryOptionInput, while the columns property below
			// uses SecondaryEvaluatorInput.
			get
			{
				PortfolioEditorPanel calculator = quickAlerts.Calculator;
				if (calculator == null)
				{
					return null;
				}
				return calculator.SecondaryOptionInput;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.SecondaryOptionInput = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput Analysis_SimpleGrid_ColumnsInput
		{
			get
			{
				PortfolioEditorPanel calculator = quickAlerts.Calculator;
				if (calculator == null)
				{
					return null;
				}
				return calculator.SecondaryEvaluatorInput;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.SecondaryEvaluatorInput = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<AnalysisMeasureType> Analysis_SimpleGrid_SelectedOutputs
		{
			get
			{
				if (quickAlerts.Calculator == null)
				{
					return null;
				}
				return quickAlerts.Calculator.SecondaryMeasureTypes;
			}
			set
			{
				if (quickAlerts.Calculator != null)
				{
					quickAlerts.Calculator.SecondaryMeasureTypes = value;
				}
			}
		}

		/// <summary>
		/// Explicit accessors update changeHandler without a lock, so handlers can be added or
		/// removed from several threads at once.
		/// </summary>
		public event EventHandler OnViewChanged
		{
			add
			{
				EventHandler eventHandler = changeHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Combine builds a new delegate, and CompareExchange stores it only if
					// changeHandler still equals the snapshot. If another thread changed it first,
					// the loop retries with the newer value.
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = changeHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Remove takes out the last matching occurrence, and a handler that was never
					// added leaves the list unchanged.
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
	}
}
