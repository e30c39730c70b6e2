/*
 * Hosts a two-tab panel that pairs a payoff chart control with a payoff analysis control and gives
 * callers one surface for both. The constructor builds the tabs and places the chart in the first
 * tab's panel and the analysis control in the second. It also styles the tab strip from the Metro
 * canvas color and loads shared font settings from a file. Most members forward a value or command
 * to one of the two child controls, and fall back to a default or do nothing once Dispose has
 * released them. A tab switch becomes message 1025 on the control's own handle, and WndProc
 * answers it by raising the handlers registered through AddChangedHandler.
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
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Tools.Forms;
using IxroLio.UI;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
	internal sealed class PortfolioEditorPanel : AbstractPartControl
	{
		/// <summary>
		/// Setting the portfolio also passes it to both child controls so the chart and the
		/// analysis grid show the same data; the getter returns only the stored field.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get
			{
				return this.portfolio;
			}
			set
			{
				this.portfolio = value;
				PayoffChartControl chart = this.chartControl;
				if (chart != null)
				{
					chart.Portfolio = value;
				}
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis == null)
				{
					return;
				}
				analysis.Portfolio = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType ViewType
		{
			// The tab holding the chart control reports the 3D view wherever it sits in the tab
			// strip; any other selected tab reports the grid analysis view.
			get
			{
				// Comparing the tab item itself rather than SelectedTabIndex matters because
				// InitializeComponent enables tab reordering, so a tab's index can change.
				if (this.tabControl.SelectedTab != this.tabParts.tabItem)
				{
					return IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_SIMPLE_GRID;
				}
				return IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.ANALYSIS_3D;
			}
		}

		/// <summary>
		/// Maps onto the chart's EvaluatorInput; with no chart the getter returns null and the
		/// setter drops the value.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput ChartEvaluatorInput
		{
			get
			{
				PayoffChartControl chart = this.chartControl;
				if (chart == null)
				{
					return null;
				}
				return chart.EvaluatorInput;
			}
			set
			{
				PayoffChartControl chart = this.chartControl;
				if (chart != null)
				{
					chart.EvaluatorInput = value;
				}
			}
		}

		/// <summary>
		/// Maps onto the chart's ReferenceInput, with the same null fallback as
		/// ChartEvaluatorInput.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput ChartOptionInput
		{
			get
			{
				PayoffChartControl chart = this.chartControl;
				if (chart == null)
				{
					return null;
				}
				return chart.ReferenceInput;
			}
			set
			{
				PayoffChartControl chart = this.chartControl;
				if (chart != null)
				{
					chart.ReferenceInput = value;
				}
			}
		}

		/// <summary>
		/// Reads AtNow when the chart has been released.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AnalysisMeasureType ChartMeasureType
		{
			get
			{
				PayoffChartControl chart = this.chartControl;
				if (chart == null)
				{
					return AnalysisMeasureType.AtNow;
				}
				return chart.MeasureType;
			}
			set
			{
				PayoffChartControl chart = this.chartControl;
				if (chart != null)
				{
					chart.MeasureType = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart3DTool ChartTool
		{
			get
			{
				PayoffChartControl chart = this.chartControl;
				if (chart == null)
				{
					return Chart3DTool.None;
				}
				return chart.Chart3DTool;
			}
		}

		/// <summary>
		/// Visibility here is the chart's AutoRefresh flag, so turning it off stops the chart
		/// refreshing; it reads false with no chart.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ChartVisible
		{
			get
			{
				PayoffChartControl chart = this.chartControl;
				return chart != null && chart.AutoRefresh;
			}
			set
			{
				PayoffChartControl chart = this.chartControl;
				if (chart != null)
				{
					chart.AutoRefresh = value;
				}
			}
		}

		/// <summary>
		/// SecondaryOptionInput maps onto the analysis control's SelectedOption, and
		/// SecondaryEvaluatorInput onto its OptionInput; both read null without that control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionEvaluatorInput SecondaryOptionInput
		{
			get
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis == null)
				{
					return null;
				}
				return analysis.SelectedOption;
			}
			set
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis != null)
				{
					analysis.SelectedOption = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionEvaluatorInput SecondaryEvaluatorInput
		{
			get
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis == null)
				{
					return null;
				}
				return analysis.OptionInput;
			}
			set
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis != null)
				{
					analysis.OptionInput = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<AnalysisMeasureType> SecondaryMeasureTypes
		{
			get
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis == null)
				{
					return null;
				}
				return analysis.MeasureTypes;
			}
			set
			{
				PayoffAnalysisControl analysis = this.analysisControl;
				if (analysis != null)
				{
					analysis.MeasureTypes = value;
				}
			}
		}

		/// <summary>
		/// Adds a handler without a lock: it combines against a snapshot of changed and retries
		/// with the value CompareExchange returns until no other thread replaced the field in
		/// between, so concurrent adds are not lost.
		/// </summary>
		public void AddChangedHandler(EventHandler value)
		{
			EventHandler current = this.changed;
			EventHandler original;
			do
			{
				original = current;
				EventHandler combined = (EventHandler)Delegate.Combine(original, value);
				current = Interlocked.CompareExchange<EventHandler>(ref this.changed, combined, original);
			}
			while ((object)current != original);
		}

		/// <summary>
		/// Uses the same retry loop as AddChangedHandler but with Delegate.Remove; removing a
		/// handler that was never added leaves the list as it was.
		/// </summary>
		public void RemoveChangedHandler(EventHandler value)
		{
			EventHandler current = this.changed;
			EventHandler original;
			do
			{
				original = current;
				EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
				current = Interlocked.CompareExchange<EventHandler>(ref this.changed, reduced, original);
			}
			while ((object)current != original);
		}

		/// <summary>
		/// Opens the settings dialog seeded with the current font and the analysis control's axis
		/// input, or a default axis input without that control. The Font from GetFont is disposed
		/// when the dialog closes. Only on OK is a new FontData built from the chosen font and
		/// handed to both controls, and the dialog's X axis input goes only to the analysis
		/// control.
		/// </summary>
		public void EditChartSettings()
		{
			if (this.fontData == null)
			{
				this.fontData = new FontData();
			}
			Chart3DAxisInput axisInput = ((this.analysisControl != null) ? this.analysisControl.AxisInput : default(Chart3DAxisInput));
			using (Font font = this.fontData.GetFont())
			{
				using (frmAnalysisChartSettings dialog = new frmAnalysisChartSettings(font, axisInput))
				{
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					this.fontData = new FontData(dialog.SelectedFont);
					PayoffChartControl chart = this.chartControl;
					if (chart != null)
					{
						chart.ChartFont = this.fontData;
					}
					PayoffAnalysisControl analysis = this.analysisControl;
					if (analysis == null)
					{
						return;
					}
					analysis.FontSettings = this.fontData;
					this.analysisControl.AxisInput = dialog.XAxisInput;
				}
			}
		}

		/// <summary>
		/// Each chart command from here to PanChart makes one call on the chart control and does
		/// nothing once Dispose has set it to null.
		/// </summary>
		public void ClearChart()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.ResetChartLayout();
		}

		public void SetProjection(PredefinedProjection projection)
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.SetProjection(projection);
		}

		public void RefreshChart()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.ClearTool();
		}

		public void SetDragTool(NDragTool dragTool)
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.SetDragTool(dragTool);
		}

		public void ResetChart()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.UseTrackballTool();
		}

		public void ZoomChartIn()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.UseZoomTool();
		}

		public void ZoomChartOut()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.UseOffsetTool();
		}

		public void PanChart()
		{
			PayoffChartControl chart = this.chartControl;
			if (chart == null)
			{
				return;
			}
			chart.ExportChart();
		}

		/// <summary>
		/// The two secondary commands run the analysis or export the portfolio report on the
		/// analysis control, again doing nothing without it.
		/// </summary>
		public void ApplySecondaryAction()
		{
			PayoffAnalysisControl analysis = this.analysisControl;
			if (analysis == null)
			{
				return;
			}
			analysis.RunAnalysis();
		}

		public void ResetSecondaryChart()
		{
			PayoffAnalysisControl analysis = this.analysisControl;
			if (analysis == null)
			{
				return;
			}
			analysis.ExportPortfolioReport();
		}

		/// <summary>
		/// Message 1025 is the id OnSelectedTabChanged passes with this control's handle. It is
		/// consumed here by raising changed and never reaches base.WndProc. The handler is copied
		/// to a local first so a concurrent remove cannot null it between the check and the call.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 1025)
			{
				EventHandler handler = this.changed;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
				return;
			}
			base.WndProc(ref m);
		}

		public PortfolioEditorPanel()
		{
			// Must run first because the tab panels the child controls are added to are created
			// there.
			this.InitializeComponent();
			this.chartControl = new PayoffChartControl();
			this.chartControl.Dock = DockStyle.Fill;
			this.firstTabPanel.Controls.Add(this.chartControl);
			this.analysisControl = new PayoffAnalysisControl();
			this.analysisControl.Dock = DockStyle.Fill;
			this.tabParts.tabPanel.Controls.Add(this.analysisControl);
			// The strip background gets a single-color gradient of the Metro canvas color. The
			// control box glyph is black when the luminance computed for that color is above 127
			// and white otherwise, so it contrasts with the background.
			SuperTabLinearGradientColorTable colorTable = this.tabControl.TabStripColor.Background;
			Color[] array = new Color[1];
			int num = 0;
			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			array[num] = parameters.CanvasColor;
			colorTable.Colors = array;
			SuperTabControlBoxStateColorTable colorTable2 = this.tabControl.TabStripColor.ControlBoxDefault;
			MetroColorGeneratorParameters parameters2 = StyleManager.MetroColorGeneratorParameters;
			colorTable2.Image = ((OptionsDialog.GetColorLuminance(parameters2.CanvasColor, 769, 813) > 127) ? Color.Black : Color.White);
			// Selecting tab 0 overrides the index 1 set in InitializeComponent, and subscribing
			// only afterwards means this initial selection raises no change notification.
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);
			// The cast yields null when LoadFromFile returns something other than FontData, and
			// either null case falls back to default settings; the one instance is then shared by
			// both child controls.
			this.fontData = FontData.LoadFromFile(PortfolioEditorPanel.fontFilePath) as FontData;
			if (this.fontData == null)
			{
				this.fontData = new FontData();
			}
			PayoffChartControl chart = this.chartControl;
			if (chart != null)
			{
				chart.ChartFont = this.fontData;
			}
			PayoffAnalysisControl analysis = this.analysisControl;
			if (analysis == null)
			{
				return;
			}
			analysis.FontSettings = this.fontData;
		}

		/// <summary>
		/// The child controls are disposed and nulled only when disposing is true, which sends
		/// every forwarding member down its no-op or default path. The font settings are saved to
		/// fontFilePath whether or not disposing is true, and the portfolio reference is dropped
		/// before the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.chartControl != null)
			{
				this.chartControl.Dispose();
				this.chartControl = null;
			}
			if (disposing && this.analysisControl != null)
			{
				this.analysisControl.Dispose();
				this.analysisControl = null;
			}
			IContainer components = this.components;
			if (components != null)
			{
				components.Dispose();
			}
			this.components = null;
			if (this.fontData != null)
			{
				this.fontData.SaveToFile(PortfolioEditorPanel.fontFilePath);
			}
			this.portfolio = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Binds the first tab item to firstTabPanel and the second to the panel held in tabParts.
		/// Both panels are 933 by 513 at y 25, leaving a 25-pixel header strip in the 538-pixel
		/// control. Names, texts and font family names come from lookup calls.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new SuperTabControl();
			this.tabParts.tabItem = new SuperTabItem();
			this.firstTabPanel = new SuperTabControlPanel();
			this.secondTabItem = new SuperTabItem();
			this.tabParts.tabPanel = new SuperTabControlPanel();
			((ISupportInitialize)this.tabControl).BeginInit();
			this.tabControl.SuspendLayout();
			base.SuspendLayout();
			this.tabControl.ControlBox.CloseBox.Name = ItemPickerForm.LookUpString(null, 1379919051, null, 6);
			this.tabControl.ControlBox.MenuBox.Name = ItemPickerForm.LookUpString(null, 1379919045, null, 8);
			this.tabControl.ControlBox.Name = ItemPickerForm.LookUpString(null, 1379919050, null, 7);
			this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.tabControl.ControlBox.MenuBox,
				this.tabControl.ControlBox.CloseBox
			});
			this.tabControl.Controls.Add(this.tabParts.tabPanel);
			this.tabControl.Controls.Add(this.firstTabPanel);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(0, 0);
			this.tabControl.Name = GridFontHelper.DecodeText(840861099, 1, null, typeof(GallalorImport.ImportRow));
			this.tabControl.ReorderTabsEnabled = true;
			this.tabControl.SelectedTabFont = new Font(CorrelationPartControl.ResolveText(18, null, 2, 659709412), 9f, FontStyle.Bold);
			this.tabControl.SelectedTabIndex = 1;
			this.tabControl.Size = new Size(933, 538);
			this.tabControl.TabFont = new Font(CorrelationPartControl.ResolveText(17, null, 5, 659709411), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tabControl.TabIndex = 0;
			this.tabControl.Tabs.AddRange(new BaseItem[]
			{
				this.tabParts.tabItem,
				this.secondTabItem
			});
			this.tabControl.TabStyle = (eSuperTabStyle)3;
			this.tabControl.Text = PortfolioWorkspaceControl.LookupStringB('I', 8, 864652774);
			this.tabParts.tabItem.AttachedControl = this.firstTabPanel;
			this.tabParts.tabItem.GlobalItem = false;
			this.tabParts.tabItem.Name = ctlViewHistoryMesh.ResolveCachedText(5, 1365469593, typeof(PortfolioGridControl.SortCache));
			this.tabParts.tabItem.PredefinedColor = (eTabItemColor)16;
			this.tabParts.tabItem.Text = ctlViewHistoryMesh.ResolveCachedText(4, 1365469569, typeof(ItemPickerForm));
			this.firstTabPanel.Dock = DockStyle.Fill;
			this.firstTabPanel.Location = new Point(0, 25);
			this.firstTabPanel.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(5, 692729873, null, 1);
			this.firstTabPanel.Size = new Size(933, 513);
			this.firstTabPanel.TabIndex = 1;
			this.firstTabPanel.TabItem = this.tabParts.tabItem;
			this.secondTabItem.AttachedControl = this.tabParts.tabPanel;
			this.secondTabItem.GlobalItem = false;
			this.secondTabItem.Name = PortfolioWorkspaceControl.LookupStringB('Q', 8, 864652795);
			this.secondTabItem.PredefinedColor = (eTabItemColor)17;
			this.secondTabItem.Text = PortfolioWorkspaceControl.LookupString(2016743178, 6, null, ']');
			this.tabParts.tabPanel.Dock = DockStyle.Fill;
			this.tabParts.tabPanel.Location = new Point(0, 25);
			this.tabParts.tabPanel.Name = ItemPickerForm.LookUpString(null, 1379919051, null, 1);
			this.tabParts.tabPanel.Size = new Size(933, 513);
			this.tabParts.tabPanel.TabIndex = 0;
			this.tabParts.tabPanel.TabItem = this.secondTabItem;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tabControl);
			this.DoubleBuffered = true;
			this.Font = new Font(CorrelationPartControl.ResolveText(4, null, 1, 659709415), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = PortfolioWorkspaceControl.LookupStringB('\'', 6, 864652746);
			base.Size = new Size(933, 538);
			((ISupportInitialize)this.tabControl).EndInit();
			this.tabControl.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs once before the type is first used. It calls
		/// SimulationOptions.RegisterResourceResolver, then fixes fontFilePath from
		/// PortfolioGridControl.GetUserFolderPath and a looked-up file name; the constructor loads
		/// that file and Dispose saves it.
		/// </summary>
		[SecuritySafeCritical]
		static PortfolioEditorPanel()
		{
			SimulationOptions.RegisterResourceResolver();
			PortfolioEditorPanel.fontFilePath = Path.Combine(PortfolioGridControl.GetUserFolderPath('ķ', 308), PortfolioWorkspaceControl.LookupStringB('\'', 2, 864652740));
		}

		/// <summary>
		/// Raises no handlers itself: it passes message 1025 and this control's handle to
		/// PortfolioPanel.PostWindowMessage, and the handlers run when WndProc receives it. Reading
		/// base.Handle creates the window handle if it does not exist yet.
		/// </summary>
		private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			PortfolioPanel.PostWindowMessage(new HandleRef(this, base.Handle), 1025U, IntPtr.Zero, IntPtr.Zero, 674, 665);
		}

		/// <summary>
		/// Shared by all instances and set once by the static constructor.
		/// </summary>
		private static string fontFilePath;

		private PortfolioData portfolio;

		/// <summary>
		/// Null after Dispose; the members that use it check for that.
		/// </summary>
		private PayoffChartControl chartControl;

		private PayoffAnalysisControl analysisControl;

		/// <summary>
		/// Font settings shared by both child controls and persisted to fontFilePath.
		/// </summary>
		private FontData fontData;

		/// <summary>
		/// Handler list for tab changes, edited only through the compare-exchange loops and raised
		/// from WndProc.
		/// </summary>
		private EventHandler changed;

		private IContainer components;

		private SuperTabControl tabControl;

		private SuperTabItem secondTabItem;

		private SuperTabControlPanel firstTabPanel;

		/// <summary>
		/// Holds the first tab item, whose panel shows the chart, and the second tab's panel, which
		/// hosts the analysis control.
		/// </summary>
		private PortfolioSettingsControl.TabPageParts tabParts = new PortfolioSettingsControl.TabPageParts();
	}
}
