// The designer no file holds (ctlIxroLioPortfolio.TabActions's RunSimulation opens the
// wizard): the five pages, the controls and state holders the constructor and handlers read, wired to the handlers; the
// texts are in no file, so none is set.
namespace PortfolioCharts
{
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors.DateTimeAdv;

    internal sealed partial class PortfolioSimulationWizard
    {
        private void InitializeComponent()
        {
            state.Components = new System.ComponentModel.Container();
            state.AmbientManager = new StyleManagerAmbient(state.Components);
            wizard = new Wizard();
            modePage = new WizardPage();
            trendPage = new WizardPage();
            singleTrendPage = new WizardPage();
            individualTrendPage = new WizardPage();
            lastPage = new WizardPage();
            state.EndDatePage = lastPage;
            state.LayoutPanel1 = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            state.LayoutPanel2 = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            state.LayoutPanel3 = new beeTableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 1, AutoSize = true };
            singleTrendLayout = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            individualTrendLayout = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            tableLayoutPanel3 = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            timeCheckBox = new CheckBoxX { AutoCheck = false, Checked = true, AutoSize = true };
            underlyingCheckBox = new CheckBoxX { AutoCheck = false, AutoSize = true };
            underlyingLabel = new Label { AutoSize = true, Enabled = false };
            state.UnderlyingComboBox = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false, Dock = DockStyle.Fill };
            state.NoteLabel = new Label { AutoSize = true };
            state.NoteLabel2 = new Label { AutoSize = true };
            state.NoteLabel3 = new Label { AutoSize = true };
            noTrendCheckBox = new CheckBoxX { AutoCheck = false, Checked = true, AutoSize = true };
            singleTrendCheckBox = new CheckBoxX { AutoCheck = false, AutoSize = true };
            state.IndividualTrendCheckBox = new CheckBoxX { AutoCheck = false, AutoSize = true };
            singleTrendSlider = new Slider { Minimum = -50, Maximum = 50, Value = 0, Dock = DockStyle.Top };
            trendValueLabel = new Label { AutoSize = true };
            individualTrendPanel = new PanelEx { Dock = DockStyle.Fill };
            state.EndDateInput = new DateTimeInput { Dock = DockStyle.Top };
            state.VolatilitySlider = new Slider { Minimum = -50, Maximum = 50, Value = 0, Dock = DockStyle.Top };
            volatilityValueLabel = new Label { AutoSize = true };
            SuspendLayout();

            state.LayoutPanel1.Controls.Add(timeCheckBox, 0, 0);
            state.LayoutPanel1.Controls.Add(underlyingCheckBox, 0, 1);
            state.LayoutPanel1.Controls.Add(underlyingLabel, 0, 2);
            state.LayoutPanel1.Controls.Add(state.UnderlyingComboBox, 1, 2);
            state.LayoutPanel1.Controls.Add(state.NoteLabel, 0, 3);
            modePage.Controls.Add(state.LayoutPanel1);
            state.LayoutPanel2.Controls.Add(noTrendCheckBox, 0, 0);
            state.LayoutPanel2.Controls.Add(singleTrendCheckBox, 0, 1);
            state.LayoutPanel2.Controls.Add(state.IndividualTrendCheckBox, 0, 2);
            state.LayoutPanel2.Controls.Add(state.NoteLabel2, 0, 3);
            trendPage.Controls.Add(state.LayoutPanel2);
            singleTrendLayout.Controls.Add(singleTrendSlider, 0, 0);
            singleTrendLayout.Controls.Add(trendValueLabel, 0, 1);
            singleTrendPage.Controls.Add(singleTrendLayout);
            individualTrendLayout.Controls.Add(individualTrendPanel, 0, 0);
            individualTrendPage.Controls.Add(individualTrendLayout);
            state.LayoutPanel3.Controls.Add(state.EndDateInput, 0, 0);
            state.LayoutPanel3.Controls.Add(state.NoteLabel3, 0, 1);
            tableLayoutPanel3.Controls.Add(state.LayoutPanel3, 0, 0);
            tableLayoutPanel3.Controls.Add(state.VolatilitySlider, 0, 1);
            tableLayoutPanel3.Controls.Add(volatilityValueLabel, 0, 2);
            lastPage.Controls.Add(tableLayoutPanel3);
            wizard.Dock = DockStyle.Fill;
            wizard.WizardPages.AddRange(new WizardPage[] { modePage, trendPage, singleTrendPage, individualTrendPage, lastPage });

            timeCheckBox.Click += ModeCheckBoxClick;
            underlyingCheckBox.Click += ModeCheckBoxClick;
            noTrendCheckBox.Click += TrendCheckBoxClick;
            singleTrendCheckBox.Click += TrendCheckBoxClick;
            state.IndividualTrendCheckBox.Click += TrendCheckBoxClick;
            singleTrendSlider.ValueChanged += SingleTrendSliderValueChanged;
            state.VolatilitySlider.ValueChanged += VolatilitySliderValueChanged;
            modePage.NextButtonClick += ModePageNextButtonClick;
            trendPage.NextButtonClick += TrendPageNextButtonClick;
            singleTrendPage.BackButtonClick += SingleTrendPageBackButtonClick;
            singleTrendPage.NextButtonClick += SingleTrendPageNextButtonClick;
            individualTrendPage.BackButtonClick += IndividualTrendPageBackButtonClick;
            individualTrendPage.NextButtonClick += IndividualTrendPageNextButtonClick;
            lastPage.BackButtonClick += EndDatePageBackButtonClick;
            wizard.CancelButtonClick += WizardCancelButtonClick;
            wizard.FinishButtonClick += WizardFinishButtonClick;

            ClientSize = new System.Drawing.Size(560, 400);
            Controls.Add(wizard);
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
