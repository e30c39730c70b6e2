/*
 * Lets the user edit a portfolio's margins histogram settings: seven color pickers, three numeric
 * transparency inputs and one checkbox. LoadSettings copies the settings into the controls
 * whenever a portfolio is given, through the constructor or the Portfolio setter.
 * ApplyControlsToSettings writes the controls back into the same settings object. Both steps run
 * only when the portfolio is non-null and its MarginsHistogram is a
 * PortfolioViewMarginsHistogramSettings.
 */
#nullable enable
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	/// <summary>
	/// Control to edit the margins histogram settings of a portfolio
	/// </summary>
	internal sealed partial class PortfolioSettingsPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Portfolio data holding the histogram settings
		/// </summary>
		protected PortfolioData CurrentPortfolio = null;

		/// <summary>
		/// Gets or sets portfolio data holding the histogram settings
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PortfolioData Portfolio
		{
			get
			{
				return CurrentPortfolio;
			}
			set
			{
				CurrentPortfolio = value;

				// Assigning a portfolio refreshes the controls at once; assigning null leaves them
				// showing their previous values.
				LoadSettings();
			}
		}

		/// <summary>
		/// Instantiates a new histogram settings control
		/// </summary>
		/// <param name="DataSource">Portfolio data holding the histogram settings</param>
		public PortfolioSettingsPanel(PortfolioData DataSource)
		{
			InitializeComponent();

			this.CurrentPortfolio = DataSource;

			// Settings load before the ValueChanged handlers below are attached, so filling the
			// numeric inputs here does not raise those handlers.
			LoadSettings();

			// Each numeric input reports a change only on validation, not on every edit.
			numTransparency.ValueChangedTrigger = eTriggerType.OnValidation;
			numTransparency.ValueChanged += numTransparency_ValueChanged;

			numMarketTransparency.ValueChangedTrigger = eTriggerType.OnValidation;
			numMarketTransparency.ValueChanged += numBookTransparency_ValueChanged;

			numVisibleGrouppedBounds.ValueChangedTrigger = eTriggerType.OnValidation;
			numVisibleGrouppedBounds.ValueChanged += numVisibleGrouppedBounds_ValueChanged;
		}

		/// <summary>
		/// Releases all resources used by this <see cref="Control"/>
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				components = null;
				// Drops the portfolio reference so the disposed panel no longer holds the
				// portfolio data.
				CurrentPortfolio = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Loads histogram settings
		/// </summary>
		private void LoadSettings()
		{
			// With no portfolio the controls keep whatever they show.
			if (CurrentPortfolio == null)
				return;

			// If MarginsHistogram is null or of another type, the pattern fails and nothing is
			// loaded.
			if (CurrentPortfolio.ChartsViewSettings.MarginsHistogram
				is PortfolioViewMarginsHistogramSettings settings)
			{
				// Each control maps to the settings property on its line, whatever the control's
				// name says. ApplyControlsToSettings uses the same pairs in reverse, so changing
				// one pair means changing both methods.
				btnTheoreticalColorButton.SelectedColor = settings.BookAdjustedColor;
				btnMarketColorButton.SelectedColor = settings.SimulationAdjustedColor;
				btnRenamePortfolio.SelectedColor = settings.ForegroundColor;
				btnResetPortfolio.SelectedColor = settings.BorderColor;
				btnGreeksReportExportToPDFColorButton.SelectedColor = settings.TheoreticalColor;
				btnGreeksReportExportToExcelColorButton.SelectedColor = settings.StrategyAdjustedColor;
				btnPortfolioAdjustedColorButton.SelectedColor = settings.PortfolioAdjustedColor;

				numTransparency.Value = settings.TheoreticalTransparency;
				numMarketTransparency.Value = settings.StrategyAdjustedTransparency;
				numVisibleGrouppedBounds.Value = settings.PortfolioAdjustedTransparency;

				checkExcludeZeroStrategies.Checked = settings.ExcludeZeroStrategies;
			}
		}

		/// <summary>
		/// Stores histogram settings
		/// </summary>
		public void ApplyControlsToSettings()
		{
			// Without a portfolio nothing is stored and the edits stay only in the controls.
			if (CurrentPortfolio == null)
				return;

			// The values go into the object MarginsHistogram holds, the same type check
			// LoadSettings uses.
			if (CurrentPortfolio.ChartsViewSettings.MarginsHistogram
				is PortfolioViewMarginsHistogramSettings settings)
			{
				settings.BookAdjustedColor = btnTheoreticalColorButton.SelectedColor;
				settings.SimulationAdjustedColor = btnMarketColorButton.SelectedColor;
				settings.ForegroundColor = btnRenamePortfolio.SelectedColor;
				settings.BorderColor = btnResetPortfolio.SelectedColor;
				settings.TheoreticalColor = btnGreeksReportExportToPDFColorButton.SelectedColor;
				settings.StrategyAdjustedColor = btnGreeksReportExportToExcelColorButton.SelectedColor;
				settings.PortfolioAdjustedColor = btnPortfolioAdjustedColorButton.SelectedColor;

				// The numeric input values go back into the three transparency properties they
				// were loaded from.
				settings.TheoreticalTransparency = numTransparency.Value;
				settings.StrategyAdjustedTransparency = numMarketTransparency.Value;
				settings.PortfolioAdjustedTransparency = numVisibleGrouppedBounds.Value;

				settings.ExcludeZeroStrategies = checkExcludeZeroStrategies.Checked;
			}
		}
	}
}
