/*
 * Builds and runs a credential-entry panel: an environment drop-down and two masked text boxes for
 * an access key and a secret. InitializeComponents creates and lays out the controls, and the
 * constructor then fills in saved values and wires keyboard navigation. ValidateLoginParameters is
 * the only place input is accepted: it runs on the control's own thread, checks that all three
 * inputs are set, and only then writes them into the Fendetix settings. The environment combo and
 * secret box live in the shared controls holder, whose components container is released in
 * Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class ControlHelper : LoginControl
    {
        private beeTableLayoutPanel mainLayout;
        private ComboItem emptyItem;
        private TextBoxX InputTextBox;
        private StyleManagerAmbient styleManager;
        private ToolTip toolTip;
        /// <summary>
        /// Created at field initialisation so InitializeComponents can assign its members before
        /// the constructor uses them.
        /// </summary>
        private LoginPanel.LoginControls controls = new LoginPanel.LoginControls();

        /// <summary>
        /// Builds the Fendetix login panel: the environment selector, the access key box and the
        /// secret box, in that tab order, with Enter moving forward through them and Escape
        /// cancelling from any of them.
        /// </summary>
        public ControlHelper()
        {
            // Must run first: every later line dereferences InputTextBox or members of controls,
            // which stay null until this call.
            InitializeComponents();
            DoubleBuffered = true;
            OrderAmountRequest.InitializeControl<Control>(this, 506, 449);
            if (!IsControlUsable<Control>(this, 505, 'ǟ'))
                CreateHandle();
            // Reading Handle forces the window handle to exist on the constructing thread; without
            // a handle, InvokeRequired reports false from any thread and the marshalling in
            // ValidateLoginParameters would be skipped.
            _ = Handle;
            InputTextBox.PasswordChar = '●';
            controls.textBox.PasswordChar = '●';
            // The combo holds two items, so a usable index is 0 or 1; a value of -1 leaves nothing
            // selected and validation fails until the user picks one.
            controls.environmentComboPart.SelectedIndex = KeyValueGridControl.ResolveEnvironment('0', 85);
            // Both boxes are prefilled from stored values, and the masking set above keeps them
            // hidden.
            InputTextBox.Text = global::Fendetix.Resources.Fendetix.GetUserCredential(1023, 'ψ');
            controls.textBox.Text = global::Fendetix.Resources.Fendetix.GetUserCredential(323, 'Ż');
            controls.environmentComboPart.KeyUp += HandleEnvironmentKeyUp;
            InputTextBox.KeyUp += HandleAccessKeyUp;
            controls.textBox.KeyUp += HandleSecretKeyUp;
            // Focus starts in the access key box rather than the environment combo.
            InputTextBox.Focus();
        }

        public override bool ValidateLoginParameters()
        {
            // When called from another thread, the method re-runs itself through InvokeOnControl;
            // the lambda writes the outcome into the captured local, which is then returned.
            if (InvokeRequired)
            {
                bool result = false;
                KeyValueGridControl.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(() => result = ValidateLoginParameters()), '2', '\u0014');
                return result;
            }

            // SelectedIndex is -1 when no environment is chosen.
            if (controls.environmentComboPart.SelectedIndex < 0)
                return false;
            if (string.IsNullOrEmpty(InputTextBox.Text))
                return false;
            if (string.IsNullOrEmpty(controls.textBox.Text))
                return false;
            // Settings are written only after all three checks pass, so a rejected attempt leaves
            // the stored values unchanged. Example: index 1 with both boxes filled stores
            // Envirnment = 1 and returns true.
            global::beeSettings.Fendetix.Envirnment = controls.environmentComboPart.SelectedIndex;
            global::beeSettings.Fendetix.AccessKey = InputTextBox.Text;
            global::beeSettings.Fendetix.AccessSecret = controls.textBox.Text;
            return true;
        }

        /// <summary>
        /// Handled on KeyUp; the three handlers differ only in where Enter leads.
        /// </summary>
        private void HandleEnvironmentKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
            else if (e.KeyCode == Keys.Enter)
                InputTextBox.Focus();
        }

        private void HandleAccessKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
            else if (e.KeyCode == Keys.Enter)
                controls.textBox.Focus();
        }

        /// <summary>
        /// Enter in the last box submits instead of moving focus.
        /// </summary>
        private void HandleSecretKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
            else if (e.KeyCode == Keys.Enter)
                RaiseOnContinue();
        }

        protected override void Dispose(bool disposing)
        {
            // Child controls such as mainLayout are disposed by base.Dispose through the Controls
            // collection; only the holder's components container needs releasing here.
            if (disposing)
            {
                controls.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponents()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlHelper));
            mainLayout = new beeTableLayoutPanel();
            controls.titleLabelPart = new Label();
            controls.messageLabel = new Label();
            controls.statusLabel = new Label();
            controls.environmentComboPart = new ComboBoxEx();
            controls.comboItem = new ComboItem();
            emptyItem = new ComboItem();
            InputTextBox = new TextBoxX();
            controls.textBox = new TextBoxX();
            styleManager = new StyleManagerAmbient();
            toolTip = new ToolTip();
            // Layout stays suspended while children are added and resources applied, so the panel
            // lays out once at the end instead of after each change.
            mainLayout.SuspendLayout();
            SuspendLayout();

            // Applies the designer properties stored in the resource file under the given key.
            resources.ApplyResources(mainLayout, DecodeText(0, '`', 544009610));
            // Labels fill rows 0 to 2 of column 0 and the three inputs fill the same rows of
            // column 1, so each label sits beside its input.
            mainLayout.Controls.Add(controls.titleLabelPart, 0, 0);
            mainLayout.Controls.Add(controls.messageLabel, 0, 1);
            mainLayout.Controls.Add(controls.statusLabel, 0, 2);
            mainLayout.Controls.Add(controls.environmentComboPart, 1, 0);
            mainLayout.Controls.Add(InputTextBox, 1, 1);
            mainLayout.Controls.Add(controls.textBox, 1, 2);
            mainLayout.Name = DecodeText(8, '²', 544009602);

            resources.ApplyResources(controls.titleLabelPart, ChartOrderPanel.ResolveCachedText(6, 466073404, 9, typeof(FendetixBookControl.TickBuffer)));
            controls.titleLabelPart.Name = ChartOrderPanel.ResolveCachedText(8, 466073394, 5, typeof(global::Fendetix.Fendetix.BarTimeFilter));

            resources.ApplyResources(controls.messageLabel, PortfolioBook.LookupString(null, 2116114165, 4, null));
            controls.messageLabel.Name = PortfolioBook.LookupString(null, 2116114160, 1, null);

            resources.ApplyResources(controls.statusLabel, HistoryParametersControl.ResolveResourceString(5, typeof(AccountsTabsControl.SelectAccountContext), 1528078000));
            controls.statusLabel.Name = HistoryParametersControl.ResolveResourceString(5, typeof(ApiExplorerForm.TickSelector), 1528078000);

            mainLayout.SetColumnSpan(controls.environmentComboPart, 4);
            controls.environmentComboPart.DisplayMember = DecodeText(2, '®', 544008745);
            resources.ApplyResources(controls.environmentComboPart, StringResolver.DecodeStringAlt(560868942, ']', 6));
            // DropDownList means the user can only pick a listed item, never type one.
            controls.environmentComboPart.DrawMode = DrawMode.OwnerDrawFixed;
            controls.environmentComboPart.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.environmentComboPart.FormattingEnabled = true;
            // Item order fixes the index saved as the environment: comboItem is 0 and emptyItem is
            // 1.
            controls.environmentComboPart.Items.AddRange(new object[] { controls.comboItem, emptyItem });
            controls.environmentComboPart.Name = StringResolver.DecodeStringAlt(560868940, 'y', 4);
            controls.environmentComboPart.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(controls.comboItem, StringResolver.DecodeString(null, null, 1434606534, 1));
            resources.ApplyResources(emptyItem, LoginPanel.DecodeResourceStringWithForm(788259001, null, null, 3));

            InputTextBox.Border.Class = StringResolver.DecodeString(null, null, 1434607455, 8);
            InputTextBox.Border.CornerType = eCornerType.Square;
            mainLayout.SetColumnSpan(InputTextBox, 4);
            resources.ApplyResources(InputTextBox, StringResolver.DecodeStringAlt(560868953, '\u00AD', 5));
            InputTextBox.Name = StringResolver.DecodeStringAlt(560868953, 'M', 5);
            // Stops the system beep on Enter, which the KeyUp handlers use to move focus or
            // submit.
            InputTextBox.PreventEnterBeep = true;
            // Tooltip text is read from the resource file rather than set in code.
            toolTip.SetToolTip(InputTextBox, resources.GetString(StringResolver.DecodeStringAlt(560868059, 'D', 7)));

            controls.textBox.Border.Class = StringResolver.DecodeString(null, null, 1434607447, 0);
            controls.textBox.Border.CornerType = eCornerType.Square;
            mainLayout.SetColumnSpan(controls.textBox, 4);
            resources.ApplyResources(controls.textBox, PortfolioBook.LookupString(null, 2116114055, 3, null));
            controls.textBox.Name = PortfolioBook.LookupString(null, 2116114060, 8, null);
            controls.textBox.PreventEnterBeep = true;
            toolTip.SetToolTip(controls.textBox, resources.GetString(PortfolioBook.LookupString(null, 2116113006, 4, null)));

            resources.ApplyResources(this, LoginPanel.DecodeResourceStringWithForm(788259624, null, null, 0));
            // Font-based scaling resizes the panel with the system font.
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(mainLayout);
            Name = DecodeString(14, 0, null, 706864118);
            // Layout resumes without an immediate pass, then PerformLayout runs a single pass on
            // the fully built table.
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
