/*
 * Shows a risk/reward payoff chart for one strategy in a window that starts on top of other
 * windows. The constructor builds the layout and, after 1250 ms, brings the form forward, gives it
 * focus, turns off TopMost and resizes the chart. Assigning ActiveStrategy passes the strategy to
 * the chart control, uses it as the window title and redraws the chart.
 */
using calneVo;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using Nevron.Chart;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{

	internal sealed partial class PayoffChartForm : MetroForm
	{
		[DllImport("user32.dll")]
		private static extern int ShowWindow(IntPtr hWnd, uint wCmd);

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StrategyContext ActiveStrategy
		{
			get
			{
				return this.riskRewardControl.Strategy;
			}
			set
			{
				this.riskRewardControl.Strategy = value;
				// A null strategy is still assigned and redrawn, but the title keeps its previous
				// text.
				if (value != null)
				{
					this.Text = value.ToString();
				}
				this.riskRewardControl.FullRedraw();
			}
		}

		public PayoffChartForm()
		{
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
			// TopMost lasts only until BringWindowToFront runs and clears it.
			this.TopMost = true;
			this.riskRewardControl.SettingsMenuVisible = false;
			Action d = new Action(this.Activated_Install);
			DelayedActions.AddAction(1250, d);
			base.Activated += this.frmStrategyChart_Activated;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
				this.components = null;
			}
			base.Dispose(disposing);
		}

		private void frmStrategyChart_Activated(object sender, EventArgs e)
		{
			// Only a minimized form is handed to ShowWindow; otherwise activation does nothing
			// here.
			if (base.WindowState == FormWindowState.Minimized)
			{
                ShowWindow(base.Handle, 9U);
			}
		}

		public void SetTemplate(PayoffChartTemplate template)
		{
			this.riskRewardControl.ApplyTemplate(template);
		}

		private void InitializeComponent()
		{
			this.riskRewardControl = new IxroLio.Payoff.Controls.ctlXHistoryRiskReward();
			this.panelEx1 = new PanelEx();
			this.panelEx1.SuspendLayout();
			base.SuspendLayout();
			this.riskRewardControl.Dock = DockStyle.Fill;
			this.riskRewardControl.Font = new Font("", 9f);
			this.riskRewardControl.Location = new Point(0, 0);
			this.riskRewardControl.Name = "strategyChart";
			this.riskRewardControl.Size = new Size(800, 600);
			this.riskRewardControl.TabIndex = 0;
			this.panelEx1.BackColor = Color.Empty;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.riskRewardControl);
			this.panelEx1.DisabledBackColor = Color.Empty;
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(800, 600);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 1;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(800, 600);
			base.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "frmStrategyChart";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "";
			this.panelEx1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void Activated_Install()
		{
			// Invoke runs BringWindowToFront on the thread that owns the form's handle, whichever
			// thread calls this.
			base.Invoke(new MethodInvoker(this.BringWindowToFront));
		}

		private void BringWindowToFront()
		{
			base.BringToFront();
			base.Focus();
			this.TopMost = false;
			// Calls the chart's resize handler directly so the chart lays itself out again at the
			// form's current size.
			this.riskRewardControl.Chart_Resize(this, EventArgs.Empty);
		}

		private IContainer components;
		private PanelEx panelEx1;

		private IxroLio.Payoff.Controls.ctlXHistoryRiskReward riskRewardControl;
	}
}
