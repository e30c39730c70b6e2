/*
 * Edits three strategy settings in a Windows Forms panel: whether the tick timeout is verified,
 * the timeout value, and whether theoreticals are used off session. Assigning Context loads the
 * settings into the controls, and ApplyToContext writes them back. Both do nothing while the
 * context or its Settings is null. Two check boxes form an exclusive pair, and the timeout input
 * is enabled only while the verify box is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Controls;
using beeUI;
using DevComponents.Editors;

namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel2 : UserControl
    {
        protected galdaLio.Strategies.StrategyContext strategyContext;
        private beeTableLayoutPanel beeTableLayoutPanelOptions;
        private Label labelOptions;
        private PanelEx panelExRoot;
        private GroupPanel groupPanelWhatIfTimeout;
        private IntegerInput integerInputTickTimeout;

        /// <summary>
        /// True when no toggle is in progress. It is cleared while a handler sets the partner box,
        /// so any handler raised by that change returns at once.
        /// </summary>
        private bool _nogroup = true;
        private StrategyControl.ControlSet _fui = new StrategyControl.ControlSet();

        public StrategyPanel2()
        {
            _init();

            _fui.groupPanel.BackColor = Color.Transparent;
            groupPanelWhatIfTimeout.BackColor = Color.Transparent;

            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            // Chooses a text color that contrasts with the metro canvas: a brightness of 200 gives
            // navy, while 100 gives pale yellow. The caption label then copies this color.
            labelOptions.ForeColor = metroParameters.CanvasColor.ColorBrightness() > 127 ? Color.Navy : Color.FromArgb(255, 255, 192);
            _fui.captionLabel.ForeColor = labelOptions.ForeColor;

            // Value changes are reported on mouse-up, so ValueChanged fires once per release.
            integerInputTickTimeout.ValueChangedTrigger = eTriggerType.MouseUp;
            integerInputTickTimeout.ValueChanged += new System.EventHandler(integerInputTickTimeout_ValueChanged);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Strategies.StrategyContext Context
        {
            get
            {
                return strategyContext;
            }
            set
            {
                strategyContext = value;
                // Assigning a context pushes its values into the controls straight away.
                RefreshFromContext();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_fui.components != null)
                {
                    _fui.components.Dispose();
                    _fui.components = null;
                }
            }
            // The context reference is dropped whether or not disposing is true.
            strategyContext = null;
            base.Dispose(disposing);
        }

        protected void RefreshFromContext()
        {
            if (strategyContext == null)
                return;
            if (strategyContext.Settings == null)
                return;

            _fui.infoCheckBox.Checked = !strategyContext.Settings.VerifyTickTimeout;
            _fui.itmCheckBox.Checked = strategyContext.Settings.VerifyTickTimeout;
            // Called directly with a null sender so that the timeout input and hint become enabled
            // or disabled to match the verify box just loaded.
            _toggleShowOptions(null, EventArgs.Empty);

            integerInputTickTimeout.Value = (int)strategyContext.Settings.TickTimeout;
            _fui.atmCheckBox.Checked = strategyContext.Settings.UseTheoreticalsInOffSession;
        }


        public void ApplyToContext()
        {
            if (strategyContext == null)
                return;
            if (strategyContext.Settings == null)
                return;

            strategyContext.Settings.VerifyTickTimeout = !_fui.infoCheckBox.Checked;

            // When verification is off, the stored timeout is left as it was.
            if (_fui.itmCheckBox.Checked)
                strategyContext.Settings.TickTimeout = integerInputTickTimeout.Value;
            strategyContext.Settings.UseTheoreticalsInOffSession = _fui.atmCheckBox.Checked;
        }

        private void _toggleShowDOM(object sender, EventArgs ea)
        {
            if (!_nogroup)
                return;
            // Mirror of _toggleShowOptions for the other box: checking it disables the timeout
            // input and unchecks the verify box.
            integerInputTickTimeout.Enabled = !_fui.infoCheckBox.Checked;
            _fui.hintLabel.Enabled = !_fui.infoCheckBox.Checked;
            _nogroup = false;
            _fui.itmCheckBox.Checked = !_fui.infoCheckBox.Checked;
            _nogroup = true;
        }

        private void _toggleShowOptions(object sender, EventArgs ea)
        {
            if (!_nogroup)
                return;
            integerInputTickTimeout.Enabled = _fui.itmCheckBox.Checked;
            _fui.hintLabel.Enabled = _fui.itmCheckBox.Checked;
            _nogroup = false;
            _fui.infoCheckBox.Checked = !_fui.itmCheckBox.Checked;
            _nogroup = true;
        }

        private void integerInputTickTimeout_ValueChanged(object sender, EventArgs ea)
        {
            // Runs on each reported timeout change and passes the input to the shared helper with
            // fixed arguments.
            StrategyExpiryPanel.ResetControlInput(integerInputTickTimeout, 976, '\u038D');
        }
    }
}
