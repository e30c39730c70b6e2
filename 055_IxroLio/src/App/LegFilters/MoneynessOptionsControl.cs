/*
 * A Windows Forms user control that edits a SearchOptionMoneynessCompare through a combo box of
 * three moneyness kinds and a numeric distance input. Assigning Moneyness copies the object's
 * values into the controls. OK writes the combo choice and the distance back into that same
 * object, then raises Completed. Cancel writes nothing and raises Changed. The distance input is
 * enabled only while the combo is not on its first item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using galdaLio;

namespace App.LegFilters
{
    internal sealed class MoneynessOptionsControl : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label moneynessTypeLabel;
        private System.Windows.Forms.Label distanceLabel;
        private ComboBoxEx moneynessCombo;
        private beeUI.beeDoubleInput distanceInput;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private PanelEx panel;
        /// <summary>
        /// Held by reference: OnOkClick changes this object's properties in place.
        /// </summary>
        private SearchOptionMoneynessCompare moneyness;

        public event EventHandler Changed;

        public event EventHandler Completed;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SearchOptionMoneynessCompare Moneyness
        {
            get
            {
                return moneyness;
            }
            set
            {
                moneyness = value;
                // A null value is stored, and UpdateControls then leaves the controls as they
                // were.
                UpdateControls();
            }
        }

        public MoneynessOptionsControl()
        {
            InitializeComponent();
            moneynessCombo.BeginUpdate();
            moneynessCombo.Items.Clear();
            // The order of these items sets indexes 0, 1 and 2, which the switches in
            // UpdateControls and OnOkClick rely on.
            moneynessCombo.Items.Add(OptionMoneyness.Relative);
            moneynessCombo.Items.Add(OptionMoneyness.MoneynessPercent);
            moneynessCombo.Items.Add(OptionMoneyness.Straddle);
            moneynessCombo.SelectedIndex = 0;
            moneynessCombo.EndUpdate();
            // Called directly so that the distance controls start disabled for index 0, whether or
            // not setting SelectedIndex has already raised the event.
            OnMoneynessTypeChanged(null, EventArgs.Empty);
        }

        private void OnMoneynessTypeChanged(object sender, EventArgs e)
        {
            // Index 0 (Relative) has no distance, so the label and input are disabled; the other
            // two kinds enable them.
            if (moneynessCombo.SelectedIndex != 0)
            {
                distanceLabel.Enabled = true;
                distanceInput.Enabled = true;
            }
            else
            {
                distanceLabel.Enabled = false;
                distanceInput.Enabled = false;
            }
        }

        private void UpdateControls()
        {
            if (moneyness == null)
                return;
            // A Moneyness value outside these three cases leaves the current combo selection
            // unchanged.
            switch (moneyness.Moneyness)
            {
                case OptionMoneyness.Relative:
                    moneynessCombo.SelectedIndex = 0;
                    break;
                case OptionMoneyness.MoneynessPercent:
                    moneynessCombo.SelectedIndex = 1;
                    break;
                case OptionMoneyness.Straddle:
                    moneynessCombo.SelectedIndex = 2;
                    break;
            }

            // Copied even when the input is disabled, so OK writes the same distance back
            // unchanged.
            distanceInput.Value = moneyness.MoneynessPercentDistance;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            var handler = Changed;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null target makes OK behave like Cancel: it raises Changed and writes nothing.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (moneyness == null)
            {
                Changed?.Invoke(this, EventArgs.Empty);
                return;
            }

            switch (moneynessCombo.SelectedIndex)
            {
                case 0:
                    moneyness.Moneyness = OptionMoneyness.Relative;
                    break;
                case 1:
                    moneyness.Moneyness = OptionMoneyness.MoneynessPercent;
                    break;
                case 2:
                    moneyness.Moneyness = OptionMoneyness.Straddle;
                    break;
            }

            // Written for every kind, including Relative, where the input is disabled.
            moneyness.MoneynessPercentDistance = distanceInput.Value;
            var handler = Completed;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires the combo's SelectedIndexChanged event to
        /// OnMoneynessTypeChanged and the two buttons' Click events to OnOkClick and OnCancelClick.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MoneynessOptionsControl));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            moneynessTypeLabel = new System.Windows.Forms.Label();
            distanceLabel = new System.Windows.Forms.Label();
            moneynessCombo = new ComboBoxEx();
            distanceInput = new beeUI.beeDoubleInput();
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            panel = new PanelEx();
            layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)distanceInput).BeginInit();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            ControlStyler.ApplyControlColors(layoutPanel, CtlWizardFutureSize.GetPanelColor('\u008E', '\u009A'), 'Ǌ', 'ǿ');
            resources.ApplyResources(layoutPanel, CtlSearchInProgress.DecodeString(835516685, 4L, 3, 7));
            layoutPanel.Controls.Add(moneynessTypeLabel, 0, 0);
            layoutPanel.Controls.Add(distanceLabel, 0, 1);
            layoutPanel.Controls.Add(moneynessCombo, 1, 0);
            layoutPanel.Controls.Add(distanceInput, 1, 1);
            layoutPanel.Controls.Add(okButton, 0, 3);
            layoutPanel.Controls.Add(cancelButton, 1, 3);
            layoutPanel.Name = CtlSearchInProgress.DecodeString(835516684, 14L, 4, 6);
            // 
            // moneynessTypeLabel
            // 
            resources.ApplyResources(moneynessTypeLabel, SortOrderForm.LookupString(958081748, null, 2, 29));
            moneynessTypeLabel.Name = SortOrderForm.LookupString(958081744, null, 6, 10);
            // 
            // distanceLabel
            // 
            resources.ApplyResources(distanceLabel, CtlSearchInProgress.DecodeString(835516679, 4L, 9, 5));
            distanceLabel.Name = CtlSearchInProgress.DecodeString(835516678, 11L, 0, 4);
            // 
            // moneynessCombo
            // 
            moneynessCombo.DisplayMember = SortOrderForm.LookupString(958081678, null, 5, 0);
            resources.ApplyResources(moneynessCombo, SortOrderForm.LookupString(958081757, null, 7, 29));
            moneynessCombo.DrawMode = DrawMode.OwnerDrawFixed;
            moneynessCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            moneynessCombo.FormattingEnabled = true;
            moneynessCombo.Name = SortOrderForm.LookupString(958081758, null, 4, 23);
            moneynessCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            moneynessCombo.SelectedIndexChanged += new EventHandler(OnMoneynessTypeChanged);
            // 
            // distanceInput
            // 
            SearchLegEditor.ConfigureDoubleInput(distanceInput, false, 'b', 33);
            ResourceApplier.ApplyInputOption(distanceInput, false, 955, 965);
            distanceInput.BackgroundStyle.Class = SortOrderForm.LookupString(958081690, null, 6, 1);
            distanceInput.BackgroundStyle.CornerType = eCornerType.Square;
            distanceInput.ButtonFreeText.Shortcut = eShortcut.F2;
            distanceInput.DisplayFormat = SortOrderForm.LookupString(958081877, null, 5, 16);
            resources.ApplyResources(distanceInput, CtlSearchInProgress.DecodeString(835516548, 6L, 9, 8));
            distanceInput.Increment = 1d;
            distanceInput.Name = CtlSearchInProgress.DecodeString(835516555, 13L, 10, 7);
            distanceInput.ShowUpDown = true;
            CtlSimpleResultsList.ResourceCatalog.ApplyTriggerType(distanceInput, eTriggerType.Update, 823, '̡');
            // 
            // okButton
            // 
            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, CtlSimpleResultsList.ResourceCatalog.DecodeString(1428831747, null, typeof(StringSeeds.ButtonKey), 4));
            okButton.Name = CtlSimpleResultsList.ResourceCatalog.DecodeString(1428831744, null, typeof(ResourceApplier), 7);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += new EventHandler(OnOkClick);
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cancelButton, CtlSimpleResultsList.ResourceCatalog.DecodeString(1428832127, null, typeof(RoleHelper), 0));
            cancelButton.Name = CtlSimpleResultsList.ResourceCatalog.DecodeString(1428832121, null, typeof(FilterDialog), 6);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.Click += new EventHandler(OnCancelClick);
            // 
            // panel
            // 
            panel.CanvasColor = Color.Empty;
            panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(layoutPanel);
            panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panel, LegFiltersPanel.DecodeString(2027416440, 0, typeof(NameResources.PanelKey), 'õ'));
            panel.Name = LegFiltersPanel.DecodeString(2027416443, 3, typeof(FilterDialog), 'C');
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel.Style.Border = eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            // 
            // MoneynessOptionsControl
            // 
            resources.ApplyResources(this, CtlSimpleResultsList.ResourceCatalog.DecodeString(1428831823, null, typeof(CtlPayoffPreview.ResourceKey), 8));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(panel);
            DoubleBuffered = true;
            base.Name = CtlSearchInProgress.DecodeString(835516559, 9L, 7, 4);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)distanceInput).EndInit();
            panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
