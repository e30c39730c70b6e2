/*
 * Stacks a history probability chart, a splitter and a volatility cone chart, forwarding each
 * Strategy assignment to both charts. Auto-sizing gives the top chart half the height left after
 * the splitter, and the cone fills the rest. Full redraw resizes before refreshing both charts.
 */
using IxroLio.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Views;
using galdaLio.Strategies;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class ctlHistoryProbability : AbstractPartControl
	{
		static ctlHistoryProbability()
		{
			// Twenty-one fixed values shared by all ctlHistoryProbability instances, assigned once
			// before any instance is created.
			ProbabilityValues = new double[] { 2d, 3d, 4d, 5d, 6d, 7d, 8d, 9d, 10d, 12d, 14d, 16d, 18d, 20d, 25d, 30d, 35d, 40d, 45d, 50d, 75d };
		}
	}

	public class ctlHistoryProbabilityVolatilityCone : AbstractPartControl
	{
		private IContainer components;

		private ExpandableSplitter spltic;

		private ctlVolatilityCone ctlVolatilityCone;

		private ctlHistoryProbability historyProbability;

		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				this.strategy = value;
				this.historyProbability.Strategy = value;
				this.ctlVolatilityCone.Strategy = value;
			}
		}
		public ctlHistoryProbabilityVolatilityCone()
		{
			this.InitializeComponent();
		}
		protected override void INT_AutoSize()
		{
			Size size = this.ClientSize;
			// With the designer height of 534 and a splitter of 6, the top chart gets (534 - 6) /
			// 2 = 264.
			int height = (int)VolatilityCharts.ColorPickerForm.RoundOrCeil((size.Height - this.spltic.Height) / 2d, 'ϛ', 'Θ');
			this.historyProbability.Height = height;
			this.historyProbability.ImmediateAutoSize();
			this.ctlVolatilityCone.ImmediateAutoSize();
			this.m_autoSize = false;
		}
		protected override void INT_Redraw()
		{
			ctlVolatilityCone.RedrawPart(this.historyProbability, 831, 892);
			this.ctlVolatilityCone.FastRedraw();
		}
		protected override void INT_FullRedraw()
		{
			this.INT_AutoSize();
			CtlPriceLevelsView.RefreshPartControl(this.historyProbability, 998, 917);
			this.ctlVolatilityCone.FullRedraw();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The fill control is added first so WinForms docks it last, into the space left below the
		/// top chart and the splitter.
		/// </summary>
		private void InitializeComponent()
		{
			this.historyProbability = new ctlHistoryProbability();
			this.spltic = new ExpandableSplitter();
			this.ctlVolatilityCone = new ctlVolatilityCone();
			this.SuspendLayout();
			this.historyProbability.Dock = DockStyle.Top;
			this.historyProbability.Font = new Font(Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673231), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.historyProbability.Location = new Point(0, 0);
			this.historyProbability.Name = Resources.ctlImpliedRealTime.BuildText(289761756, 6, 5);
			this.historyProbability.Size = new Size(903, 280);
			this.historyProbability.TabIndex = 0;
			this.spltic.BackColor2 = Color.FromArgb(101, 147, 207);
			this.spltic.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			this.spltic.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.spltic.Dock = DockStyle.Top;
			this.spltic.ExpandFillColor = Color.FromArgb(101, 147, 207);
			this.spltic.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.spltic.ExpandLineColor = Color.FromArgb(0, 0, 0);
			this.spltic.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.spltic.GripDarkColor = Color.FromArgb(0, 0, 0);
			this.spltic.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			this.spltic.GripLightColor = Color.FromArgb(227, 239, 255);
			this.spltic.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.spltic.HotBackColor = Color.FromArgb(252, 151, 61);
			this.spltic.HotBackColor2 = Color.FromArgb(255, 184, 94);
			this.spltic.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			this.spltic.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
			this.spltic.HotExpandFillColor = Color.FromArgb(101, 147, 207);
			this.spltic.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.spltic.HotExpandLineColor = Color.FromArgb(0, 0, 0);
			this.spltic.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.spltic.HotGripDarkColor = Color.FromArgb(101, 147, 207);
			this.spltic.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			this.spltic.HotGripLightColor = Color.FromArgb(227, 239, 255);
			this.spltic.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.spltic.Location = new Point(0, 280);
			this.spltic.Name = Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604672859);
			this.spltic.Size = new Size(903, 6);
			this.spltic.Style = eSplitterStyle.Office2007;
			this.spltic.TabIndex = 1;
			this.spltic.TabStop = false;
			this.ctlVolatilityCone.Dock = DockStyle.Fill;
			this.ctlVolatilityCone.Font = new Font(Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ctlVolatilityCone.Location = new Point(0, 286);
			this.ctlVolatilityCone.Name = Properties.Resources.LookupString(1, null, 684264163, typeof(CtlSkewness));
			this.ctlVolatilityCone.Size = new Size(903, 248);
			this.ctlVolatilityCone.TabIndex = 2;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.ctlVolatilityCone);
			base.Controls.Add(this.spltic);
			base.Controls.Add(this.historyProbability);
			this.DoubleBuffered = true;
			this.Font = new Font(Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = Properties.Resources.LookupString(5, null, 684264163, typeof(ctlImpliedCompare));
			base.Size = new Size(903, 534);
			base.ResumeLayout(false);
		}
	}
}
