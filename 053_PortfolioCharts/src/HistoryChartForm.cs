/*
 * Shows a portfolio history chart in its own window and passes the strategy context, the enabled
 * series and the view settings through to that chart. The constructor creates the chart holder
 * before building the controls, loads an optional icon, and sets the chart to draw commission
 * history. It then schedules a delayed bring-to-front. Whenever the window is activated while
 * minimized, it restores itself through the native ShowWindow call.
 */
using calneVo;
using beeCorrelation;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources;
using IxroLio.UI.Controls;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Point = System.Drawing.Point;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.Presentation;
using System.IO;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Xml.Serialization;
using System.Runtime.InteropServices.ComTypes;
using IxroLio.UI;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed class HistoryChartForm : MetroForm
	{
		/// <summary>
		/// Win32 show command passed to ShowWindow to restore a minimized window to its earlier
		/// size and position.
		/// </summary>
		private const uint SW_RESTORE = 9u;

		private IContainer components;

		private PanelEx panelMain;

		private ChartSettings.ChartHolder chartHolder;

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern int ShowWindow(IntPtr hWnd, uint nCmdShow);

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StrategyContext ActiveContext
		{
			get
			{
				return this.chartHolder.Chart.CurrentContext;
			}
			set
			{
				// A null context still reaches the chart and is redrawn, but the title keeps its
				// previous text.
				this.chartHolder.Chart.SetContext(value, false);
				if (value != null)
				{
					base.Text = "IxroLio |  PORTFOLIO VIEW -  " + value.Description;
				}
				this.chartHolder.Chart.FullRedraw();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ctlPortfolioHistoryDataChart.HistoryChartSeries ChartSeries
		{
			get
			{
				return this.chartHolder.Chart.EnabledSeries;
			}
			set
			{
				this.chartHolder.Chart.EnabledSeries = value;
			}
		}

		public HistoryChartForm()
		{
			// Must run before InitializeComponent, which stores the new chart control in
			// chartHolder.Chart and would otherwise dereference null.
			this.chartHolder = new ChartSettings.ChartHolder();
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.Settings_FormPortfolio_IconFolder, Resources.Settings_FormPortfolio_Icon);
			// If the icon file is absent, the form keeps its default icon.
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
			this.RestoreFormatting(true);
			this.chartHolder.Chart.DrawingMode = ctlPortfolioHistoryDataChart.ChartType.CommissionHistory;
			// The delayed call goes through Invoke, so the bring-to-front runs on the form's UI
			// thread whichever thread fires the action.
			DelayedActions.AddAction(1250, delegate()
			{
				this.InvokeBringToFront();
			});
			base.Activated += new EventHandler(this.activated);
		}

		private void activated(object sender, EventArgs e)
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				ShowWindow(base.Handle, SW_RESTORE);
			}
		}

		public void ApplySettings(PortfolioViewHistoryDataSettings settings)
		{
			this.chartHolder.Chart.ApplySettings(settings);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HistoryChartForm));
			this.panelMain = new PanelEx();
			this.chartHolder.Chart = new ctlPortfolioHistoryDataChart();
			this.panelMain.SuspendLayout();
			base.SuspendLayout();
			this.panelMain.CanvasColor = Color.Empty;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.chartHolder.Chart);
			this.panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			resources.ApplyResources(this.chartHolder.Chart, "historyChart");
			this.chartHolder.Chart.Name = "historyChart";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			base.Name = "HistoryChartForm";
			this.panelMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void InvokeBringToFront()
		{
			base.Invoke(new MethodInvoker(this.BringToFrontNow));
		}

		private void BringToFrontNow()
		{
			base.BringToFront();
			base.Focus();
			// Clears TopMost once the form is in front, so the window does not stay above other
			// windows.
			base.TopMost = false;
		}
	}
}
