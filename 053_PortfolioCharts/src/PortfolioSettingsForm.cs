/*
 * Provides a tabbed settings dialog for one portfolio. The constructor builds nine editor
 * controls, all over the same PortfolioData, and docks each one into its own tab panel. OK asks
 * each control in turn to save or refresh, raises Completed and closes. Cancel closes without
 * calling any of them. Reset resets the chart view settings, raises Completed and closes with an
 * OK dialog result. Dispose releases the nine controls it created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Events

        /// <summary>
        /// Raised after OK and after Reset, just before the form closes. Cancel does not raise it.
        /// </summary>
        public event EventHandler<EventArgs> Completed;

        #endregion 
        
        #region Private members

        /// <summary>
        /// The shared portfolio that every tab control is built over. Reset reads its
        /// ChartsViewSettings, so it must stay set until Dispose clears it.
        /// </summary>
        private PortfolioData m_portfolioData = null;

        private PayoffSettingsPanel payoffSettingsPanel = null;
        private PortfolioLegColorsControl legColorsControl = null;
        private PortfolioWorkspace workspaceControl = null;
        private PortfolioPanel3 summaryControl = null;
        private PortfolioTabsControl tabsControl = null;
        private CorrelationSettingsControl correlationSettingsControl = null;
        private PortfolioSettingsControl2 portfolioSettingsControl = null;
        private ColorSettingsControl colorSettingsControl = null;
        private ControlDockHelper advancedSettingsControl = null;

        #endregion      

        #region Constructor

        public PortfolioSettingsForm ( PortfolioData portfolio )
        {
            InitializeComponent();

            #region Configure form
            
            // The icon is looked up next to the application's base directory. If the file is
            // missing, the form keeps its default icon.
            String iconFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "portfolio.ico");
            if (File.Exists(iconFile))
                this.Icon = new Icon(iconFile);

            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            tabControlPortfolioViews.TabStripColor.Background.Colors = new Color[] { colorParameters.CanvasColor };
            // The control box glyph colour follows the canvas brightness. For example, a luminance
            // of 200 is above 127, so it is black, while a luminance of 90 gives white.
            tabControlPortfolioViews.TabStripColor.ControlBoxDefault.Image =
                PortfolioSettingsPanel.GetColorLuminance(colorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            // Opens on the first tab regardless of which tab was selected in the designer.
            tabControlPortfolioViews.SelectedTabIndex = 0;
            
            #endregion

            m_portfolioData = portfolio;

            // Only the tab's visibility depends on the admin check. The advanced control is still
            // created below, and OK still calls its SaveSettings for every user.
            tabItemAdvanced.Visible = PortfolioLegColorsControl.IsAdminUser();

            // Each control takes the same PortfolioData and fills its tab panel. Adding a control
            // to a panel parents it there, but this form keeps its own field so it can call the
            // control's save method and dispose of it.
            payoffSettingsPanel = new PayoffSettingsPanel(m_portfolioData);
            payoffSettingsPanel.Dock = DockStyle.Fill;
            tabPanelPayoff.Controls.Add(payoffSettingsPanel);

            legColorsControl = new PortfolioLegColorsControl(m_portfolioData);
            legColorsControl.Dock = DockStyle.Fill;
            tabPanelLegs.Controls.Add(legColorsControl);

            workspaceControl = new PortfolioWorkspace(m_portfolioData);
            workspaceControl.Dock = DockStyle.Fill;
            tabPanelWorkspace.Controls.Add(workspaceControl);

            summaryControl = new PortfolioPanel3(m_portfolioData);
            summaryControl.Dock = DockStyle.Fill;
            tabPanelSummary.Controls.Add(summaryControl);

            tabsControl = new PortfolioTabsControl(m_portfolioData);
            tabsControl.Dock = DockStyle.Fill;
            tabPanelTabs.Controls.Add(tabsControl);

            correlationSettingsControl = new CorrelationSettingsControl(m_portfolioData);
            correlationSettingsControl.Dock = DockStyle.Fill;
            tabPanelCorrelation.Controls.Add(correlationSettingsControl);

            portfolioSettingsControl = new PortfolioSettingsControl2(m_portfolioData);
            portfolioSettingsControl.Dock = DockStyle.Fill;
            tabPanelPortfolio.Controls.Add(portfolioSettingsControl);

            colorSettingsControl = new ColorSettingsControl(m_portfolioData);
            colorSettingsControl.Dock = DockStyle.Fill;
            tabPanelColors.Controls.Add(colorSettingsControl);

            advancedSettingsControl = new ControlDockHelper(m_portfolioData);
            advancedSettingsControl.Dock = DockStyle.Fill;
            tabPanelAdvanced.Controls.Add(advancedSettingsControl);
        }

        #endregion

        #region Protected methods

        protected override void Dispose ( bool disposing )
        {
            // Managed controls are released only on an explicit dispose. Each field is checked for
            // null and then cleared, so a second call skips work that is already done.
            if ( disposing )
            {
                if ( payoffSettingsPanel != null )
                    payoffSettingsPanel.Dispose();
                payoffSettingsPanel = null;

                if ( legColorsControl != null )
                    legColorsControl.Dispose();
                legColorsControl = null;

                if ( workspaceControl != null )
                    workspaceControl.Dispose();
                workspaceControl = null;

                if ( summaryControl != null )
                    summaryControl.Dispose();
                summaryControl = null;

                if ( tabsControl != null )
                    tabsControl.Dispose();
                tabsControl = null;

                if ( correlationSettingsControl != null )
                    correlationSettingsControl.Dispose();
                correlationSettingsControl = null;

                if ( portfolioSettingsControl != null )
                    portfolioSettingsControl.Dispose();
                portfolioSettingsControl = null;

                if ( colorSettingsControl != null )
                    colorSettingsControl.Dispose();
                colorSettingsControl = null;

                if ( advancedSettingsControl != null )
                    advancedSettingsControl.Dispose();
                advancedSettingsControl = null;

                if ( components != null )
                {
                    components.Dispose();
                    components = null;
                }

                // Dropping the portfolio reference after the controls are gone means Reset and OK
                // can no longer be used on a disposed form.
                m_portfolioData = null;
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // No save method is called, so this path never raises Completed.
            Close();
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // The saves and refreshes run in this fixed order before Completed fires. That lets
            // subscribers see every tab's changes. An exception in any one call stops the later
            // calls and leaves the form open.
            payoffSettingsPanel.SaveSettings();
            legColorsControl.SaveLegColors();
            workspaceControl.RefreshViews();
            summaryControl.RefreshContents();
            tabsControl.SaveSettings();
            correlationSettingsControl.SaveColorSettings();
            portfolioSettingsControl.SaveTemplateColors();
            colorSettingsControl.SaveSettings();
            advancedSettingsControl.SaveSettings();

            if ( Completed != null )
                Completed(this, EventArgs.Empty);
            
            Close();
        }

        private void Reset ( object sender, EventArgs e)
        {
            // Only the view settings are reset here. Edits made in the tab controls are not saved
            // by this path.
            PortfolioLegColorsControl.ResetViewSettings(m_portfolioData.ChartsViewSettings);

            if ( Completed != null )
                Completed(this, EventArgs.Empty);

            // Setting OK lets a caller using ShowDialog tell a reset apart from a cancel, which
            // leaves the default result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #endregion    

    }
}
