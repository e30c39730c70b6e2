// The controls and handlers of the comparison payoff settings dialog's first page (frmComparisonPayoffSettings
// creates this panel as its infoBar and reads and writes these controls; the other version of the dialog,
// IxroLio/Payoff/frmComparisonPayoffSettings.cs, names the same page ctlComparisonPayoffInput). The panel's own file is not in
// the tree: its InitializeComponent is in its plainest form (the controls created and added, Name only, no texts,
// no sizes or layout), and its handlers from the dialog's calls.
using System;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using galdaLio.Strategies;

namespace Support
{
    internal sealed partial class OpenInterestPayoffPanel
    {
        // The strategy and its legs, then comparison strategies 1 to 4 and their legs.
        internal CheckBoxX OptionCheckOne;
        internal CheckBoxX OptionCheckTwo;
        internal CheckBoxX OptionCheckThree;
        internal CheckBoxX OptionCheckFour;
        internal CheckBoxX OptionCheckFive;
        internal CheckBoxX OptionCheckSix;
        internal CheckBoxX OptionCheckSeven;
        internal CheckBoxX OptionCheckEight;
        internal CheckBoxX OptionCheckNine;
        internal CheckBoxX OptionCheckTen;
        internal CheckBoxX RangeCheck;
        internal CheckBoxX EnableCheck;
        internal CheckBoxX LimitCheck;
        internal beeUI.beeDoubleInput LevelInput;
        internal IntegerInput MinInput;
        internal CheckBoxX ExtraLimitCheck;
        internal CheckBoxX ManualCheck;
        internal IntegerInput MaxInput;
        internal CheckBoxX SettingsCheck;
        internal CheckBoxX FilterCheck;
        internal ComboBoxEx SourceCombo;
        internal ComboBoxEx PropertyCombo;

        public OpenInterestPayoffPanel()
        {
            InitializeComponent();
            // The dialog casts the selected Greek straight to StrategyContext.Properties, so the list holds those values: the
            // Greeks the payoff settings page lists for the same template setting (PayoffSettingsPanel2), in its order.
            SourceCombo.Items.Add(StrategyContext.Properties.Delta);
            SourceCombo.Items.Add(StrategyContext.Properties.Gamma);
            SourceCombo.Items.Add(StrategyContext.Properties.Theta);
            SourceCombo.Items.Add(StrategyContext.Properties.Vega);
            SourceCombo.Items.Add(StrategyContext.Properties.Rho);
            SourceCombo.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            OptionCheckOne = new CheckBoxX();
            OptionCheckTwo = new CheckBoxX();
            OptionCheckThree = new CheckBoxX();
            OptionCheckFour = new CheckBoxX();
            OptionCheckFive = new CheckBoxX();
            OptionCheckSix = new CheckBoxX();
            OptionCheckSeven = new CheckBoxX();
            OptionCheckEight = new CheckBoxX();
            OptionCheckNine = new CheckBoxX();
            OptionCheckTen = new CheckBoxX();
            RangeCheck = new CheckBoxX();
            EnableCheck = new CheckBoxX();
            LimitCheck = new CheckBoxX();
            LevelInput = new beeUI.beeDoubleInput();
            MinInput = new IntegerInput();
            ExtraLimitCheck = new CheckBoxX();
            ManualCheck = new CheckBoxX();
            MaxInput = new IntegerInput();
            SettingsCheck = new CheckBoxX();
            FilterCheck = new CheckBoxX();
            SourceCombo = new ComboBoxEx();
            PropertyCombo = new ComboBoxEx();
            SuspendLayout();
            OptionCheckOne.Name = "OptionCheckOne";
            OptionCheckTwo.Name = "OptionCheckTwo";
            OptionCheckThree.Name = "OptionCheckThree";
            OptionCheckFour.Name = "OptionCheckFour";
            OptionCheckFive.Name = "OptionCheckFive";
            OptionCheckSix.Name = "OptionCheckSix";
            OptionCheckSeven.Name = "OptionCheckSeven";
            OptionCheckEight.Name = "OptionCheckEight";
            OptionCheckNine.Name = "OptionCheckNine";
            OptionCheckTen.Name = "OptionCheckTen";
            RangeCheck.Name = "RangeCheck";
            EnableCheck.Name = "EnableCheck";
            LimitCheck.Name = "LimitCheck";
            LevelInput.Name = "LevelInput";
            MinInput.Name = "MinInput";
            ExtraLimitCheck.Name = "ExtraLimitCheck";
            ManualCheck.Name = "ManualCheck";
            MaxInput.Name = "MaxInput";
            SettingsCheck.Name = "SettingsCheck";
            FilterCheck.Name = "FilterCheck";
            SourceCombo.Name = "SourceCombo";
            PropertyCombo.Name = "PropertyCombo";
            Controls.Add(OptionCheckOne);
            Controls.Add(OptionCheckTwo);
            Controls.Add(OptionCheckThree);
            Controls.Add(OptionCheckFour);
            Controls.Add(OptionCheckFive);
            Controls.Add(OptionCheckSix);
            Controls.Add(OptionCheckSeven);
            Controls.Add(OptionCheckEight);
            Controls.Add(OptionCheckNine);
            Controls.Add(OptionCheckTen);
            Controls.Add(RangeCheck);
            Controls.Add(EnableCheck);
            Controls.Add(LimitCheck);
            Controls.Add(LevelInput);
            Controls.Add(MinInput);
            Controls.Add(ExtraLimitCheck);
            Controls.Add(ManualCheck);
            Controls.Add(MaxInput);
            Controls.Add(SettingsCheck);
            Controls.Add(FilterCheck);
            Controls.Add(SourceCombo);
            Controls.Add(PropertyCombo);
            Name = "OpenInterestPayoffPanel";
            ResumeLayout(false);
        }

        // The dialog runs these by hand after loading the values so the controls that depend on a box follow it; which
        // controls each one enables stands in no file: no effect.
        internal void OnRangeOptionChanged(object sender, EventArgs e) { }

        internal void OnAlternateOptionToggled(object sender, EventArgs e) { }

        internal void OnOptionEightToggled(object sender, EventArgs e) { }

        internal void OnOptionSevenToggled(object sender, EventArgs e) { }

        internal void OnOptionNineToggled(object sender, EventArgs e) { }

        internal void OnSettingsCheckChanged(object sender, EventArgs e) { }

        internal void OnFilterCheckChanged(object sender, EventArgs e) { }
    }
}
