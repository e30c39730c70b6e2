/*
 * Hosts two portfolio analysis views, a 3D exposure chart and a simulation grid, on separate tabs
 * of a DotNetBar tab control, and forwards its public properties and commands to the child control
 * that owns each one. The portfolio, chart font, change handlers and some tab objects live in a
 * shared view-state object. Every forwarding member checks its child for null, because Dispose
 * clears both children. A chart font is loaded from a settings file in the constructor, pushed to
 * both children, edited through a settings dialog and written back on dispose. A tab selection
 * change is sent as a window message to the control itself, and WndProc turns that message into
 * the Changed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Tools.Forms;
using IxroLio.UI;

using galdaLio;
using beeUI;

using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	/// <summary>
	/// Portfolio analysis control with a 3D exposure tab and a simulation grid tab
	/// </summary>
	internal sealed class PortfolioView : AbstractPartControl
	{
		/// <summary>
		/// Set once in the static constructor and shared by every instance, so all views load the
		/// same font file and each disposed view overwrites it with its own font.
		/// </summary>
		private static string fontFilePath;

		/// <summary>
		/// Portfolio data
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get => viewState.Portfolio;
			set
			{
				// Kept in the view state as well as pushed to the children, so the getter needs
				// neither child; after Dispose only the stored value changes.
				viewState.Portfolio = value;

				if (analysisControl != null)
					analysisControl.PortfolioData = value;

				if (simulationControl != null)
					simulationControl.Portfolio = value;
			}
		}

		/// <summary>
		/// Active view type
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ctlIxroLioPortfolio.PortfolioViewType ViewType
		{
			// The 3D view is reported while the analysis tab is selected, wherever it sits in
			// the tab strip. Any other tab reads as the grid view.
			get => (tabControl.SelectedTab == analysisTab ? ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_3D : ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_SIMPLE_GRID);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput ChartOptions
		{
			get
			{
				// ChartOptions maps to the analysis control's OptionInput and ChartInput below to
				// its ReferenceOptionInput; both read null and ignore writes once Dispose has
				// released the control.
				return (analysisControl != null ? analysisControl.OptionInput : null);
			}
			set
			{
				if (analysisControl != null)
					analysisControl.OptionInput = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput ChartInput
		{
			get
			{
				return (analysisControl != null ? analysisControl.ReferenceOptionInput : null);
			}
			set
			{
				if (analysisControl != null)
					analysisControl.ReferenceOptionInput = value;
			}
		}

		/// <summary>
		/// Exposure measure
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AnalysisMeasureType MeasureType
		{
			// Falls back to PnL when the analysis control is gone.
			get => (analysisControl?.MeasureType) ?? AnalysisMeasureType.PnL;
			set
			{
				if (analysisControl != null)
					analysisControl.MeasureType = value;
			}
		}

		/// <summary>
		/// 3D Tool
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart3DTool Tool
		{
			// Yields the default Chart3DTool value after disposal.
			get => (analysisControl?.Chart3D) ?? default(Chart3DTool);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get => (analysisControl?.IsActive) ?? false;
			set
			{
				if (analysisControl != null)
					analysisControl.IsActive = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput GreeksInput
		{
			get
			{
				// GreeksInput maps to the simulation control's ActiveOptionInput, while GreeksData
				// below maps to its OptionInput.
				return (simulationControl != null ? simulationControl.ActiveOptionInput : null);
			}
			set
			{
				if (simulationControl != null)
					simulationControl.ActiveOptionInput = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput GreeksData
		{
			get
			{
				return (simulationControl != null ? simulationControl.OptionInput : null);
			}
			set
			{
				if (simulationControl != null)
					simulationControl.OptionInput = value;
			}
		}

		/// <summary>
		/// Measures shown on the simulation grid
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<AnalysisMeasureType> MeasureTypes
		{
			get
			{
				// Null after disposal, so callers must check before iterating.
				return (simulationControl != null ? simulationControl.MeasureTypes : null);
			}
			set
			{
				if (simulationControl != null)
					simulationControl.MeasureTypes = value;
			}
		}

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public PortfolioView()
		{
			// Must run first, because it creates the tab control and both panels that the children
			// are added to next.
			InitializeComponent();

			analysisControl = new PortfolioAnalysisControl()
			{
				Dock = DockStyle.Fill
			};
			// The analysis control fills the panel attached to the first tab, and the simulation
			// control fills the second.
			viewState.AnalysisPanel.Controls.Add(analysisControl);

			simulationControl = new PayoffAnalysisControl()
			{
				Dock = DockStyle.Fill
			};
			simulationPanel.Controls.Add(simulationControl);

			tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			// Picks one of two control-box images from the canvas colour's luminance: above 127
			// gets the first, 127 or below the second.
			tabControl.TabStripColor.ControlBoxDefault.Image = (PortfolioChartControl3.GetLuminanceLevel(StyleManager.MetroColorGeneratorParameters.CanvasColor, 764, 706) > 127 ? QuickAlertsPanel.GetColorOrDefault('\u03F7', '\u03F9') : PortfolioColorPanel.PickColor('\u02C4', '\u02A0'));

			// InitializeComponent selects index 1, and switching to the analysis tab before the
			// handler is attached keeps this initial change from raising Changed.
			tabControl.SelectedTabIndex = 0;
			tabControl.SelectedTabChanged += OnSelectedTabChanged;

			// A result that is null or not a FontData becomes null through the as cast, and the
			// next step replaces it with default font data, so both children always receive a
			// font.
			viewState.ChartFontData = FontData.LoadFromFile(fontFilePath) as FontData;

			if (viewState.ChartFontData == null)
				viewState.ChartFontData = new FontData();

			if (analysisControl != null)
				analysisControl.ChartFont = viewState.ChartFontData;

			if (simulationControl != null)
				simulationControl.FontSettings = viewState.ChartFontData;
		}

		#endregion

		#region AbstractPartControl override methods

		/// <summary>
		/// Dispose resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Children are disposed and nulled first, so every forwarding member afterwards takes
			// its null branch instead of touching a disposed control.
			if (disposing)
			{
				if (analysisControl != null)
				{
					analysisControl.Dispose();
					analysisControl = null;
				}
				if (simulationControl != null)
				{
					simulationControl.Dispose();
					simulationControl = null;
				}
				if (viewState.Components != null)
				{
					viewState.Components.Dispose();
					viewState.Components = null;
				}

				if (viewState.ChartFontData != null)
				{
					// Persists the current chart font to the shared settings file, so the next
					// view constructed loads it.
					viewState.ChartFontData.SaveToFile(fontFilePath);
				}
				viewState.Portfolio = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Raises the change notification posted when the selected tab changes
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// This is the message number that OnSelectedTabChanged sends to this control; it is
			// consumed here and never reaches the base procedure.
			if (m.Msg == 1025)
			{
				// Copies the delegate to a local first, so a concurrent unsubscribe cannot clear
				// it between the null check and the call.
				EventHandler handler = viewState.Changed;

				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
				return;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region External interactions

		/// <summary>
		/// Edit font and axis settings of the analysis views
		/// </summary>
		public void EditChartSettings()
		{
			if (viewState.ChartFontData == null)
				viewState.ChartFontData = new FontData();

			// Without a simulation control the dialog starts from default axis settings.
			var axisInput = simulationControl == null ? default(Chart3DAxisInput) : simulationControl.AxisSettings;

			// The temporary Font only seeds the dialog and is disposed when the dialog closes; the
			// stored settings are rebuilt from dialog.SelectedFont.
			using (var font = viewState.ChartFontData.Create() as Font)
			{
				using (var dialog = new frmAnalysisChartSettings(font, axisInput))
				{
					// On any result other than OK, the font and axis settings stay as they were.
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						viewState.ChartFontData = new FontData(dialog.SelectedFont);

						if (analysisControl != null)
							analysisControl.ChartFont = viewState.ChartFontData;

						if (simulationControl != null)
						{
							simulationControl.FontSettings = viewState.ChartFontData;
							// Axis settings go only to the simulation grid; the analysis control
							// receives just the font.
							simulationControl.AxisSettings = dialog.AxisInput;
						}
					}
				}
			}
		}

		public void RefreshChart()
		{
			// Each command from here down calls one method on one child and does nothing once that
			// child is disposed.
			analysisControl?.ResetChartLayout();
		}

		public void SetProjection(PredefinedProjection projection)
		{
			analysisControl?.ApplyProjection(projection);
		}

		public void ResetChart()
		{
			analysisControl?.ClearChartTool();
		}

		public void SetDragTool(NDragTool dragTool)
		{
			analysisControl?.AttachDragTool(dragTool);
		}

		public void FitChart()
		{
			analysisControl?.UseTrackballTool();
		}

		public void ClearChart()
		{
			analysisControl?.UseZoomTool();
		}

		public void PrintChart()
		{
			analysisControl?.UseOffsetTool();
		}

		public void ExportChart()
		{
			analysisControl?.SaveChartImage();
		}

		/// <summary>
		/// These last two commands act on the simulation grid: one runs its analysis and the other
		/// exports the grid.
		/// </summary>
		public void RefreshGreeks()
		{
			simulationControl?.RunAnalysis();
		}

		public void UpdateGreeks()
		{
			simulationControl?.ExportSimulationGrid();
		}

		/// <summary>
		/// Raised after the selected tab has changed
		/// </summary>
		public event EventHandler Changed
		{
			add
			{
				EventHandler previous;
				EventHandler current;
				do
				{
					// Lock-free subscribe: reads the current delegate, builds the combined list
					// and swaps it in only if no other thread replaced the field meanwhile;
					// otherwise the loop retries with the newer value.
					previous = viewState.Changed;
					EventHandler combined = (EventHandler)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewState.Changed, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler previous;
				EventHandler current;
				do
				{
					// Same retry pattern as add, using Delegate.Remove; removing a handler that
					// was never subscribed leaves the list unchanged.
					previous = viewState.Changed;
					EventHandler reduced = (EventHandler)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewState.Changed, reduced, previous);
				}
				while (current != previous);
			}
		}
		#endregion

		#region Designer generated

		/// <summary>
		/// Designer method
		/// </summary>
		private void InitializeComponent()
		{
			tabControl = new DevComponents.DotNetBar.SuperTabControl();
			analysisTab = new DevComponents.DotNetBar.SuperTabItem();
			viewState.AnalysisPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			viewState.SimulationTab = new DevComponents.DotNetBar.SuperTabItem();
			simulationPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			((ISupportInitialize)tabControl).BeginInit();
			tabControl.SuspendLayout();
			SuspendLayout();
			// 
			// tabControl
			// 
			tabControl.ControlBox.CloseBox.Name = PortfolioChartControl2.DecodeText(4, 975719439, null);
			tabControl.ControlBox.MenuBox.Name = PortfolioChartControl2.DecodeText(2, 975719433, null);
			tabControl.ControlBox.Name = PortfolioChartControl2.DecodeText(3, 975719432, null);
			tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				tabControl.ControlBox.MenuBox,
				tabControl.ControlBox.CloseBox});
			tabControl.Controls.Add(simulationPanel);
			tabControl.Controls.Add(viewState.AnalysisPanel);
			tabControl.Dock = DockStyle.Fill;
			tabControl.Location = new Point(0, 0);
			tabControl.Name = FontFactory.GetString(24, 141280533, 7);
			tabControl.ReorderTabsEnabled = true;
			tabControl.SelectedTabFont = new Font(FontFactory.GetString(19, 141280517, 5), 9F, FontStyle.Bold);
			tabControl.SelectedTabIndex = 1;
			tabControl.Size = new Size(933, 538);
			tabControl.TabFont = new Font(FontFactory.GetString(4, 141280518, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			tabControl.TabIndex = 0;
			tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				analysisTab,
				viewState.SimulationTab});
			tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			tabControl.Text = PortfolioTabView2.LookupString(1879563486, typeof(PortfolioAnalysisControl.PlaceholderHolder), 3, '\u001A');
			// 
			// analysisTab
			// 
			analysisTab.AttachedControl = viewState.AnalysisPanel;
			analysisTab.GlobalItem = false;
			analysisTab.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetString(634196890, 3, 9, 2);
			analysisTab.PredefinedColor = eTabItemColor.BlueOrb;
			analysisTab.Text = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084247, null);
			// 
			// analysisPanel
			// 
			viewState.AnalysisPanel.Dock = DockStyle.Fill;
			viewState.AnalysisPanel.Location = new Point(0, 25);
			viewState.AnalysisPanel.Name = PortfolioTabView2.LookupString(1879563456, typeof(ctlStrategiesQuickAlerts), 2, '9');
			viewState.AnalysisPanel.Size = new Size(933, 513);
			viewState.AnalysisPanel.TabIndex = 1;
			viewState.AnalysisPanel.TabItem = analysisTab;
			// 
			// simulationTab
			// 
			viewState.SimulationTab.AttachedControl = simulationPanel;
			viewState.SimulationTab.GlobalItem = false;
			viewState.SimulationTab.Name = TextBuilder.GetString(5, 15L, 13, 1133357697);
			viewState.SimulationTab.PredefinedColor = eTabItemColor.YellowOrb;
			viewState.SimulationTab.Text = TextBuilder.GetString(2, 2L, 15, 1133357719);
			// 
			// simulationPanel
			// 
			simulationPanel.Dock = DockStyle.Fill;
			simulationPanel.Location = new Point(0, 25);
			simulationPanel.Name = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084249, null);
			simulationPanel.Size = new Size(933, 513);
			simulationPanel.TabIndex = 0;
			simulationPanel.TabItem = viewState.SimulationTab;
			// 
			// PortfolioView
			// 
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(tabControl);
			base.DoubleBuffered = true;
			base.Font = new Font(FontFactory.GetString(16, 141280518, 6), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = PortfolioTabView2.LookupString(1879563457, typeof(ControlHelper), 4, ':');
			base.Size = new Size(933, 538);
			((ISupportInitialize)tabControl).EndInit();
			tabControl.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		#endregion Designer generated

		#region Static constructor

		/// <summary>
		/// Static constructor
		/// </summary>
		[SecuritySafeCritical]
		static PortfolioView()
		{
			// Runs once, before any instance is constructed, so the resolver is attached before
			// InitializeComponent first runs.
			ChartPartControl.AttachResourceResolver();

			// The file name is fixed, which is why every instance shares one font file in the
			// settings folder.
			fontFilePath = Path.Combine(PortfolioForm.GetSettingsFolder(387, 506), "defSimGridFont.dat");
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Posts a change notification when the selected tab changes
		/// </summary>
		private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			// Sends message 1025 to this control's own window handle, and WndProc handles it by
			// raising Changed.
			HedgeSettingsForm.SendWindowMessage(new HandleRef(this, Handle), 1025u, IntPtr.Zero, IntPtr.Zero, '\u0319', 779);
		}

		#endregion

		/// <summary>
		/// Control with the 3D exposure analysis
		/// </summary>
		private PortfolioAnalysisControl analysisControl;

		/// <summary>
		/// Control with the exposure simulation grid
		/// </summary>
		private PayoffAnalysisControl simulationControl;

		/// <summary>
		/// Tabs start as analysis then simulation, but ReorderTabsEnabled lets them move, so
		/// ViewType compares the selected tab object rather than its index.
		/// </summary>
		private DevComponents.DotNetBar.SuperTabControl tabControl;

		private DevComponents.DotNetBar.SuperTabControlPanel simulationPanel;

		private DevComponents.DotNetBar.SuperTabItem analysisTab;

		/// <summary>
		/// Local data
		/// </summary>
		private HedgeSettingsForm.ViewState viewState = new HedgeSettingsForm.ViewState();
	}
}
