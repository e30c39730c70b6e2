/*
 * Shows the four colors of a portfolio's commitment chart settings in color pickers and writes the
 * picker colors back. LoadSettings fills the pickers when the control is built and whenever
 * Portfolio is assigned. SaveSettings copies them back only when the owner calls it. Both stop
 * silently if the data, its ChartsViewSettings or its Commitment is null.
 */
using System.ComponentModel;
using System.Windows.Forms;

using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsControl : UserControl
    {
        protected PortfolioData portfolioData;

        /// <summary>
        /// Kept out of the property grid and designer code, so the data object is set only at run
        /// time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return portfolioData; }
            set
            {
                portfolioData = value;
                // Reassigning reloads the pickers and discards any edits that were not yet saved.
                LoadSettings();
            }
        }

        public PortfolioSettingsControl(PortfolioData portfolio)
        {
            // The pickers must be created before LoadSettings writes to them.
            InitializeComponent();
            portfolioData = portfolio;
            LoadSettings();
        }

        private void LoadSettings()
        {
            if (portfolioData == null || portfolioData.ChartsViewSettings == null)
                return;

            PortfolioViewCommitmentSettings settings = portfolioData.ChartsViewSettings.Commitment;
            if (settings == null)
                return;

            colorBackgroundTop.SelectedColor = settings.BackgroundTopColor;
            colorBackgroundBottom.SelectedColor = settings.BackgroundBottomColor;
            colorForeground.SelectedColor = settings.ForegroundColor;
            colorNotes.SelectedColor = settings.NotesColor;
        }

        /// <summary>
        /// Changes the Commitment object in place and does not replace it.
        /// </summary>
        public void SaveSettings()
        {
            if (portfolioData == null || portfolioData.ChartsViewSettings == null)
                return;

            PortfolioViewCommitmentSettings settings = portfolioData.ChartsViewSettings.Commitment;
            if (settings == null)
                return;

            settings.BackgroundTopColor = colorBackgroundTop.SelectedColor;
            settings.BackgroundBottomColor = colorBackgroundBottom.SelectedColor;
            settings.ForegroundColor = colorForeground.SelectedColor;
            settings.NotesColor = colorNotes.SelectedColor;
        }

        internal sealed class TabPageParts
        {
            internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
            internal DevComponents.DotNetBar.SuperTabItem tabItem;
        }
    }
}
