/*
 * Lets the user turn on correlation for Monte Carlo results and pick a main underlying from the
 * portfolio's strategies. SetPortfolio stores the portfolio, fills a sorted combo with each
 * strategy's main underlying symbol name, then restores the checkbox and selection from the
 * portfolio's saved settings. The checkbox handler enables the combo and its label only while
 * checked. Nothing is written to the portfolio until ApplyCorrelationSettings is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioPanel : UserControl
    {
        private IContainer components = null;
        private PortfolioData portfolio;
        private PanelEx panelEx;
        private beeUI.beeTableLayoutPanel tableLayout;
        private CheckBoxX checkBoxCorrelation;
        private Label labelCorrelation;
        private Label labelUnderlying;
        private ComboBoxEx comboUnderlying;
        private Label labelInfo;

        public PortfolioPanel()
        {
            InitializeComponent();
        }

        public void SetPortfolio(PortfolioData portfolioData)
        {
            LoadPortfolio(portfolioData);
        }

        // Writes the panel's choice back to the portfolio.
        public void ApplyCorrelationSettings()
        {
            if (portfolio == null)
                return;

            if (checkBoxCorrelation.Checked)
            {
                // Null when nothing is selected, so an empty combo falls through to the reset
                // below.
                string underlying = comboUnderlying.SelectedItem as string;
                if (!string.IsNullOrEmpty(underlying))
                {
                    portfolio.CorrelationMainUnderlying = underlying;
                    portfolio.UseCorrelationForMontecarloResults = true;
                    return;
                }
            }

            // Reached when the box is unchecked or no underlying is selected, so a checked box
            // with an empty combo still turns correlation off.
            portfolio.UseCorrelationForMontecarloResults = false;
            portfolio.CorrelationMainUnderlying = string.Empty;
        }

        private void LoadPortfolio(PortfolioData portfolioData)
        {
            portfolio = portfolioData;
            // The field still takes the null portfolio, but the combo and checkbox keep whatever
            // they showed before.
            if (portfolio == null || portfolio.Strategies == null)
                return;

            comboUnderlying.BeginUpdate();
            comboUnderlying.Items.Clear();
            // Items are sorted but not deduplicated, so two strategies on one symbol give two
            // entries and IndexOf below matches the first.
            comboUnderlying.Sorted = true;

            foreach (KeyValuePair<string, StrategyContext> strategy in portfolio.Strategies)
            {
                if (strategy.Value == null)
                    continue;
                var underlying = strategy.Value.MainUnderlying;
                if (underlying == null)
                    continue;
                comboUnderlying.Items.Add(underlying.Symbol.Name);
            }

            if (comboUnderlying.Items.Count > 0)
                comboUnderlying.SelectedIndex = 0;
            comboUnderlying.EndUpdate();

            // Enabled states are set directly here so they match even when Checked keeps its old
            // value.
            checkBoxCorrelation.Checked = portfolio.UseCorrelationForMontecarloResults;
            comboUnderlying.Enabled = checkBoxCorrelation.Checked;
            labelUnderlying.Enabled = checkBoxCorrelation.Checked;

            if (!string.IsNullOrEmpty(portfolio.CorrelationMainUnderlying))
            {
                int index = comboUnderlying.Items.IndexOf(portfolio.CorrelationMainUnderlying);
                // If the saved name is not in the list, the first item chosen above stays
                // selected.
                if (index >= 0)
                    comboUnderlying.SelectedIndex = index;
            }
        }

        private void CheckBoxCorrelation_CheckedChanged(object sender, EventArgs e)
        {
            comboUnderlying.Enabled = checkBoxCorrelation.Checked;
            labelUnderlying.Enabled = checkBoxCorrelation.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the labels in column 1 and the checkbox and combo beside them in column 2, with
        /// labelInfo spanning both columns.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioPanel));
            this.panelEx = new PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.checkBoxCorrelation = new CheckBoxX();
            this.labelCorrelation = new Label();
            this.labelUnderlying = new Label();
            this.comboUnderlying = new ComboBoxEx();
            this.labelInfo = new Label();
            this.panelEx.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayout);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, PortfolioWorkspaceControl.LookupString(2016742635, 5, null, 'y'));
            this.panelEx.Name = PortfolioWorkspaceControl.LookupString(2016742638, 0, null, 'q');
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, PortfolioWorkspaceControl.LookupStringB('h', 5, 864652859));
            this.tableLayout.Controls.Add(this.checkBoxCorrelation, 2, 3);
            this.tableLayout.Controls.Add(this.labelCorrelation, 1, 3);
            this.tableLayout.Controls.Add(this.labelUnderlying, 1, 4);
            this.tableLayout.Controls.Add(this.comboUnderlying, 2, 4);
            this.tableLayout.Controls.Add(this.labelInfo, 1, 1);
            this.tableLayout.Name = PortfolioWorkspaceControl.LookupStringB('²', 1, 864652863);
            // 
            // checkBoxCorrelation
            // 
            this.checkBoxCorrelation.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.checkBoxCorrelation, PortfolioRecord.DecodeString(null, 7, 491054632, '\u0002'));
            this.checkBoxCorrelation.Name = PortfolioRecord.DecodeString(null, 7, 491054632, 'c');
            this.checkBoxCorrelation.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCorrelation.CheckedChanged += new EventHandler(this.CheckBoxCorrelation_CheckedChanged);
            // 
            // labelCorrelation
            // 
            resources.ApplyResources(this.labelCorrelation, CorrelationPartControl.ResolveText(27, null, 0, 659709108));
            this.labelCorrelation.Name = CorrelationPartControl.ResolveText(25, null, 8, 659709116);
            // 
            // labelUnderlying
            // 
            resources.ApplyResources(this.labelUnderlying, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(4, 692730789, null, 5));
            this.labelUnderlying.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(10, 692730791, null, 7);
            // 
            // comboUnderlying
            // 
            this.comboUnderlying.DisplayMember = ctlViewHistoryMesh.ResolveCachedText(0, 1365469906, typeof(PayloadAttribute));
            resources.ApplyResources(this.comboUnderlying, PortfolioWorkspaceControl.LookupStringB('Ê', 2, 864652874));
            this.comboUnderlying.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboUnderlying.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboUnderlying.FormattingEnabled = true;
            this.comboUnderlying.Name = PortfolioWorkspaceControl.LookupStringB('3', 8, 864652864);
            this.comboUnderlying.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, PortfolioRecord.DecodeString(null, 1, 491055050, '¸'));
            this.tableLayout.SetColumnSpan(this.labelInfo, 2);
            this.labelInfo.Name = PortfolioRecord.DecodeString(null, 1, 491055050, 'î');
            // 
            // PortfolioPanel
            // 
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743204, 3, null, 'i'));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Name = ctlViewHistoryMesh.ResolveCachedText(3, 1365471222, typeof(ChartPointRangeForm.DisplayMode));
            this.panelEx.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
