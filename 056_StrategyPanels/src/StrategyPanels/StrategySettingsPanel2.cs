/*
 * A WinForms user control that edits the settings of a strategy context. The constructor builds
 * the designer layout and creates the window handle at once. It then refills four combo boxes with
 * localized entries, each tagged with an integer, and hooks change handlers. Assigning Context2
 * stores the context and refreshes the controls. Other code can post WM_USER+1 to +4 to this
 * handle to move focus or to refresh control states.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Resources.Forms;
using ComboItem = beeUI.ComboItem;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2 : UserControl
    {
        /// <summary>
        /// Base of the application-defined message range; WndProc handles the offsets 1 to 4 from
        /// it.
        /// </summary>
        private const int WM_USER = 0x0400;

        /// <summary>
        /// Captured once in the constructor, after the handle is forced to exist; HandleRef keeps
        /// this control reachable while the handle is used in interop calls.
        /// </summary>
        private readonly HandleRef windowHandle;
        private IDataFeed dataFeed;
        protected StrategyContext Context;
        private Label titleLabel;
        private Label statusLabel;
        private Label expiryLabel;
        private ComboBoxEx SessionCombo;
        private Label currencyLabel;
        private CheckBoxX currencyEnabledCheck;
        private CheckBoxX OptionCheckBox;
        private PanelEx ContentPanel;
        private ColorPickerButton ColorButton;
        private ComboBoxEx ChainCombo;
        private CheckBoxX SecondaryCheckBox;
        private Label StatusLabel;
        private ToolTip HelpToolTip;
        private Label dateLabel;
        private DateTimeInput dateInput;
        private Label timeLabel;
        private ComboBoxEx ChainViewCombo;
        private Label orderLabel;
        private ColorPickerButton AccentColorButton;
        private frmPendingOrdersWarning.ControlHolder SettingsControls = new frmPendingOrdersWarning.ControlHolder();

        /// <summary>
        /// Hidden from the designer and its serializer, so the context is only ever set at run
        /// time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Context2
        {
            get { return Context; }
            set
            {
                Context = value;
                // Every assignment refreshes the controls, including an assignment of null or of
                // the current context.
                RefreshControls();
            }
        }

        public StrategySettingsPanel2()
        {
            this.InitializeComponent();
            ctlBasket.PrepareControl<Control>(this, 22, 41);
            // Creating the handle here lets posted messages arrive before the control is first
            // shown.
            if (!this.Created) this.CreateHandle();
            windowHandle = new HandleRef(this, Handle);
            // Clearing first drops any items left by the designer, so each list holds only the
            // entries added below.
            this.SessionCombo.Items.Clear();
            this.SettingsControls.ComboBox.Items.Clear();
            this.ChainViewCombo.Items.Clear();
            this.ChainCombo.Items.Clear();

            ComboItem.AddComboItem(SessionCombo, Resources.Strings2.frmStrategySettingsCurrency, 0);
            ComboItem.AddComboItem(SessionCombo, Resources.Strings2.frmStrategySettingsCurrency2, 1);
            ComboItem.AddComboItem(SessionCombo, Resources.Strings2.frmStrategySettingsCurrency3, 2);
            ComboItem.AddComboItem(SessionCombo, frmStrategySettings.LocalizedText02, 3);
            // The tagged values run 0, 1, 2, 3, 6, 4, so they do not match list positions: the
            // fifth item carries 6.
            ComboItem.AddComboItem(SessionCombo, frmStrategySettings.LocalizedText20, 6);
            ComboItem.AddComboItem(SessionCombo, frmStrategySettings.LocalizedText01, 4);

            ComboItem.AddComboItem(SettingsControls.ComboBox, frmStrategySettings.LocalizedText17, 0);
            ComboItem.AddComboItem(SettingsControls.ComboBox, frmStrategySettings.LocalizedText19, 1);
            ComboItem.AddComboItem(SettingsControls.ComboBox, frmStrategySettings.LocalizedText18, 2);

            ComboItem.AddComboItem(ChainViewCombo, frmStrategySettings.LocalizedText13, 1);
            ComboItem.AddComboItem(ChainViewCombo, frmStrategySettings.LocalizedText14, 2);

            this.SettingsControls.ComboBox.SelectedIndexChanged += this.SendWarningMessage;

            // AfterDelay raises ValueChanged once input pauses, rather than on every keystroke.
            this.SettingsControls.IntegerInput.ValueChangedTrigger = eTriggerType.AfterDelay;
            this.SettingsControls.IntegerInput.ValueChanged += RefreshVisualControl;

        }



        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (SettingsControls.Components != null) SettingsControls.Components.Dispose();
                // Setting the field to null means a second Dispose call skips the holder's
                // components.
                SettingsControls.Components = null;
                Context = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each handled message returns without reaching base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_USER + 1:
                    this.ChainCombo.Focus();
                    return;
                case WM_USER + 2:
                    this.SessionCombo.Focus();
                    return;
                case WM_USER + 3:
                    this.SettingsControls.ComboBox.Focus();
                    return;
                case WM_USER + 4:
                    RefreshControlStates();
                    return;
            }

            // Any other message gets the default handling.
            base.WndProc(ref m);
        }
    }
}
