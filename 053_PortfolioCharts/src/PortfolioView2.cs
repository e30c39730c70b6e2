/*
 * Shows one portfolio in two tabs, a histogram settings control and a pie-chart settings panel,
 * both built from the same PortfolioData and docked to fill their tab panels. The constructor lays
 * out the designer controls, adds the two panels, then colours the tab strip to the current Metro
 * canvas colour. RefreshPanels makes both panels save their settings, and Dispose releases them
 * with the designer components.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI.Controls;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioView2 : UserControl
	{
		protected HistogramSettingsControl chartPanel;

		protected PieChartSettingsPanel headerPanel;

		protected PortfolioData portfolioData;

		private IContainer components;

		private SuperTabControl superTabControl1;

		private SuperTabControlPanel superTabControlPanel2;

		private SuperTabItem superTabItem1;

		private SuperTabControlPanel superTabControlPanel1;

		private SuperTabItem superTabItem2;

		private PanelEx panel1;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData DataSource => portfolioData;

		public PortfolioView2(PortfolioData data)
		{
			// This must run first: it creates superTabControlPanel1 and superTabControlPanel2,
			// which the next lines add children to.
			InitializeComponent();
			portfolioData = data;
			HistogramSettingsControl histogram = new HistogramSettingsControl(portfolioData);
			histogram.Dock = DockStyle.Fill;
			chartPanel = histogram;
			superTabControlPanel2.Controls.Add(chartPanel);
			PieChartSettingsPanel pie = new PieChartSettingsPanel(portfolioData);
			pie.Dock = DockStyle.Fill;
			headerPanel = pie;
			superTabControlPanel1.Controls.Add(headerPanel);
			SuperTabLinearGradientColorTable background = superTabControl1.TabStripColor.Background;
			MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			background.Colors = new Color[1] { metroColorGeneratorParameters.CanvasColor };
			SuperTabControlBoxStateColorTable controlBoxDefault = superTabControl1.TabStripColor.ControlBoxDefault;
			metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas luminance above 127 counts as light and gets black control-box glyphs; for
			// example, 200 gives black, while 127 or below gives white.
			controlBoxDefault.Image = ((calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor) > 127) ? Color.Black : Color.White);
			// Index 0 is superTabItem1, whose attached panel holds the histogram control.
			superTabControl1.SelectedTabIndex = 0;
		}

		/// <summary>
		/// The child panels are disposed and their fields set to null, so a later RefreshPanels
		/// call does nothing. The portfolio reference is only dropped, not disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (chartPanel != null)
				{
					chartPanel.Dispose();
				}
				chartPanel = null;
				if (headerPanel != null)
				{
					headerPanel.Dispose();
				}
				headerPanel = null;
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				portfolioData = null;
			}
			base.Dispose(disposing);
		}

		public void RefreshPanels()
		{
			if (chartPanel != null)
			{
				chartPanel.SaveSettings();
			}
			if (headerPanel != null)
			{
				headerPanel.SaveSettings();
			}
		}

		/// <summary>
		/// Each tab item and its panel are linked both ways, through TabItem and AttachedControl.
		/// Layout stays suspended until every property has been set.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioView2));
			superTabControl1 = new SuperTabControl();
			superTabControlPanel2 = new SuperTabControlPanel();
			superTabItem1 = new SuperTabItem();
			superTabControlPanel1 = new SuperTabControlPanel();
			superTabItem2 = new SuperTabItem();
			panel1 = new PanelEx();
			((ISupportInitialize)superTabControl1).BeginInit();
			superTabControl1.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			superTabControl1.ControlBox.CloseBox.Name = ctlPortfolio.DecodeString(1494300030, null, 'ý', 2);
			superTabControl1.ControlBox.MenuBox.Name = ctlPortfolio.DecodeString(1494300027, null, 'é', 7);
			superTabControl1.ControlBox.Name = ctlPortfolio.DecodeString(1494300025, null, '\u0080', 5);
			superTabControl1.ControlBox.SubItems.AddRange(new BaseItem[2]
			{
				superTabControl1.ControlBox.MenuBox,
				superTabControl1.ControlBox.CloseBox
			});
			superTabControl1.Controls.Add(superTabControlPanel2);
			superTabControl1.Controls.Add(superTabControlPanel1);
			resources.ApplyResources(superTabControl1, AlignmentHelper.ႠႰ(typeof(AlertsPartControl), 14L, 4, 785070514));
			superTabControl1.Name = AlignmentHelper.ႠႰ(typeof(PortfolioExposureChart), 15L, 7, 785070513);
			superTabControl1.ReorderTabsEnabled = true;
			superTabControl1.SelectedTabIndex = 0;
			superTabControl1.Tabs.AddRange(new BaseItem[2] { superTabItem1, superTabItem2 });
			superTabControl1.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			resources.ApplyResources(superTabControlPanel2, HistogramSettingsControl.DecryptString(15, 0, 388007605));
			superTabControlPanel2.Name = HistogramSettingsControl.DecryptString(13, 8, 388007613);
			superTabControlPanel2.TabItem = superTabItem1;
			superTabItem1.AttachedControl = superTabControlPanel2;
			superTabItem1.GlobalItem = false;
			superTabItem1.Name = PortfolioChartControl2.DecodeString(1773931106, 6, '\u00AD', null);
			superTabItem1.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(superTabItem1, superTabItem1.Name);
			resources.ApplyResources(superTabControlPanel1, ColorReader.Ⴐ(typeof(AlertsPartControl.AlertGridPanel.ItemHolder3), 5, 0, 1164519279));
			superTabControlPanel1.Name = ColorReader.Ⴐ(typeof(ChartPartControl.GreekSample), 10, 7, 1164519272);
			superTabControlPanel1.TabItem = superTabItem2;
			superTabItem2.AttachedControl = superTabControlPanel1;
			superTabItem2.GlobalItem = false;
			superTabItem2.Name = HistogramSettingsControl.DecryptString(6, 3, 388006602);
			superTabItem2.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(superTabItem2, PortfolioChartControl2.DecodeString(1773931705, 7, 'e', null));
			panel1.CanvasColor = Color.Empty;
			panel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panel1.Controls.Add(superTabControl1);
			panel1.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panel1, ctlPortfolio.DecodeString(1494299974, null, '\u000B', 7));
			panel1.Name = ctlPortfolio.DecodeString(1494299972, null, '\u008B', 5);
			panel1.Style.Alignment = StringAlignment.Center;
			panel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panel1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panel1.Style.Border = eBorderType.SingleLine;
			panel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panel1.Style.GradientAngle = 90;
			resources.ApplyResources(this, ColorReader.Ⴐ(typeof(ChartPartControl.ChartState), 12, 2, 1164518491));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Name = PortfolioChartControl2.DecodeString(1773931096, 2, '÷', null);
			((ISupportInitialize)superTabControl1).EndInit();
			superTabControl1.ResumeLayout(false);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Groups the state for one chart: its portfolio, up to three series, an enabled flag, a
		/// start and end colour, a range slider and a host panel.
		/// </summary>
		internal sealed class ChartState
		{
			internal PortfolioData Portfolio;

			internal Series PrimarySeries;

			internal Series SecondarySeries;

			internal Series TertiarySeries;

			internal bool IsEnabled;

			internal Color StartColor;

			internal Color EndColor;

			internal NHRangeSlider RangeSlider;

			internal PanelEx Panel;
		}

		internal struct ChartContext
		{
			internal PortfolioData Data;

			internal int Index;

			internal List<PortfolioHistoryForm> Items;

			internal Color HighColor;

			internal Color LowColor;

			internal IContainer Container;

			internal CtlPortfolioHistoryDataInfoPanel InfoPanel;

			internal Chart Chart;
		}
	}
}
