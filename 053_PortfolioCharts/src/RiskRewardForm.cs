/*
 * Shows a risk/reward chart in a window, filling a bordered panel. Setting Strategy hands the
 * context to the chart, takes the window title from its name and redraws. The constructor makes
 * the window topmost and queues a delayed action that later lowers it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Payoff;
using calneVo;
using galdaLio;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed class RiskRewardForm : MetroForm
	{
		private IContainer components;

		private ctlXHistoryRiskReward riskRewardChart;

		private PanelEx containerPanel;

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern int ShowWindow([In] IntPtr hWnd, [In] uint nCmdShow);

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public galdaLio.Strategies.StrategyContext Strategy
		{
			get
			{
				return riskRewardChart.Context;
			}
			// Null is still passed to the chart and redrawn; only the title update is skipped.
			set
			{
				riskRewardChart.Context = value;
				if (value != null)
				{
					Text = value.Name;
				}
				riskRewardChart.FullRedraw();
			}
		}

		public RiskRewardForm()
		{
			InitializeComponent();
			// If the icon file is missing, the default form icon stays.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ChartElementHelper.ႥႷ(5, 8, typeof(ComparisonHelper), 27350451), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(7, 1271192624, null, typeof(BloombergImportForm.LoadContext)));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			TopMost = true;
			riskRewardChart.SettingsMenuVisible = false;
			// About 1250 ms later, OnDelayedActivate runs.
			calneVo.DelayedActions.AddAction(1250, new Action(OnDelayedActivate));
			base.Activated += OnFormActivated;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		private void OnFormActivated(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				// Command 9 is SW_RESTORE, which restores the window when activation arrives while
				// it is minimized.
				ShowWindow(Handle, 9u);
			}
		}

		public void ApplyTemplate(PayoffChartTemplate template)
		{
			riskRewardChart.LoadPayoffChart(template);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RiskRewardForm));
			this.riskRewardChart = new IxroLio.Payoff.Controls.ctlXHistoryRiskReward();
			containerPanel = new DevComponents.DotNetBar.PanelEx();
			containerPanel.SuspendLayout();
			this.SuspendLayout();
			riskRewardChart.ChartCreationMenuVisible = false;
			riskRewardChart.Dock = DockStyle.Fill;
			riskRewardChart.DockAllow = false;
			riskRewardChart.DockHide = false;
			riskRewardChart.DockSingleWindow = false;
			riskRewardChart.CanvasEdge = false;
			riskRewardChart.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806378, 15L), 9f);
			riskRewardChart.Location = new System.Drawing.Point(0, 0);
			riskRewardChart.Name = "xRiskReward1";
			riskRewardChart.PriorityOnChart = false;
			riskRewardChart.SettingsMenuVisible = false;
			riskRewardChart.ShowInDockTop = false;
			riskRewardChart.ShowInNavForm = false;
			riskRewardChart.Size = new System.Drawing.Size(800, 600);
			riskRewardChart.SupportContextMenu = true;
			riskRewardChart.TabIndex = 0;
			riskRewardChart.TabStop = false;
			riskRewardChart.UseTctlXRiskAnalysisProGlablSettings = true;
			riskRewardChart.UseTctlXRiskAnalysisProLocalSettings = false;
			containerPanel.CanvasColor = System.Drawing.Color.Empty;
			containerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			containerPanel.Controls.Add(riskRewardChart);
			containerPanel.DisabledBackColor = System.Drawing.Color.Empty;
			containerPanel.Dock = DockStyle.Fill;
			containerPanel.Location = new System.Drawing.Point(0, 0);
			containerPanel.Name = "panelEx1";
			containerPanel.Style.Alignment = StringAlignment.Center;
			containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			containerPanel.Style.Border = eBorderType.SingleLine;
			containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			containerPanel.Style.GradientAngle = 90;
			containerPanel.Size = new System.Drawing.Size(800, 600);
			containerPanel.TabIndex = 1;

			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(800, 600);
			base.Controls.Add(containerPanel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806369, 12L), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Name = "frmXHistoryRiskReward";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(0, 1271191779, null, typeof(CommitmentPieChartPart.RefreshWorker));
			containerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnDelayedActivate()
		{
			// BeginInvoke runs BringChartToFront on the form's UI thread.
			BeginInvoke(new MethodInvoker(BringChartToFront));
		}

		/// <summary>
		/// Turns TopMost off so the window stops covering others, then resizes the chart to lay it
		/// out again.
		/// </summary>
		private void BringChartToFront()
		{
			BringToFront();
			Focus();
			TopMost = false;
			riskRewardChart.Chart_Resize(this, EventArgs.Empty);
		}
	}
}
