using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Hedging.Views;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Forms;
using IxroLio.Workflow.Designer;
using IxroLio.GammaScalping.Views;
using elbeRen;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Controls
{
	/// <summary>
	/// Strategy management control.
	/// </summary>
	public partial class ctlStrategy : AbstractPartControl
	{
		#region Fields
		/// <summary>
		/// Queue safe for use across threads, since the refresh timer is a System.Threading.Timer
		/// and its callbacks do not run on the UI thread.
		/// </summary>
		private readonly ConcurrentQueue<Control> pendingControls = new ConcurrentQueue<Control>();
		private static bool isInitialized;
		/// <summary>
		/// Static, so this one list is shared by every ctlStrategy instance.
		/// </summary>
		public static List<ctlStrategy> instances = new List<ctlStrategy>();

		private StrategyPanels.StrategyPanel strategyHost;
		private ctlVolatility volatilityControl;
		private ctlWhatIf whatIfControl;
		private ctlStrategyEvaluatorCompound evaluatorControl;
		private CtlGammaScalpingView gammaScalpingView;
		private bool isInitialized2;
		private bool redrawPending;
		private bool chainSuspended;
		private bool isLoaded;

		private frmStrategySettings settingsForm;
		private FrmExtendedChain extendedChainForm;
		private FrmTriggerLevels triggerLevelsForm;
		private System.Threading.Timer refreshTimer;

		private ctlComparison.OnSelectComparisonStrategyDelegate selectComparisonHandler2;
		private ctlComparison.OnSelectComparisonStrategyDelegate selectComparisonHandler;
		private EventHandler SettingsChanged;
		private EventHandler DataReady;
		private EventHandler<string> statusMessageHandler;
		private EventHandler settingsChanged;
		private EventHandler<string> messageHandler;
		private OptionCalc.OnCreateOptionsEvaluatorDelegate optionsEvaluatorFactory;
		private EventHandler changedHandler;

		private IContainer components;
		private ButtonItem analysisMenuItem;
		private ButtonItem menuButton;
		private ButtonItem extendedChainButton;
		private SuperTabControlPanel chainTabPanel;
		private SuperTabControlPanel firstTabPanel;
		private SuperTabItem tabItem;
		private SuperTabControlPanel comparisonTabPanel;
		private SuperTabItem chainTab;
		private SuperTabControlPanel strategyTabPanel;
		private SuperTabControlPanel analysisTabPanel;
		private SuperTabItem evaluatorTab;
		private SuperTabControlPanel tabPanel;
		private SuperTabControlPanel gridTabPanel;
		private PanelEx contentPanel2;
		private PanelEx headerPanel2;
		private PanelEx headerPanel;
		private PanelEx legendPanel;
		private PanelEx contentPanel;
		private System.Windows.Forms.Timer uiTimer;
		private IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.FormControls portfolioForm;
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the strategy.
		/// </summary>
		/// <value>The strategy.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{ 
				return base.Strategy; 
			}
			set
			{
				// The setter goes through BindStrategy instead of assigning base.Strategy
				// directly, while the getter reads the base value.
				BindStrategy(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the crosshair is visible.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the crosshair is visible; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCrosshair
		{
			// Reads only the strategy host; the payoff and gamma scalping views set below are
			// never consulted, so after they are changed on their own this value can disagree with
			// them.
			get { return strategyHost != null && strategyHost.ChartsVisible; }
			// Each target is guarded separately, so views that do not exist yet are skipped and
			// keep their own setting.
			set
			{
				if (strategyHost != null)
					strategyHost.ChartsVisible = value;
				// portfolioForm itself is dereferenced without a check here and in the other
				// properties, so it must be set before any of them is used.
				if (portfolioForm.PayoffView != null)
					portfolioForm.PayoffView.HasCrosshair = value;
				if (gammaScalpingView != null)
					gammaScalpingView.HasCrosshair = value;
			}
		}

		/// <summary>
		/// Gets the current strategy view.
		/// </summary>
		/// <value>The current strategy view.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StrategyView CurrentView
		{
			// Tabs are tested in a fixed order and the first match wins; a tab that matches none
			// of them falls through to General, so a newly added tab reports General until it gets
			// its own test here.
			get
			{
				// Strategy.
				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab)
					return StrategyView.General;
				
				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ThirdTab)
					return StrategyView.Payoff;

				// Both chainTab and evaluatorTab are fields of this control, while the other tabs
				// come from portfolioForm, so all of them must belong to MainTabControl for these
				// comparisons to match.
				if (portfolioForm.MainTabControl.SelectedTab == chainTab)
					return StrategyView.Comparison;

				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab)
					return StrategyView.WhatIf;

				// With no evaluator control the analysis tab still reports Analysis, which is also
				// the value for CHART and for any analysis view not listed.
				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTwoTab)
				{
					if (evaluatorControl != null)
					{
						ctlStrategyEvaluatorCompound.StrategyAnalysisView value = evaluatorControl.CurrentView;
						// SIMPLE_GRID maps to AnalysisSimpleGrid and GRID
						// maps to AnalysisGrid.
						return value switch
						{
							ctlStrategyEvaluatorCompound.StrategyAnalysisView.SIMPLE_GRID => StrategyView.AnalysisSimpleGrid
							,ctlStrategyEvaluatorCompound.StrategyAnalysisView.GRID => StrategyView.AnalysisGrid
							,ctlStrategyEvaluatorCompound.StrategyAnalysisView.CHART => StrategyView.Analysis
							,_ => StrategyView.Analysis
						};	
					}
					else
						return StrategyView.Analysis;
				}

				// Hedging.
				if (portfolioForm.MainTabControl.SelectedTab == evaluatorTab)
				{
					// Only the Charts mode gets its own value; every other hedging mode,
					// and a missing hedging view, report Hedging.
					if (portfolioForm.HedgingView != null)
					{
						ctlViewHedging.ViewMode HedgingView = portfolioForm.HedgingView.CurrentViewMode;
						return HedgingView switch
						{
							ctlViewHedging.ViewMode.Charts => StrategyView.HedgingCharts
							,_ => StrategyView.Hedging
						};	
					}

					return StrategyView.Hedging;
				}
				
				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FirstTab)
					return StrategyView.Planning;
				if (portfolioForm.MainTabControl.SelectedTab == tabItem)
					return StrategyView.Montecarlo;

				// Volatility.
				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FourthTab)
				{
					// A missing volatility control reports ImpliedHistorical, the same value as
					// the default arm, so callers cannot tell the two cases apart.
					if (volatilityControl != null)
					{
						ctlVolatility.ViewMode volatilityView = volatilityControl.CurrentView;
						return volatilityView switch
						{
							ctlVolatility.ViewMode.VIEW_SKEW => StrategyView.VolatilitySkewSurface
							,ctlVolatility.ViewMode.VIEW_SKEW_BY_STRIKE => StrategyView.VolatilitySkewByStrike
							,ctlVolatility.ViewMode.VIEW_IMPLIED_VS_HISTORICAL => StrategyView.VolatilityImpliedHistorical
							,ctlVolatility.ViewMode.VIEW_VEGA_IN_VEGA_OUT => StrategyView.VolatilityVegaInVegaOut
							,ctlVolatility.ViewMode.VIEW_IMPLIED_VOLATILITY_STANDARD => StrategyView.VolatilityImpliedStandard
							,ctlVolatility.ViewMode.VIEW_VOLATILITY_CONE_PROBABILITY => StrategyView.VolatilityConeProbability
							,ctlVolatility.ViewMode.VIEW_REALTIME_IMPLIED_VOLATILITY => StrategyView.VolatilityImpliedRealTime
							,_ => StrategyView.VolatilityImpliedHistorical
						};
					}

					return StrategyView.VolatilityImpliedHistorical;
				}

				if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SummaryTab)
					return StrategyView.GammaScalping;

				// General.
				return StrategyView.General;
			}
		}

		/// <summary>
		/// Gets or sets whether the comparison crosshair is visible.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the comparison crosshair is visible; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasComparisonCrosshair
		{
			get { return portfolioForm.ComparisonView != null && portfolioForm.ComparisonView.HasCrosshair; }
			set
			{
				if (portfolioForm.ComparisonView != null)
					portfolioForm.ComparisonView.HasCrosshair = value;
			}
		}

		/// <summary>
		/// Gets or sets the comparison strategy index.
		/// </summary>
		/// <value>The comparison strategy index.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ComparisonStrategyIndex
		{
			// Reports 0 when there is no comparison view, so index 0 cannot be told apart from
			// having no view.
			get { return portfolioForm.ComparisonView == null? 0: portfolioForm.ComparisonView.CurrentStrategyIndex; }
			set
			{
				// Writes are dropped when the comparison view is absent.
				ctlComparison x = portfolioForm.ComparisonView;
				if (x != null)
					x.CurrentStrategyIndex = value;
			}
		}

		/// <summary>
		/// Gets whether the strategy comparison can be finalized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanFinalizeComparison
		{
			get
			{
				// False whenever the comparison view does not exist.
				return portfolioForm.ComparisonView != null && portfolioForm.ComparisonView.CanFinalize;
			}
		}

		/// <summary>
		/// Gets whether the workflow list is being edited.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WorkflowEditing
		{
			get
			{
				// False when there is no workflow list, so a missing list counts as not editing.
				return portfolioForm.WorkflowList != null && portfolioForm.WorkflowList.Editing;
			}
		}

		/// <summary>
		/// Gets or sets whether the options table crosshair is visible.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the options table crosshair is visible; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool StockVolatilityHasCrosshair
		{
			// With no volatility control this returns true, whereas the comparison crosshair
			// returns false when its view is absent.
			get { return volatilityControl == null || volatilityControl.HasStockVolatilityCrosshair; }
			set
			{
				if (volatilityControl != null)
					volatilityControl.HasStockVolatilityCrosshair = value;
			}
		}

		/// <summary>
		/// Gets the volatility reference.
		/// </summary>
		/// <value>The volatility reference.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StockVolatilityReference StockVolatilityReference
		{
			// Without a volatility control this returns the default value of
			// StockVolatilityReference, and assignments are ignored.
			get { return volatilityControl == null? default(StockVolatilityReference): volatilityControl.StockVolatilityReference; }
			set
			{
				if (volatilityControl != null)
					volatilityControl.StockVolatilityReference = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the oscillator panel is visible.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the oscillator panel is visible; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool StockVolatilityOscillator
		{
			// The oscillator is reported visible when there is no volatility control, and
			// assignments are dropped in that case.
			get { return volatilityControl == null? true: volatilityControl.StockVolatilityOscillator; }
			set
			{
				if (volatilityControl != null)
					volatilityControl.StockVolatilityOscillator = value;
			}
		}

		#endregion
	}
}
