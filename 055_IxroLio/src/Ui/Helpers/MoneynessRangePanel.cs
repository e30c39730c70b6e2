/*
 * A WinForms control that edits a moneyness range object in place: a drop-down picks ATM, OTM or
 * ITM, and two numeric inputs hold the minimum and maximum percent distance. Assigning
 * MoneynessRange loads the object's values into the controls. The apply button validates the
 * inputs, writes them back to the same object and raises ApplyRequested. The cancel button raises
 * CancelRequested and changes nothing. Only the first drop-down entry (ATM) disables the distance
 * inputs.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ui.Helpers
{
    internal sealed class MoneynessRangePanel : UserControl
    {
        /// <summary>
        /// The object being edited. It is null until MoneynessRange is assigned, and both loading
        /// and applying return early while it is null.
        /// </summary>
        private SearchOptionMoneynessRange OptionRange;

        static MoneynessRangePanel()
        {
            SearchLegEditor.InitializeResources();
        }

        public MoneynessRangePanel()
        {
            this.InitializeComponent();

            // Items are added as ATM, OTM, ITM, giving indices 0, 1 and 2. ApplyRangeChanges and
            // ApplyChanges both hard-code this mapping, so reordering the items breaks both.
            this.omrangefilter.BeginUpdate();

            this.omrangefilter.Items.Clear();
            this.omrangefilter.Items.Add(galdaLio.OptionMoneyness.ATM);
            this.omrangefilter.Items.Add(galdaLio.OptionMoneyness.OTM);
            this.omrangefilter.Items.Add(galdaLio.OptionMoneyness.ITM);
            this.omrangefilter.SelectedIndex = 0;

            this.omrangefilter.EndUpdate();

            // Called directly so the inputs start disabled for the default ATM selection, whether
            // or not the event fired while updates were suspended.
            this.omrangefilter_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The property is write-only. Assigning it keeps the reference and loads its values into
        /// the controls at once.
        /// </summary>
        public SearchOptionMoneynessRange MoneynessRange { set { this.OptionRange = value; this.ApplyRangeChanges(); } }
        #region Events
        public event EventHandler CancelRequested;

        public event EventHandler ApplyRequested;
        #endregion


        private void ApplyRangeChanges()
        {
            if (this.OptionRange == null) return;

            // Maps the enum to a drop-down index, for example OTM gives index 1. A Range outside
            // these three values leaves the current selection unchanged.
            switch (this.OptionRange.Range)
            {
                case galdaLio.OptionMoneyness.ITM: this.omrangefilter.SelectedIndex = 2; break;
                case galdaLio.OptionMoneyness.ATM: this.omrangefilter.SelectedIndex = 0; break;
                case galdaLio.OptionMoneyness.OTM: this.omrangefilter.SelectedIndex = 1; break;
            }

            this.omrangefilter_SelectedIndexChanged(this.omrangefilter, EventArgs.Empty);

            // The distances are loaded even when ATM disables the inputs, so the values are
            // already in place if the user switches to OTM or ITM.
            this.OMInput_MinMoneyness.Value = this.OptionRange.MinMoneynessPercentDistance;
            this.OMInput_MaxMoneyness.Value = this.OptionRange.MaxMoneynessPercentDistance;
        }
        private void omrangefilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.omrangefilter.SelectedIndex == 0)
            {
                this.minMoneynessLabel.Enabled = false;
                this.maxMoneynessLabel.Enabled = false;
                this.OMInput_MinMoneyness.Enabled = false;
                this.OMInput_MaxMoneyness.Enabled = false;
                return;
            }

            this.minMoneynessLabel.Enabled = true;
            this.maxMoneynessLabel.Enabled = true;
            this.OMInput_MinMoneyness.Enabled = true;
            this.OMInput_MaxMoneyness.Enabled = true;
        }
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // The delegate is copied to a local before the null check, so the call uses the same
            // delegate that was checked.
            EventHandler eventHandler = this.CancelRequested;
            if (eventHandler == null) return;
            eventHandler(this, EventArgs.Empty);
        }
        private void ApplyChanges(object sender, EventArgs e)
        {
            if (this.OptionRange == null) return;

            // For OTM or ITM, the minimum must be strictly below the maximum. For example, min 5
            // and max 5 is rejected: focus moves to the max input and nothing is written or
            // raised.
            if (this.omrangefilter.SelectedIndex != 0 && OMInput_MinMoneyness.Value >= OMInput_MaxMoneyness.Value)
            {
                this.OMInput_MaxMoneyness.Focus();
                return;
            }

            // For ATM and OTM, MoneynessPercentDistance is reset to 0. The ITM case leaves it
            // unchanged.
            switch (this.omrangefilter.SelectedIndex)
            {
                case 0:
                    this.OptionRange.Range = galdaLio.OptionMoneyness.ATM;
                    this.OptionRange.MoneynessPercentDistance = 0d;
                    break;
                case 1:
                    this.OptionRange.Range = galdaLio.OptionMoneyness.OTM;
                    this.OptionRange.MoneynessPercentDistance = 0d;
                    break;
                case 2:
                    this.OptionRange.Range = galdaLio.OptionMoneyness.ITM;
                    break;
            }

            // The minimum and maximum are written only for OTM or ITM. Under ATM the stored
            // distances keep their earlier values.
            if (this.omrangefilter.SelectedIndex != 0)
            {
                double min = OMInput_MinMoneyness.Value;
                double max = OMInput_MaxMoneyness.Value;

                if (min >= max)
                {
                    this.OMInput_MaxMoneyness.Focus();
                    return;
                }

                // range
                this.OptionRange.MinMoneynessPercentDistance = min;
                this.OptionRange.MaxMoneynessPercentDistance = max;
            }

            EventHandler eventHandler = this.ApplyRequested;
            if (eventHandler == null) return;
            eventHandler(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer
        private System.ComponentModel.IContainer components;
        private Label omrangelabel;
        private Label minMoneynessLabel;
        private Label maxMoneynessLabel;
        private ComboBoxEx omrangefilter;
        /// <summary>
        /// Builds the child controls. Labels go in column 0 and the selector and inputs in column 1
        /// of rows 0–2, with the apply and cancel buttons on row 4. Both inputs disallow an empty
        /// state and report value changes immediately.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoneynessRangePanel));
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.omrangelabel = new Label();
            this.minMoneynessLabel = new Label();
            this.maxMoneynessLabel = new Label();
            this.omrangefilter = new ComboBoxEx();
            this.OMInput_MinMoneyness = new beeDoubleInput();
            this.OMInput_MaxMoneyness = new beeDoubleInput();
            this.applymaxentries = new ButtonX();
            this.buttonX1 = new ButtonX();
            this.GroupPanel = new PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OMInput_MinMoneyness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OMInput_MaxMoneyness)).BeginInit();
            this.GroupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, SearchOptionsControl.DecodeText(13L, 1704277543, 5L, 2));
            this.tableLayoutPanel.Controls.Add(this.omrangelabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.minMoneynessLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.maxMoneynessLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.omrangefilter, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.OMInput_MinMoneyness, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.OMInput_MaxMoneyness, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.applymaxentries, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonX1, 1, 4);
            this.tableLayoutPanel.Name = SearchOptionsControl.DecodeText(6L, 1704277538, 5L, 7);
            // 
            // omrangelabel
            // 
            resources.ApplyResources(this.omrangelabel, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeText(14L, 1206011891, 1));
            this.omrangelabel.Name = IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeText(13L, 1206011890, 0);
            // 
            // minMoneynessLabel
            // 
            resources.ApplyResources(this.minMoneynessLabel, SearchOptionsControl.DecodeText(0L, 1704277651, 5L, 8));
            this.minMoneynessLabel.Name = SearchOptionsControl.DecodeText(5L, 1704277662, 5L, 5);
            // 
            // maxMoneynessLabel
            // 
            resources.ApplyResources(this.maxMoneynessLabel, SortSettingsForm.ResolveText(4, 931276737, null));
            this.maxMoneynessLabel.Name = SortSettingsForm.ResolveText(0, 931276741, null);
            // 
            // omrangefilter
            // 
            this.omrangefilter.DisplayMember = SearchOptionsControl.DecodeText(15L, 1704277576, 8L, 0);
            resources.ApplyResources(this.omrangefilter, LegEditorPanel.DecodeString('\u0083', 2, 2134740892));
            this.omrangefilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.omrangefilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.omrangefilter.FormattingEnabled = true;
            this.omrangefilter.Name = LegEditorPanel.DecodeString('\u0089', 1, 2134740895);
            this.omrangefilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.omrangefilter.SelectedIndexChanged += new System.EventHandler(this.omrangefilter_SelectedIndexChanged);
            // 
            // OMInput_MinMoneyness
            // 
            this.OMInput_MinMoneyness.AllowEmptyState = false;
            this.OMInput_MinMoneyness.AutoSetIncrement = false;
            this.OMInput_MinMoneyness.BackgroundStyle.Class = SearchOptionsControl.DecodeText(7L, 1704277539, 1L, 2);
            this.OMInput_MinMoneyness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.OMInput_MinMoneyness.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.OMInput_MinMoneyness.DisplayFormat = SearchOptionsControl.DecodeText(6L, 1704277947, 4L, 7);
            resources.ApplyResources(this.OMInput_MinMoneyness, SearchLegEditor.DecodeString('\u008D', typeof(IxroLio.Search.UI.DesignControls.CtlPayoffPreview.Token), 2, 1706520365));
            this.OMInput_MinMoneyness.Increment = 1D;
            this.OMInput_MinMoneyness.Name = SearchLegEditor.DecodeString('\u00EA', typeof(ControlHelper.Token), 4, 1706520363);
            this.OMInput_MinMoneyness.ShowUpDown = true;
            this.OMInput_MinMoneyness.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // OMInput_MaxMoneyness
            // 
            this.OMInput_MaxMoneyness.AllowEmptyState = false;
            this.OMInput_MaxMoneyness.AutoSetIncrement = false;
            this.OMInput_MaxMoneyness.BackgroundStyle.Class = SearchOptionsControl.DecodeText(3L, 1704277543, 6L, 6);
            this.OMInput_MaxMoneyness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.OMInput_MaxMoneyness.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.OMInput_MaxMoneyness.DisplayFormat = SearchOptionsControl.DecodeText(2L, 1704277951, 10L, 3);
            resources.ApplyResources(this.OMInput_MaxMoneyness, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeText(3L, 1206011862, 8));
            this.OMInput_MaxMoneyness.Increment = 1D;
            this.OMInput_MaxMoneyness.Name = IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.DecodeText(0L, 1206011869, 3);
            this.OMInput_MaxMoneyness.ShowUpDown = true;
            this.OMInput_MaxMoneyness.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // applymaxentries
            // 
            this.applymaxentries.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.applymaxentries, SearchLegEditor.DecodeString('C', typeof(IxroLio.Search.UI.DesignControls.CtlUnderlyingList.Token), 1, 1706520476));
            this.applymaxentries.Name = SearchLegEditor.DecodeString('W', typeof(IxroLio.Search.UI.SimpleDesign.FormSimpleTemplateSelection.Token), 3, 1706520478);
            this.applymaxentries.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.applymaxentries.Click += new System.EventHandler(this.ApplyChanges);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX1, SearchOptionsControl.DecodeText(12L, 1704277944, 1L, 2));
            this.buttonX1.Name = SearchOptionsControl.DecodeText(3L, 1704277945, 4L, 3);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // GroupPanel
            // 
            this.GroupPanel.CanvasColor = System.Drawing.Color.Empty;
            this.GroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.GroupPanel.Controls.Add(this.tableLayoutPanel);
            this.GroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.GroupPanel, LegEditorPanel.DecodeString('\u00E4', 1, 2134740883));
            this.GroupPanel.Name = LegEditorPanel.DecodeString('%', 0, 2134740882);
            this.GroupPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.GroupPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.GroupPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.GroupPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.GroupPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.GroupPanel.Style.GradientAngle = 90;
            // 
            // MoneynessRangePanel
            // 
            resources.ApplyResources(this, LegEditorPanel.DecodeString('\u0083', 5, 2134740965));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupPanel);
            this.DoubleBuffered = true;
            this.Name = SearchProgressFactory.DecodeText(1133262982, 15, 5);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OMInput_MinMoneyness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OMInput_MaxMoneyness)).EndInit();
            this.GroupPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        private beeTableLayoutPanel tableLayoutPanel;
        private ButtonX buttonX1;
        private ButtonX applymaxentries;
        private beeDoubleInput OMInput_MaxMoneyness;
        private beeDoubleInput OMInput_MinMoneyness;
        private PanelEx GroupPanel;
    }

}
