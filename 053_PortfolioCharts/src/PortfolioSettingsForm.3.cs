/*
 * A settings dialog that shows nine settings panels as tabs, each built on the same PortfolioData
 * passed to the constructor. The constructor builds the layout, styles the tab strip from the
 * style manager's canvas color, then puts each panel into its tab page. OK tells every panel to
 * save or refresh, raises SettingsChanged and closes. Defaults applies default view settings to
 * the portfolio and raises the same event with an OK result. Cancel closes and saves nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed class PortfolioSettingsForm : MetroForm
	{
		public PortfolioSettingsForm(PortfolioData portfolio)
		{
			InitializeComponent();

			// The icon is loaded from a file under the application's base directory, and only if
			// that file exists; otherwise the form keeps its default icon.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ReflectionHelper.DecodeString(6, 1, typeof(PayoffAnalysisControl), 27350458), frmHedgeSettings.DecodeString(1, 1271192630, null, typeof(PayoffAnalysisControl.DelegateCache)));
			if (File.Exists(iconPath))
			{
				this.Icon = new Icon(iconPath);
			}

			// The tab strip background copies the canvas color, so the strip blends into the
			// current Metro color scheme.
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			superTabControl.TabStripColor.Background.Colors = new Color[] { colorParameters.CanvasColor };
			colorParameters = StyleManager.MetroColorGeneratorParameters;
			// The canvas color's luminance picks the control box image: a value above 127 takes
			// the first color, and 127 or below takes the second.
			superTabControl.TabStripColor.ControlBoxDefault.Image = SuspendedContextPair.GetColorLuminance(colorParameters.CanvasColor, 'ΐ', 989) > 127 ? HedgeSettingsForm.GetDefaultColor(314, 310) : ChartPartControl3.ResolveColor('¯', '\u0096');
			superTabControl.SelectedTabIndex = 0;

			// This must be stored before the panels below are built, because each panel
			// constructor receives portfolioData.
			portfolioData = portfolio;
			colorTabItem.GlobalItem = GallalorImport.IsEnabled(5, '\u0019');

			// Each panel fills its tab page. The panels are built after InitializeComponent
			// because their tab pages only exist once it has run.
			payoffSettingsPanel = new PayoffSettingsPanel(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			payoffTabPanel.Controls.Add(payoffSettingsPanel);
			portfolioSettingsPanel = new PortfolioSettingsPanel2(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			settingsTabPanel.Controls.Add(portfolioSettingsPanel);
			simulationView = new PortfolioSimulationView(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			simulationTabPanel.Controls.Add(simulationView);
			portfolioTabs = new PortfolioTabsControl(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			portfolioTabsTabPanel.Controls.Add(portfolioTabs);
			viewControl = new PortfolioViewControl(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			viewTabPanel.Controls.Add(viewControl);
			correlationSettings = new CorrelationSettingsControl(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			correlationTabPanel.Controls.Add(correlationSettings);
			payoffColorPanel = new PayoffColorPanel(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			payoffColorTabPanel.Controls.Add(payoffColorPanel);
			portfolioColorSettings = new PortfolioColorSettingsControl(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			portfolioColorTabPanel.Controls.Add(portfolioColorSettings);
			colorSettings = new ColorSettingsControl(portfolioData)
			{
				Dock = DockStyle.Fill
			};
			colorTabPanel.Controls.Add(colorSettings);
		}

		/// <summary>
		/// Each panel is disposed and its field cleared, so the handlers and Dispose do not keep a
		/// reference to it. portfolioData came from the caller, so it is only released here, never
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (payoffSettingsPanel != null)
				{
					payoffSettingsPanel.Dispose();
				}
				payoffSettingsPanel = null;
				if (portfolioSettingsPanel != null)
				{
					portfolioSettingsPanel.Dispose();
				}
				portfolioSettingsPanel = null;
				if (simulationView != null)
				{
					simulationView.Dispose();
				}
				simulationView = null;
				if (portfolioTabs != null)
				{
					portfolioTabs.Dispose();
				}
				portfolioTabs = null;
				if (viewControl != null)
				{
					viewControl.Dispose();
				}
				viewControl = null;
				if (correlationSettings != null)
				{
					correlationSettings.Dispose();
				}
				correlationSettings = null;
				if (payoffColorPanel != null)
				{
					payoffColorPanel.Dispose();
				}
				payoffColorPanel = null;
				if (portfolioColorSettings != null)
				{
					portfolioColorSettings.Dispose();
				}
				portfolioColorSettings = null;
				if (colorSettings != null)
				{
					colorSettings.Dispose();
				}
				colorSettings = null;
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				portfolioData = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Raised after OK has saved all panels and after Defaults has applied its defaults, so
		/// listeners can redraw with the new settings.
		/// </summary>
		public event EventHandler<EventArgs> SettingsChanged;

		/// <summary>
		/// Nothing is saved. The designer also gives this button DialogResult.Cancel.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Every panel is called in turn, then listeners are notified once and the dialog closes.
		/// The handler is copied to a local so that an unsubscribe between the null check and the
		/// call cannot leave it null.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			payoffSettingsPanel.SaveSettings();
			portfolioSettingsPanel.SaveSettingsFromControls();
			simulationView.RefreshViews();
			portfolioTabs.RefreshViews();
			viewControl.RefreshAll();
			correlationSettings.SaveSettingsFromControls();
			payoffColorPanel.SaveSettings();
			portfolioColorSettings.SaveColors();
			colorSettings.SaveColorSettings();
			EventHandler<EventArgs> handler = SettingsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			Close();
		}

		/// <summary>
		/// Defaults are applied to the portfolio's view settings, not read from the panels, so
		/// unsaved edits in the tabs are dropped. DialogResult is OK so the caller sees an accepted
		/// dialog.
		/// </summary>
		private void defaultsButton_Click(object sender, EventArgs e)
		{
			ChartPartControl3.ApplyDefaultSettings(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings(portfolioData, 'Ϻ', 'Υ'), 931, 909);
			EventHandler<EventArgs> handler = SettingsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// A 6-column table holds the tab control at cell (0,0), spanning 6 columns and 2 rows. Row
		/// 3 holds Defaults, OK and Cancel. Each tab page and tab item are linked both ways through
		/// TabItem and AttachedControl. The order of Tabs.AddRange sets the visible tab order, not
		/// the order of Controls.Add.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioSettingsForm));
			tableLayoutPanel = new beeTableLayoutPanel();
			superTabControl = new SuperTabControl();
			payoffTabPanel = new SuperTabControlPanel();
			payoffTabItem = new SuperTabItem();
			colorTabPanel = new SuperTabControlPanel();
			colorTabItem = new SuperTabItem();
			correlationTabPanel = new SuperTabControlPanel();
			correlationTabItem = new SuperTabItem();
			viewTabPanel = new SuperTabControlPanel();
			viewTabItem = new SuperTabItem();
			portfolioTabsTabPanel = new SuperTabControlPanel();
			portfolioTabsTabItem = new SuperTabItem();
			simulationTabPanel = new SuperTabControlPanel();
			simulationTabItem = new SuperTabItem();
			portfolioColorTabPanel = new SuperTabControlPanel();
			portfolioColorTabItem = new SuperTabItem();
			settingsTabPanel = new SuperTabControlPanel();
			settingsTabItem = new SuperTabItem();
			payoffColorTabPanel = new SuperTabControlPanel();
			payoffColorTabItem = new SuperTabItem();
			okButton = new ButtonX();
			cancelButton = new ButtonX();
			defaultsButton = new ButtonX();
			mainPanel = new PanelEx();
			tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)superTabControl).BeginInit();
			superTabControl.SuspendLayout();
			mainPanel.SuspendLayout();
			SuspendLayout();

			tableLayoutPanel.BackColor = ColorSettingsControl.GetNamedColor(634, 'ɷ');
			resources.ApplyResources(tableLayoutPanel, ctlGreeksHistogram.LookupString(null, 1713410009, 15, 1));
			tableLayoutPanel.Controls.Add(superTabControl, 0, 0);
			tableLayoutPanel.Controls.Add(okButton, 3, 3);
			tableLayoutPanel.Controls.Add(cancelButton, 4, 3);
			tableLayoutPanel.Controls.Add(defaultsButton, 1, 3);
			tableLayoutPanel.Name = ctlGreeksHistogram.LookupString(null, 1713410013, 15, 5);

			PortfolioSettingsPanel.SetTabCloseOptions(superTabControl, false, 539, 546);
			superTabControl.BackColor = ChartPartControl3.ResolveColor('ʙ', 'ʠ');
			PortfolioSettingsPanel.SetTabCloseOptions(superTabControl, false, 979, 1003);
			tableLayoutPanel.SetColumnSpan(superTabControl, 6);
			superTabControl.ControlBox.CloseBox.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806486, 14L);
			superTabControl.ControlBox.MenuBox.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806482, 12L);
			superTabControl.ControlBox.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806482, 10L);
			superTabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				superTabControl.ControlBox.MenuBox,
				superTabControl.ControlBox.CloseBox
			});
			superTabControl.Controls.Add(payoffTabPanel);
			superTabControl.Controls.Add(colorTabPanel);
			superTabControl.Controls.Add(correlationTabPanel);
			superTabControl.Controls.Add(viewTabPanel);
			superTabControl.Controls.Add(portfolioTabsTabPanel);
			superTabControl.Controls.Add(simulationTabPanel);
			superTabControl.Controls.Add(portfolioColorTabPanel);
			superTabControl.Controls.Add(settingsTabPanel);
			superTabControl.Controls.Add(payoffColorTabPanel);
			resources.ApplyResources(superTabControl, ChartPartControl2.DecodeString(4, 1813049895, typeof(SeriesAccessor), 3L));
			superTabControl.ForeColor = HedgeSettingsForm.GetDefaultColor(851, 863);
			ReflectionHelper.SetHorizontalText(superTabControl, false, 'Ý', 233);
			superTabControl.Name = ChartPartControl2.DecodeString(2, 1813049889, typeof(ReflectionHelper.DelegateCache), 5L);
			superTabControl.ReorderTabsEnabled = false;
			tableLayoutPanel.SetRowSpan(superTabControl, 2);
			superTabControl.SelectedTabIndex = 0;
			superTabControl.TabAlignment = eTabStripAlignment.Top;
			superTabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
			superTabControl.Tabs.AddRange(new BaseItem[]
			{
				payoffTabItem,
				payoffColorTabItem,
				settingsTabItem,
				portfolioColorTabItem,
				simulationTabItem,
				portfolioTabsTabItem,
				viewTabItem,
				correlationTabItem,
				colorTabItem
			});
			superTabControl.TabStyle = (eSuperTabStyle)3;

			resources.ApplyResources(payoffTabPanel, IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806485, 8L));
			payoffTabPanel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806485, 9L);
			payoffTabPanel.TabItem = payoffTabItem;
			payoffTabItem.AttachedControl = payoffTabPanel;
			payoffTabItem.GlobalItem = false;
			payoffTabItem.Name = ReflectionHelper.DecodeString(2, 8, typeof(BloombergImportForm.ActionState), 27352983);
			payoffTabItem.PredefinedColor = eTabItemColor.BlueWithBackground;
			resources.ApplyResources(payoffTabItem, ChartPartControl4.DecodeString(8, null, 1202621272, null));

			resources.ApplyResources(colorTabPanel, frmHedgeSettings.DecodeString(7, 1271193077, null, typeof(RiskRewardForm)));
			colorTabPanel.Name = frmHedgeSettings.DecodeString(2, 1271193072, null, typeof(ResourceKeyType));
			colorTabPanel.TabItem = colorTabItem;
			colorTabItem.AttachedControl = colorTabPanel;
			colorTabItem.GlobalItem = false;
			colorTabItem.Name = ChartPartControl2.DecodeString(0, 1813050368, typeof(SimulationAnalysisView), 13L);
			colorTabItem.PredefinedColor = eTabItemColor.BlueWithBackground;
			resources.ApplyResources(colorTabItem, ChartPartControl2.DecodeString(8, 1813049861, typeof(GallalorImport.ImportRow), 2L));

			resources.ApplyResources(correlationTabPanel, TextDecoder.LookupString(1020529405, 5, 1));
			correlationTabPanel.Name = TextDecoder.LookupString(1020529401, 8, 5);
			correlationTabPanel.TabItem = correlationTabItem;
			correlationTabItem.AttachedControl = correlationTabPanel;
			correlationTabItem.GlobalItem = false;
			correlationTabItem.Name = ctlGreeksHistogram.LookupString(null, 1713409691, 9, 7);
			correlationTabItem.PredefinedColor = eTabItemColor.MagentaWithBackground;
			resources.ApplyResources(correlationTabItem, TextDecoder.LookupString(1020529368, 13, 1));

			resources.ApplyResources(viewTabPanel, ReflectionHelper.DecodeString(13, 0, typeof(PortfolioChartControl.AmountState), 27350452));
			viewTabPanel.Name = ReflectionHelper.DecodeString(14, 3, typeof(PayoffAnalysisControl.DelegateCache), 27350455);
			viewTabPanel.TabItem = viewTabItem;
			viewTabItem.AttachedControl = viewTabPanel;
			viewTabItem.GlobalItem = false;
			viewTabItem.Name = ReflectionHelper.DecodeString(5, 3, typeof(SimulationChartPanel.HighlightKey), 27350229);
			viewTabItem.PredefinedColor = eTabItemColor.CyanWithBackground;
			resources.ApplyResources(viewTabItem, ctlGreeksHistogram.DecodeString(15, 7, 456480712));

			resources.ApplyResources(portfolioTabsTabPanel, IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806155, 15L));
			portfolioTabsTabPanel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806158, 11L);
			portfolioTabsTabPanel.TabItem = portfolioTabsTabItem;
			portfolioTabsTabItem.AttachedControl = portfolioTabsTabPanel;
			portfolioTabsTabItem.GlobalItem = false;
			portfolioTabsTabItem.Name = ChartPartControl2.DecodeString(6, 1813049646, typeof(GallalorImport.ImportColumn), 3L);
			portfolioTabsTabItem.PredefinedColor = eTabItemColor.PurpleWithBackground;
			resources.ApplyResources(portfolioTabsTabItem, ChartPartControl2.DecodeString(5, 1813049654, typeof(GallalorImport.ImportState), 12L));

			resources.ApplyResources(simulationTabPanel, BloombergSecurityImporter.DecodeString('×', 790973102, null, 2));
			simulationTabPanel.Name = BloombergSecurityImporter.DecodeString('Ý', 790973097, null, 5);
			simulationTabPanel.TabItem = simulationTabItem;
			simulationTabItem.AttachedControl = simulationTabPanel;
			simulationTabItem.GlobalItem = false;
			simulationTabItem.Name = ReflectionHelper.DecodeString(2, 0, typeof(SimulationChartPanel.CalculationScope), 27353000);
			simulationTabItem.PredefinedColor = eTabItemColor.RedWithBackground;
			resources.ApplyResources(simulationTabItem, ctlGreeksHistogram.DecodeString(27, 7, 456480725));

			resources.ApplyResources(portfolioColorTabPanel, ReflectionHelper.DecodeString(14, 6, typeof(PayoffColorPanel), 27351033));
			portfolioColorTabPanel.Name = ReflectionHelper.DecodeString(1, 1, typeof(CorrelationSettingsControl), 27351038);
			portfolioColorTabPanel.TabItem = portfolioColorTabItem;
			portfolioColorTabItem.AttachedControl = portfolioColorTabPanel;
			portfolioColorTabItem.GlobalItem = false;
			portfolioColorTabItem.Name = ctlGreeksHistogram.DecodeString(14, 2, 456482775);
			portfolioColorTabItem.PredefinedColor = eTabItemColor.OrangeWithBackground;
			resources.ApplyResources(portfolioColorTabItem, frmHedgeSettings.DecodeString(4, 1271193073, null, typeof(SecurityPricer.TempFileHolder)));

			resources.ApplyResources(settingsTabPanel, ctlGreeksHistogram.DecodeString(22, 5, 456480705));
			settingsTabPanel.Name = ctlGreeksHistogram.DecodeString(31, 1, 456480709);
			settingsTabPanel.TabItem = settingsTabItem;
			settingsTabItem.AttachedControl = settingsTabPanel;
			settingsTabItem.GlobalItem = false;
			settingsTabItem.Name = ReflectionHelper.DecodeString(9, 3, typeof(GallalorImport.ImportRow), 27353016);
			settingsTabItem.PredefinedColor = eTabItemColor.GreenWithBackground;
			resources.ApplyResources(settingsTabItem, frmHedgeSettings.DecodeString(1, 1271192635, null, typeof(CommitmentPieChartPart.RefreshWorker)));

			resources.ApplyResources(payoffColorTabPanel, ctlGreeksHistogram.DecodeString(11, 7, 456479848));
			payoffColorTabPanel.Name = ctlGreeksHistogram.DecodeString(30, 5, 456479850);
			payoffColorTabPanel.TabItem = payoffColorTabItem;
			payoffColorTabItem.AttachedControl = payoffColorTabPanel;
			payoffColorTabItem.GlobalItem = false;
			payoffColorTabItem.Name = ChartPartControl3.DecodeString(8, typeof(ReflectionHelper.ResourceTypeKey), typeof(ChartPartControl.AmountCalculator), 1105044376);
			payoffColorTabItem.PredefinedColor = eTabItemColor.YellowWithBackground;
			resources.ApplyResources(payoffColorTabItem, ctlGreeksHistogram.DecodeString(2, 8, 456479852));

			okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(okButton, BloombergSecurityImporter.DecodeString('Î', 790972870, null, 4));
			okButton.Name = BloombergSecurityImporter.DecodeString('¡', 790972869, null, 7);
			okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			okButton.Click += okButton_Click;

			cancelButton.AccessibleRole = AccessibleRole.PushButton;
			cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(cancelButton, ChartPartControl4.DecodeString(4, null, 1202621188, null));
			cancelButton.Name = ChartPartControl4.DecodeString(7, null, 1202621191, null);
			cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			cancelButton.Click += cancelButton_Click;

			defaultsButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(defaultsButton, ctlGreeksHistogram.LookupString(null, 1713409537, 9, 0));
			defaultsButton.Name = ctlGreeksHistogram.LookupString(null, 1713409537, 13, 0);
			defaultsButton.Style = eDotNetBarStyle.StyleManagerControlled;
			defaultsButton.Click += defaultsButton_Click;

			mainPanel.CanvasColor = Color.Empty;
			mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(tableLayoutPanel);
			mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(mainPanel, ChartPartControl3.DecodeString(8, typeof(CurrencyRateControl), typeof(GridPartControl.AlertGridPanel.ColumnId), 1105044031));
			mainPanel.Name = ChartPartControl3.DecodeString(6, typeof(StrategyChartPart.ChartViewMode), typeof(SecurityPricer.BarSeriesHolder), 1105044017);
			mainPanel.Style.Alignment = StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;

			resources.ApplyResources(this, ChartPartControl2.DecodeString(5, 1813049902, typeof(ReflectionHelper.ResourceNameKey), 1L));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(mainPanel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854807643, 2L);
			tableLayoutPanel.ResumeLayout(false);
			((ISupportInitialize)superTabControl).EndInit();
			superTabControl.ResumeLayout(false);
			mainPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		private IContainer components;

		/// <summary>
		/// Shared by every panel and by the Defaults handler.
		/// </summary>
		private PortfolioData portfolioData;

		/// <summary>
		/// The panel fields are kept so OK can call each panel's save or refresh method and Dispose
		/// can release them.
		/// </summary>
		private PayoffSettingsPanel payoffSettingsPanel;

		private PortfolioSettingsPanel2 portfolioSettingsPanel;

		private PortfolioSimulationView simulationView;

		private PortfolioTabsControl portfolioTabs;

		private PortfolioViewControl viewControl;

		private CorrelationSettingsControl correlationSettings;

		private PayoffColorPanel payoffColorPanel;

		private PortfolioColorSettingsControl portfolioColorSettings;

		private ColorSettingsControl colorSettings;

		private beeTableLayoutPanel tableLayoutPanel;

		private SuperTabControl superTabControl;

		private SuperTabControlPanel payoffTabPanel;

		private SuperTabItem payoffTabItem;

		private SuperTabControlPanel colorTabPanel;

		private SuperTabItem colorTabItem;

		private SuperTabControlPanel correlationTabPanel;

		private SuperTabItem correlationTabItem;

		private SuperTabControlPanel viewTabPanel;

		private SuperTabItem viewTabItem;

		private SuperTabControlPanel portfolioTabsTabPanel;

		private SuperTabItem portfolioTabsTabItem;

		private SuperTabControlPanel simulationTabPanel;

		private SuperTabItem simulationTabItem;

		private SuperTabControlPanel portfolioColorTabPanel;

		private SuperTabItem portfolioColorTabItem;

		private SuperTabControlPanel settingsTabPanel;

		private SuperTabItem settingsTabItem;

		private SuperTabControlPanel payoffColorTabPanel;

		private SuperTabItem payoffColorTabItem;

		private ButtonX okButton;

		private ButtonX cancelButton;

		private ButtonX defaultsButton;

		private PanelEx mainPanel;
	}
}
