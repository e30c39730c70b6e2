/*
 * Edits one search leg through a side selector, a quantity input and a security-type selector.
 * Assigning SearchLeg copies the leg's values into the controls and raises Changed; UpdateQuantity
 * goes the other way and writes the selections back into that same leg object, so edits reach the
 * leg only when a caller invokes it. The security-type selector's index, 0 to 3, is the shared
 * state behind IsValid, IsAvailable, HasItems and both directions of mapping. Changed is raised at
 * the end of a refresh and whenever the security-type selection changes.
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
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Resources;

namespace Ui.Helpers
{
    internal sealed class SearchLegEditor : UserControl
    {
        private IContainer components = null;
        private beeTableLayoutPanel tableLayout;
        internal Label statusLabel;
        private Label lblSide;
        private Label lblQuantity;
        private Label lblSecurityType;
        private PanelEx panel;
        private ComboBoxEx cmbSide;
        private ComboBoxEx cmbSecurityType;
        private IntegerInput numQuantity;
        /// <summary>
        /// The leg being edited; while it is null, RefreshLeg and UpdateQuantity return without
        /// doing anything.
        /// </summary>
        private IxroLio.Search.Engine.SearchLeg leg;

        /// <summary>
        /// Raised by RefreshLeg and by every security-type selection change, including changes made
        /// by code rather than the user.
        /// </summary>
        public event EventHandler Changed;

        public SearchLegEditor()
        {
            InitializeComponent();

            // Side index 0 stands for a positive quantity and index 1 for a negative one, in both
            // RefreshLeg and UpdateQuantity.
            this.cmbSide.BeginUpdate();
            this.cmbSide.Items.Clear();
            this.cmbSide.Items.Add(Side.Buy);
            this.cmbSide.Items.Add(Side.Sell);
            this.cmbSide.SelectedIndex = 0;
            this.cmbSide.EndUpdate();

            this.cmbSecurityType.BeginUpdate();
            this.cmbSecurityType.Items.Clear();
            this.cmbSecurityType.Items.Add(SearchUI.GetDefaultLegTypeText());
            this.cmbSecurityType.Items.Add(SearchProgressFactory.DecodeString(1133262901, 5, 4));
            this.cmbSecurityType.Items.Add(LegEditorPanel.DecodeString('K', 1, 2134740980));
            this.cmbSecurityType.Items.Add(SearchOptionsControl.DecodeText(0L, 1704277521, 10L, 5));
            // Setting the index here already fires the selection handler, but nothing has
            // subscribed to Changed yet, so the handler returns early.
            this.cmbSecurityType.SelectedIndex = 2;
            this.cmbSecurityType.EndUpdate();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IxroLio.Search.Engine.SearchLeg SearchLeg
        {
            get
            {
                return this.leg;
            }
            set
            {
                // Assigning null keeps whatever the controls currently show.
                this.leg = value;
                this.RefreshLeg();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                // Indexes 1 to 3 count as valid; index 0 and no selection (-1) do not.
                switch (this.cmbSecurityType.SelectedIndex)
                {
                    case 0:
                        return false;
                    case 1:
                    case 2:
                    case 3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsAvailable
        {
            get
            {
                // Only indexes 2 and 3 count as available.
                switch (this.cmbSecurityType.SelectedIndex)
                {
                    case 0:
                    case 1:
                        return false;
                    case 2:
                    case 3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasItems
        {
            get
            {
                // True only for index 1.
                return this.cmbSecurityType.SelectedIndex == 1;
            }
        }

        private void RefreshLeg()
        {
            if (this.leg == null)
            {
                return;
            }

            this.statusLabel.Text = string.Format(LegEditorPanel.DecodeString('\u0090', 5, 2134740985), this.leg.ToString());

            // A negative quantity selects side index 1, while zero or a positive quantity selects
            // index 0.
            if (this.leg.BaseQuantity < 0)
            {
                this.cmbSide.SelectedIndex = 1;
            }
            else
            {
                this.cmbSide.SelectedIndex = 0;
            }

            // The input shows the magnitude, with a minimum of 1: -3 shows 3 and 0 shows 1.
            this.numQuantity.Value = Math.Max(Math.Abs(this.leg.BaseQuantity), 1);

            // Several security types fold into one selector index; a type not listed here leaves
            // the current selection unchanged.
            switch (this.leg.SecurityType)
            {
                case SecurityType.Future:
                case SecurityType.Index:
                case SecurityType.Currency:
                    // If this changes the index, the selection handler raises Changed as well, so
                    // subscribers can get Changed twice for one refresh.
                    this.cmbSecurityType.SelectedIndex = 0;
                    break;
                case SecurityType.Stock:
                    this.cmbSecurityType.SelectedIndex = 1;
                    break;
                case SecurityType.OptionCall:
                case SecurityType.FutureOptionCall:
                case SecurityType.Call:
                case SecurityType.WeeklyOptionCall:
                    this.cmbSecurityType.SelectedIndex = 2;
                    break;
                case SecurityType.OptionPut:
                case SecurityType.Put:
                case SecurityType.IndexOptionPut:
                case SecurityType.StockOptionPut:
                case SecurityType.CurrencyOptionPut:
                case SecurityType.WeeklyOptionPut:
                    this.cmbSecurityType.SelectedIndex = 3;
                    break;
            }

            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateQuantity()
        {
            if (this.leg == null)
            {
                return;
            }

            // Each index writes back one representative type, so a FutureOptionCall loaded into
            // index 2 returns as Call; with no selection the type is left as it was.
            switch (this.cmbSecurityType.SelectedIndex)
            {
                case 0:
                    this.leg.SecurityType = SecurityType.Future;
                    break;
                case 1:
                    this.leg.SecurityType = SecurityType.Stock;
                    break;
                case 2:
                    this.leg.SecurityType = SecurityType.Call;
                    break;
                case 3:
                    this.leg.SecurityType = SecurityType.Put;
                    break;
            }

            // For example, side index 1 with an input of 5 stores -5.
            int sign = this.cmbSide.SelectedIndex == 0 ? 1 : -1;
            this.leg.BaseQuantity = sign * this.numQuantity.Value;
        }

        private void CmbSecurityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the event to a local lets the null check and the call use the same delegate.
            EventHandler handler = this.Changed;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit dispose, then lets the
            // base class dispose the child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout while suspended; the security-type handler is attached here, before
        /// the constructor fills the items.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchLegEditor));
            this.tableLayout = new beeTableLayoutPanel();
            this.lblSecurityType = new Label();
            this.lblQuantity = new Label();
            this.statusLabel = new Label();
            this.lblSide = new Label();
            this.cmbSide = new ComboBoxEx();
            this.numQuantity = new IntegerInput();
            this.cmbSecurityType = new ComboBoxEx();
            this.panel = new PanelEx();
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)this.numQuantity).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = SearchSettingsControl.ComputeStateColor(115, 10);
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.lblSecurityType, 1, 5);
            this.tableLayout.Controls.Add(this.lblQuantity, 1, 4);
            this.tableLayout.Controls.Add(this.statusLabel, 1, 1);
            this.tableLayout.Controls.Add(this.lblSide, 1, 3);
            this.tableLayout.Controls.Add(this.cmbSide, 2, 3);
            this.tableLayout.Controls.Add(this.numQuantity, 2, 4);
            this.tableLayout.Controls.Add(this.cmbSecurityType, 2, 5);
            this.tableLayout.Name = "tableLayout";
            // 
            // lblSecurityType
            // 
            resources.ApplyResources(this.lblSecurityType, "lblSecurityType");
            this.lblSecurityType.Name = "lblSecurityType";
            // 
            // lblQuantity
            // 
            resources.ApplyResources(this.lblQuantity, "lblQuantity");
            this.lblQuantity.Name = "lblQuantity";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.tableLayout.SetColumnSpan(this.statusLabel, 2);
            this.statusLabel.Name = "statusLabel";
            // 
            // lblSide
            // 
            resources.ApplyResources(this.lblSide, "lblSide");
            this.lblSide.Name = "lblSide";
            // 
            // cmbSide
            // 
            this.cmbSide.DisplayMember = SearchOptionsControl.DecodeText(10L, 1704277581, 9L, 5);
            resources.ApplyResources(this.cmbSide, "cmbSide");
            this.cmbSide.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSide.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSide.FormattingEnabled = true;
            this.cmbSide.Name = "cmbSide";
            this.cmbSide.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // numQuantity
            // 
            this.numQuantity.BackgroundStyle.Class = SearchOptionsControl.DecodeText(2L, 1704277545, 9L, 8);
            this.numQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.numQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.numQuantity, "numQuantity");
            this.numQuantity.Name = "numQuantity";
            this.numQuantity.ShowUpDown = true;
            // 
            // cmbSecurityType
            // 
            this.cmbSecurityType.DisplayMember = SearchOptionsControl.DecodeText(11L, 1704277576, 1L, 0);
            resources.ApplyResources(this.cmbSecurityType, "cmbSecurityType");
            this.cmbSecurityType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSecurityType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSecurityType.FormattingEnabled = true;
            this.cmbSecurityType.Name = "cmbSecurityType";
            this.cmbSecurityType.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cmbSecurityType.SelectedIndexChanged += new EventHandler(this.CmbSecurityType_SelectedIndexChanged);
            // 
            // panel
            // 
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // SearchLegEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = "SearchLegEditor";
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((ISupportInitialize)this.numQuantity).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
