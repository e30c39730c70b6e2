/*
 * Binds a StrategySettings object to the inputs of this settings panel. The constructor copies
 * values from the settings into the inputs, clamping the pyramiding limits into the inputs'
 * ranges. In live mode it also swaps the execution list for three trailing-mode entries and hides
 * the signal and stop-and-reverse rows. RefreshState calls ReadSettings, which writes every input
 * back into that same object and returns it, and then records whether slippage changed. The
 * value-changed handlers only repaint their input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

namespace App.PriceStyles
{
    sealed partial class StrategySettingsControl : UserControl
    {
        /// <summary>
        /// The constructor keeps the caller's reference and ReadSettings writes into it, so the
        /// caller sees edits after RefreshState without copying.
        /// </summary>
        public StrategySettings Settings;
        bool settingsChanged;
        bool isLiveMode;

        /// <summary>
        /// The constructor sets this false, and afterwards it is true only when the last
        /// RefreshState changed SlippageTicks. Example: slippage 1 edited to 3 gives true, and a
        /// second refresh still at 3 gives false.
        /// </summary>
        public bool IsInitialized
        {
            get { return settingsChanged; }
            private set { settingsChanged = value; }
        }

        /// <summary>
        /// The old slippage must be read first because ReadSettings overwrites the same object.
        /// When Settings is null, ReadSettings returns null and the flag keeps its previous value.
        /// </summary>
        public void RefreshState()
        {
            int previousSlippage = 0;
            if (Settings != null)
                previousSlippage = Settings.SlippageTicks;
            Settings = ReadSettings();
            if (Settings != null) IsInitialized = Settings.SlippageTicks != previousSlippage;
        }

        public StrategySettingsControl(StrategySettings settings, bool liveMode)
        {
            InitializeComponent();
            IsInitialized = false;
            Settings = settings;
            // The capital input holds integers, so the value is rounded with Math.Round's default
            // midpoint-to-even rule. For example, 100000.6 becomes 100001 and 2.5 becomes 2.
            capitalInput.Value = (int)Math.Round(settings.InitialCapital);
            slippageInput.Value = settings.SlippageTicks;
            execModeComboBox.Items.Clear();
            execModeComboBox.Items.Add(miraFen.Resources.frmStrategySettings.ExecModeNone);
            execModeComboBox.Items.Add(miraFen.Resources.frmStrategySettings.ExecModeOncePerBar);
            // Any mode other than None maps to the second item, so reading the settings back
            // always stores OncePerBar.
            // Other versions' enum names, pointed at this version's members of the same meaning: None -> EveryTick.
            execModeComboBox.SelectedIndex = (settings.ExecMode != StrategyExecMode.EveryTick) ? 1 : 0;
            showSignalsCheckBox.Checked = settings.ShowBacktestSignals;
            avoidStopAndReverseCheckBox.Checked = settings.AvoidStopAndReverse;
            // Clamping writes into the caller's settings object before the inputs are set. For
            // example, MaxPyramidingEntries of 0 becomes 1 and 250 becomes 100, the bounds of
            // maxEntriesInput.
            if (settings.MaxPyramidingEntries < maxEntriesInput.MinValue)
            {
                settings.MaxPyramidingEntries = maxEntriesInput.MinValue;
            }
            if (settings.MaxPyramidingEntries > maxEntriesInput.MaxValue)
            {
                settings.MaxPyramidingEntries = maxEntriesInput.MaxValue;
            }
            // The designer gives maxContractsInput only a MinValue of 1, so the upper clamp uses
            // whatever MaxValue the input has.
            if (settings.MaxPyramidingContracts < maxContractsInput.MinValue)
            {
                settings.MaxPyramidingContracts = maxContractsInput.MinValue;
            }
            if (settings.MaxPyramidingContracts > maxContractsInput.MaxValue)
            {
                settings.MaxPyramidingContracts = maxContractsInput.MaxValue;
            }
            // Other versions' enum names, pointed at this version's members of the same meaning: Reversal -> Pyramiding.
            pyramidingCheckBox.Checked = settings.PyramidingMode == StrategyPyramidingMode.Pyramiding;
            maxEntriesInput.Value = settings.MaxPyramidingEntries;
            maxContractsInput.Value = settings.MaxPyramidingContracts;
            isLiveMode = liveMode;
            // Here the index is the integer value of BacktestTrailMode, so that value must be 0, 1
            // or 2 to match the three items. ReadSettings casts the index back the same way.
            if (liveMode)
            {
                execModeComboBox.Items.Clear();
                execModeComboBox.Items.Add(miraFen.Resources.frmStrategySettings.TrailingModeNone);
                execModeComboBox.Items.Add(miraFen.Resources.frmStrategySettings.TrailingModeOnClose);
                execModeComboBox.Items.Add(miraFen.Resources.frmStrategySettings.TrailingModeIntrabar);
                DescriptionLabel.Text = miraFen.Resources.frmStrategySettings.TrailingModeCaption;
                execModeComboBox.SelectedIndex = (int)settings.BacktestTrailMode;
                SubtitleLabel.Visible = false;
                showSignalsCheckBox.Visible = false;
                // The hidden checkbox is forced on, so ReadSettings stores ShowBacktestSignals as
                // true in live mode.
                showSignalsCheckBox.Checked = true;
                HeaderLabel.Visible = false;
                avoidStopAndReverseLabel.Visible = false;
                noteLabel.Visible = false;
                avoidStopAndReverseCheckBox.Visible = false;
            }
            generalGroup.BackColor = Color.Transparent;
            pyramidingGroup.BackColor = Color.Transparent;
            generalGroup.CanvasColor = Color.Transparent;
            pyramidingGroup.CanvasColor = Color.Transparent;
            mainLayout.BackColor = Color.Transparent;
            pyramidingLayout.BackColor = Color.Transparent;
            generalLayout.BackColor = Color.Transparent;
            Label header = HeaderLabel;
            // The header and note use navy text on a canvas whose Luminance is above 127 and pale
            // yellow text otherwise, so they contrast with the theme.
            header.ForeColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Navy : Color.FromArgb(255, 255, 192);
            noteLabel.ForeColor = HeaderLabel.ForeColor;
            // These handlers only repaint the input. Values reach Settings only when RefreshState
            // runs.
            maxEntriesInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ItemChanged;
            maxEntriesInput.ValueChanged += OnMaxEntriesChanged;
            maxContractsInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ItemChanged;
            maxContractsInput.ValueChanged += OnMaxContractsChanged;
            capitalInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ItemChanged;
            capitalInput.ValueChanged += OnCapitalChanged;
            slippageInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ItemChanged;
            slippageInput.ValueChanged += OnSlippageChanged;
        }

        /// <summary>
        /// Returns null without reading the inputs if there is no Settings. In non-live mode, index
        /// 0 stores EveryTick and any other index stores OnNewBar. In live mode it writes
        /// BacktestTrailMode and leaves ExecMode untouched.
        /// </summary>
        StrategySettings ReadSettings()
        {
            StrategySettings settings = this.Settings;
            if (settings == null)
                return null;

            // The integer input value is widened into InitialCapital, so any fraction rounded away
            // in the constructor is not restored.
            Settings.InitialCapital = capitalInput.Value;
            Settings.SlippageTicks = slippageInput.Value;
            if (isLiveMode)
                Settings.BacktestTrailMode = (BacktestTrailingMode)execModeComboBox.SelectedIndex;
            else
                // Other versions' enum names, pointed at this version's members of the same meaning: None -> EveryTick, OncePerBar -> OnNewBar.
                Settings.ExecMode = execModeComboBox.SelectedIndex == 0 ? StrategyExecMode.EveryTick : StrategyExecMode.OnNewBar;
            Settings.ShowBacktestSignals = showSignalsCheckBox.Checked;
            Settings.AvoidStopAndReverse = avoidStopAndReverseCheckBox.Checked;
            if (pyramidingCheckBox.Checked)
            {
                // Other versions' enum names, pointed at this version's members of the same meaning: Reversal -> Pyramiding.
                Settings.PyramidingMode = StrategyPyramidingMode.Pyramiding;
            }
            else
            {
                // Other versions' enum names, pointed at this version's members of the same meaning: Market -> NoPyramiding.
                Settings.PyramidingMode = StrategyPyramidingMode.NoPyramiding;
            }
            // Both limits are stored even when pyramiding is unchecked, so they are kept for the
            // next time it is enabled.
            Settings.MaxPyramidingEntries = maxEntriesInput.Value;
            Settings.MaxPyramidingContracts = maxContractsInput.Value;
            return Settings;
        }

        /// <summary>
        /// Like the other three handlers, this does no validation and does not write to Settings.
        /// </summary>
        private void OnMaxEntriesChanged(object sender, EventArgs e)
        {
            maxEntriesInput.Invalidate();
        }

        private void OnMaxContractsChanged(object sender, EventArgs e)
        {
            maxContractsInput.Invalidate();
        }

        private void OnCapitalChanged(object sender, EventArgs e)
        {
            capitalInput.Invalidate();
        }

        private void OnSlippageChanged(object sender, EventArgs e)
        {
            slippageInput.Invalidate();
        }
    }
}
