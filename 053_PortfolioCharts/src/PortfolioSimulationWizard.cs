/*
 * Collects portfolio simulation settings through a multi-page wizard and stores them in the
 * PortfolioSimulationParameters object exposed by SimulationParameters. The constructor colors the
 * wizard to suit the metro canvas color. For each strategy with a main underlying, it also adds
 * that underlying to the reference combo box and builds a trend slider on the individual-trend
 * page. The page button handlers cancel the wizard's default navigation and jump straight to the
 * page picked by the trend check boxes, so the trend pages act as alternative branches. The finish
 * handler copies the checked choices, slider values, end date and volatility change into the
 * parameters.
 */
namespace PortfolioCharts
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using galdaLio;
	using galdaLio.Portfolio;
	using galdaLio.Underlyings;
	using beeUI;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar.Metro;

	internal sealed partial class PortfolioSimulationWizard : MetroForm
	{
		private Wizard wizard;
		private WizardPage modePage;
		private CheckBoxX timeCheckBox;
		private CheckBoxX underlyingCheckBox;
		private Label underlyingLabel;
		private WizardPage trendPage;
		private CheckBoxX singleTrendCheckBox;
		private CheckBoxX noTrendCheckBox;
		private WizardPage singleTrendPage;
		private beeTableLayoutPanel singleTrendLayout;
		private WizardPage individualTrendPage;
		private WizardPage lastPage;
		private Slider singleTrendSlider;
		private PanelEx individualTrendPanel;
		private beeTableLayoutPanel individualTrendLayout;
		private beeTableLayoutPanel tableLayoutPanel3;
		private Label descriptionLabel;
		private PanelEx pan1;
		private PanelEx pan2;
		private PanelEx pan3;
		private PanelEx pan4;
		private Label volatilityValueLabel;
		private Label trendValueLabel;

		/// <summary>
		/// Holds the parameters being built, the portfolio, and several controls that the handlers
		/// reach through it, such as the combo box, end-date input and page, and volatility slider.
		/// </summary>
		private PortfolioForm.FormState state;

		/// <summary>
		/// Returns the object the finish handler fills; if the dialog was cancelled it still holds
		/// the freshly constructed defaults.
		/// </summary>
		public PortfolioSimulationParameters SimulationParameters
		{
			get { return state.Parameters; }
		}

		public PortfolioSimulationWizard(PortfolioData portfolio = null)
		{
			state = new PortfolioForm.FormState();
			state.Parameters = new PortfolioSimulationParameters();
			InitializeComponent();

            // The icon is loaded only when the file exists beside the executable; otherwise the
            // form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "icoStanding.ico");

            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            // A canvas luminance above 127 counts as light; on a dark canvas the note labels get a
            // pale yellow (255, 255, 192) instead.
            bool lightCanvas = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127;

            state.NoteLabel.ForeColor = lightCanvas ? HistogramSettingsView.ChooseNamedColor('Ƶ', 'Ɲ') : Color.FromArgb(255, 255, 192);
            state.NoteLabel2.ForeColor = state.NoteLabel.ForeColor;
            state.NoteLabel3.ForeColor = state.NoteLabel.ForeColor;

            wizard.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            wizard.ForeColor = lightCanvas ? ImportHelper.GetTextColor(314, 'Ć') : CashFlowSettingsPanel.MakeColor('ϸ', '·');
            wizard.HeaderStyle.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The header luminance is tested on its own, although it was just set to the canvas
            // color, and picks the header text color the same way.
            bool lightHeader = calneVo.Extensions.Luminance(wizard.HeaderStyle.BackColor) > 127;
            wizard.HeaderStyle.TextColor = lightHeader ? ImportHelper.GetTextColor(1013, 'ω') : CashFlowSettingsPanel.MakeColor('Ɋ', 'ȵ');
            wizard.FooterStyle.BackColor = wizard.HeaderStyle.BackColor;
            wizard.FooterStyle.TextColor = wizard.HeaderStyle.TextColor;

            // Transparent backgrounds let the wizard's canvas color show through the layout
            // panels.
            state.LayoutPanel1.BackColor = Color.Transparent;
            state.LayoutPanel2.BackColor = Color.Transparent;
            singleTrendLayout.BackColor = Color.Transparent;
            individualTrendLayout.BackColor = Color.Transparent;
            tableLayoutPanel3.BackColor = Color.Transparent;
            state.LayoutPanel3.BackColor = Color.Transparent;
            state.AmbientManager.SetEnableAmbientSettings(state.VolatilitySlider, eAmbientSettings.BackColor);

			state.Portfolio = portfolio;

			// Without a portfolio or strategies the combo box stays empty, no sliders are built,
			// and the end date and value labels keep their designer state.
			if ((portfolio != null) && (portfolio.Strategies != null))
			{
				Security mainUnderlying = null;
				// Starting at negative infinity makes the first strategy with an underlying win at
				// once; the strict comparison keeps the earlier one on ties, so commitments 5, 8,
				// 8 select the second strategy.
				double maxCommitment = double.NegativeInfinity;

				// Items are added between BeginUpdate and EndUpdate and sorted once after all are
				// in.
				state.UnderlyingComboBox.BeginUpdate();
				state.UnderlyingComboBox.Items.Clear();
				int tabIndex = 0;
				foreach (var item in portfolio.Strategies)
				{
					var binding = new SliderBinding
					{
						Owner = this
					};

					if ((item.Value != null) && (item.Value.UserDefinedMainUnderlying != null))
					{
						if (item.Value.Commitment > maxCommitment)
						{
							mainUnderlying = item.Value.UserDefinedMainUnderlying;
							maxCommitment = item.Value.Commitment;
						}
						state.UnderlyingComboBox.Items.Add(item.Value.UserDefinedMainUnderlying);
						// The range is -50 to 50, so the starting value 0 sits at the middle and
						// gets no tint. Tag carries the underlying, which the finish handler reads
						// back as the dictionary key. An underlying shared by two strategies gets
						// two entries and two sliders.
						binding.Slider = new Slider
						{
							Minimum = -50,
							Maximum = 50,
							Value = 0,
							LabelWidth = 150,
							Text = item.Value.UserDefinedMainUnderlying.Name,
							Dock = DockStyle.Top,
							TabStop = true,
							TabIndex = tabIndex,
							Height = 22,
							Tag = item.Value.UserDefinedMainUnderlying
						};
						state.AmbientManager.SetEnableAmbientSettings(binding.Slider, eAmbientSettings.BackColor);
						binding.Slider.ValueChanged += binding.OnSliderValueChanged;
						// The handler is attached after Value is set, so the first color is
						// applied by hand.
						UpdateSliderColor(binding.Slider, EventArgs.Empty);
						individualTrendPanel.Controls.Add(binding.Slider);
						tabIndex++;
					}
				}
				state.UnderlyingComboBox.Sorted = true;
				state.UnderlyingComboBox.EndUpdate();

				if (mainUnderlying != null)
				{
					state.UnderlyingComboBox.SelectedItem = mainUnderlying;
				}

				// Each slider is 22 pixels high and docked to the top, so seven controls need 154
				// pixels before the panel scrolls; Count includes every control in the panel.
				individualTrendPanel.AutoScrollMinSize = new Size(0, 22 * individualTrendPanel.Controls.Count);
				individualTrendPanel.AutoScroll = true;

				// MaxDate is lifted before Value is set so that the default date, 15 days ahead,
				// lies within range.
				state.EndDateInput.MaxDate = DateTime.MaxValue;
				state.EndDateInput.Value = DateTime.Now.AddDays(15);

				// The handlers are called directly to fill the value labels and colors;
				// VolatilitySliderValueChanged ignores its sender, so null is accepted.
				SingleTrendSliderValueChanged(singleTrendSlider, EventArgs.Empty);
				VolatilitySliderValueChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Toggles the clicked box and sets the other to the opposite, so clicking the checked box
		/// switches mode. The underlying selector is enabled only in underlying mode.
		/// </summary>
		private void ModeCheckBoxClick(object sender, EventArgs e)
		{
			var checkBox = sender as CheckBoxX;
			if (checkBox == null)
				return;

			checkBox.Checked = !checkBox.Checked;

			var other = checkBox == timeCheckBox ? underlyingCheckBox : timeCheckBox;
			if (other == null)
				return;

			other.Checked = !checkBox.Checked;

			underlyingLabel.Enabled = underlyingCheckBox.Checked;
			state.UnderlyingComboBox.Enabled = underlyingCheckBox.Checked;
		}

		/// <summary>
		/// Blocks Next while underlying mode has no Underlying selected. The visibility update
		/// still runs when Next is cancelled. In underlying mode the individual-trend option is
		/// hidden, and if it was chosen the choice falls back to no trend.
		/// </summary>
		private void ModePageNextButtonClick(object sender, CancelEventArgs e)
		{
			var underlying = state.UnderlyingComboBox.SelectedItem as Underlying;

			e.Cancel = underlyingCheckBox.Checked && (underlying == null);

			state.IndividualTrendCheckBox.Visible = !underlyingCheckBox.Checked;
			if (underlyingCheckBox.Checked && state.IndividualTrendCheckBox.Checked)
			{
				state.IndividualTrendCheckBox.Checked = false;
				noTrendCheckBox.Checked = true;
			}
		}

		/// <summary>
		/// Works like a radio group: the clicked box is forced on, so a second click cannot clear
		/// it, and the other two are cleared.
		/// </summary>
		private void TrendCheckBoxClick(object sender, EventArgs e)
		{
			var checkBox = sender as CheckBoxX;

			if (checkBox == null)
				return;

			checkBox.Checked = true;

			if (checkBox != noTrendCheckBox)
				noTrendCheckBox.Checked = false;

			if (checkBox != state.IndividualTrendCheckBox)
				state.IndividualTrendCheckBox.Checked = false;

			if (checkBox != singleTrendCheckBox)
				singleTrendCheckBox.Checked = false;
		}

		/// <summary>
		/// If several boxes were checked, the last assignment wins, so single beats individual,
		/// which beats none. With none checked, the wizard stays on this page.
		/// </summary>
		private void TrendPageNextButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;

			if (noTrendCheckBox.Checked)
				wizard.SelectedPage = state.EndDatePage;

			if (state.IndividualTrendCheckBox.Checked)
				wizard.SelectedPage = individualTrendPage;

			if (singleTrendCheckBox.Checked)
				wizard.SelectedPage = singleTrendPage;
		}

		/// <summary>
		/// The single-trend and individual-trend pages are not in sequence, so each one's Back and
		/// Next handlers set the target page explicitly.
		/// </summary>
		private void SingleTrendPageBackButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			wizard.SelectedPage = trendPage;
		}

		private void SingleTrendPageNextButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			wizard.SelectedPage = state.EndDatePage;
		}

		private void IndividualTrendPageBackButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			wizard.SelectedPage = trendPage;
		}

		private void IndividualTrendPageNextButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			wizard.SelectedPage = state.EndDatePage;
		}

		/// <summary>
		/// Mirrors the trend page's Next handler in reverse, returning through the branch the user
		/// took.
		/// </summary>
		private void EndDatePageBackButtonClick(object sender, CancelEventArgs e)
		{
			e.Cancel = true;

			if (noTrendCheckBox.Checked)
				wizard.SelectedPage = trendPage;

			if (state.IndividualTrendCheckBox.Checked)
				wizard.SelectedPage = individualTrendPage;

			if (singleTrendCheckBox.Checked)
				wizard.SelectedPage = singleTrendPage;
		}

		/// <summary>
		/// The color follows the sender, while the label text always reads singleTrendSlider.
		/// </summary>
		private void SingleTrendSliderValueChanged(object sender, EventArgs e)
		{
			UpdateSliderColor(sender, e);
			trendValueLabel.Text = string.Format(IxroLio.Portfolio.Resources.Controls.Simulation.NumericHGrowHighest, singleTrendSlider.Value.ToString());
		}

		/// <summary>
		/// Alpha-blends the trend color over the canvas. On a canvas of (240,240,240) with an
		/// alpha-128 green (0,255,0), red = (127*240 + 128*0)/255 = 119 and green = (127*240 +
		/// 128*255)/255 = 247, giving (119,247,119). The text turns black or white depending on the
		/// luminance of the blend.
		/// </summary>
		private void UpdateSliderColor(object sender, EventArgs e)
		{
			var slider = sender as Slider;

			if (slider == null)
				return;

			var canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// On a dark canvas the tint channel is only 128, which gives darker reds and greens.
			var intensity = calneVo.Extensions.Luminance(canvasColor) > 127 ? 255 : 128;

			var trendColor = GetTrendColor(slider.Value, slider.Minimum, slider.Maximum, intensity);

			int alpha = trendColor.A;
			int red = ((255 - alpha) * canvasColor.R + alpha * trendColor.R) / 255;
			int green = ((255 - alpha) * canvasColor.G + alpha * trendColor.G) / 255;
			int blue = ((255 - alpha) * canvasColor.B + alpha * trendColor.B) / 255;

			var backColor = Color.FromArgb(
				Math.Max(Math.Min(red, 255), 0),
				Math.Max(Math.Min(green, 255), 0),
				Math.Max(Math.Min(blue, 255), 0));

			slider.BackColor = backColor;
			slider.ForeColor = calneVo.Extensions.Luminance(backColor) > 127 ? Color.Black : Color.White;
		}

		private void VolatilitySliderValueChanged(object sender, EventArgs e)
		{
			UpdateSliderColor(state.VolatilitySlider, EventArgs.Empty);
			volatilityValueLabel.Text = string.Format(IxroLio.Portfolio.Resources.Controls.Simulation.carouselbutton, state.VolatilitySlider.Value.ToString());
		}

		/// <summary>
		/// Cancelling leaves the parameters untouched.
		/// </summary>
		private void WizardCancelButtonClick(object sender, CancelEventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// In underlying mode without a valid selection the handler returns without closing, so the
		/// dialog stays open. If no trend box is checked, TrendMode keeps its previous value.
		/// </summary>
		private void WizardFinishButtonClick(object sender, CancelEventArgs e)
		{
			if (state.Parameters == null)
				return;

			if (timeCheckBox.Checked)
			{
				state.Parameters.Mode = PortfolioSimulationMode.Indipendent;
				state.Parameters.ReferenceUnderlying = string.Empty;
			}

			if (underlyingCheckBox.Checked)
			{
				if (state.UnderlyingComboBox.SelectedItem == null)
					return;

				var underlying = state.UnderlyingComboBox.SelectedItem as Underlying;
				if (underlying == null)
					return;

				state.Parameters.Mode = PortfolioSimulationMode.Correlated;
				state.Parameters.ReferenceUnderlying = underlying.ID.ToString();
			}

			if (noTrendCheckBox.Checked)
				state.Parameters.TrendMode = PortfolioSimulationTrendMode.Automatic;

			if (singleTrendCheckBox.Checked)
			{
				state.Parameters.TrendMode = PortfolioSimulationTrendMode.Single;
				state.Parameters.SingleTrend = singleTrendSlider.Value;
			}

			// Each slider writes its value under its underlying's ID string. Sliders that share an
			// ID overwrite one another in Controls order.
			if (state.IndividualTrendCheckBox.Checked)
			{
				state.Parameters.TrendMode = PortfolioSimulationTrendMode.Individual;

				foreach (Control control in individualTrendPanel.Controls)
				{
					var slider = control as Slider;
					if (slider == null)
						continue;

					var underlying = slider.Tag as Underlying;
					if (underlying == null)
						continue;

					state.Parameters.IndividualTrend[underlying.ID.ToString()] = slider.Value;
				}
			}

            // Date drops the time of day. The end date and volatility change are written whatever
            // the mode and trend choices.
            state.Parameters.EndDate = state.EndDateInput.Value.Date;
            state.Parameters.VolatilityChange = state.VolatilitySlider.Value;

            DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Maps a value to a tint whose alpha grows with its distance from the midpoint: red below
		/// it and green above it. With a range of -50 to 50, -25 gives shade 127.5 and a red alpha
		/// of 127; 10 gives a green alpha of 51; 50 gives opaque green. Values beyond the range are
		/// clamped to full strength, and the exact middle is transparent, which blends to the plain
		/// canvas color.
		/// </summary>
		private static Color GetTrendColor(double value, double minimum, double maximum, int intensity = 255)
		{
			double middle = (minimum + maximum) / 2d;

			if (double.IsNaN(middle) || double.IsInfinity(middle))
				return HistogramSettingsView.ChooseNamedColor('̓', '̺');

			if (double.IsNaN(value) || double.IsInfinity(value))
				return HistogramSettingsView.ChooseNamedColor('Ý', 'ô');

			if (Math.Abs(value - middle) < double.Epsilon)
				return Color.Transparent;

			if (value < middle)
			{
				double shade = (value - minimum) * 255d / (middle - minimum);
				if (shade > 255d) shade = 255d;
				if (shade < 0d) shade = 0d;

				return Color.FromArgb((int) Math.Abs(255d - shade), intensity, 0, 0);
			}

			double level = (value - middle) * 255d / (maximum - middle);
			if (level > 255d) level = 255d;
			if (level < 0d) level = 0d;

			return Color.FromArgb((int) Math.Round(level), 0, intensity, 0);
		}

		protected override void Dispose(bool disposing)
		{
			// The component container is released only on an explicit dispose; the base class then
			// disposes the form.
			if (disposing && (state.Components != null))
			{
				state.Components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Pairs each individual slider with the form, so that its ValueChanged handler recolors
		/// that specific slider.
		/// </summary>
		private sealed class SliderBinding
		{
			public Slider Slider;

			public PortfolioSimulationWizard Owner;

			internal void OnSliderValueChanged(object sender, EventArgs e)
			{
				Owner.UpdateSliderColor(Slider, EventArgs.Empty);
			}
		}
	}
}
