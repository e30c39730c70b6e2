/*
 * A user control that lets the user pick a text alignment and set four check boxes. The
 * constructor fills the alignment list with six top and bottom positions and, after default
 * formatting with a five-item parameter list, restores earlier choices from it. CollectValues
 * appends the current state to SavedValues in the same five-slot order the constructor reads:
 * alignment, first option, second option, secondary box, primary box. Controls are built in
 * InitializeComponent, with some held in a shared ControlGroup whose components are disposed with
 * this control.
 */
namespace App.ChartSettings
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class AlertLineDialog : UserControl
    {
        /// <summary>
        /// Created empty and only grows; each CollectValues call appends five entries, so two calls
        /// give ten, which the constructor's Count == 5 test would not accept.
        /// </summary>
        public List<object> SavedValues;
        private System.Windows.Forms.Label alignmentLabel;
        private CheckBoxX firstOptionCheckBox;
        private CheckBoxX secondOptionCheckBox;
        private ComboBoxEx alignmentComboBox;
        private ChartWorkspaceView.ControlGroup controlGroup;

        public AlertLineDialog(unvell.D2DLib.D2DColor contourLineColor, StockChartDX.LineStyle contourLineStyle, int iCountourLineWidth, bool bExtendRight, Font dropFont = null, double? dFreeAlertLine = new double?(), bool bDefaultFormattingPerformed = false, List<object> lstParams = null, StockChartDX.AlertLineDirection eAlertLineDirection = default(StockChartDX.AlertLineDirection), bool bApplyToAll = false)
        {
            int num;
            this.controlGroup = new ChartWorkspaceView.ControlGroup();
            this.SavedValues = new List<object>();
            this.InitializeComponent();
            // Items are replaced after InitializeComponent so the list holds exactly these six
            // values; a middle-row alignment such as MiddleLeft gives IndexOf -1 and leaves
            // nothing selected.
            this.alignmentComboBox.Items.Clear();
            this.alignmentComboBox.Items.Add(ContentAlignment.TopLeft);
            this.alignmentComboBox.Items.Add(ContentAlignment.TopCenter);
            this.alignmentComboBox.Items.Add(ContentAlignment.TopRight);
            this.alignmentComboBox.Items.Add(ContentAlignment.BottomLeft);
            this.alignmentComboBox.Items.Add(ContentAlignment.BottomCenter);
            this.alignmentComboBox.Items.Add(ContentAlignment.BottomRight);
            // Restoring needs exactly five entries; any other count leaves every control at its
            // designer state.
            if ((bDefaultFormattingPerformed && (lstParams != null)) && (lstParams.Count == 5))
            {
                try
                {
                    ContentAlignment alignment = (ContentAlignment) lstParams[0];
                    num = this.alignmentComboBox.Items.IndexOf(alignment);
                    if (num >= 0)
                    {
                        this.alignmentComboBox.SelectedIndex = num;
                    }
                }
                catch
                {
                }
                // Each slot is cast on its own, so a wrong type in one slot falls back to its
                // default without losing the others: true for the first three booleans, false for
                // the primary box.
                try
                {
                    this.firstOptionCheckBox.Checked = (bool) lstParams[1];
                }
                catch
                {
                    this.firstOptionCheckBox.Checked = true;
                }
                try
                {
                    this.secondOptionCheckBox.Checked = (bool) lstParams[2];
                }
                catch
                {
                    this.secondOptionCheckBox.Checked = true;
                }
                try
                {
                    this.controlGroup.secondaryCheckBox.Checked = (bool) lstParams[3];
                }
                catch
                {
                    this.controlGroup.secondaryCheckBox.Checked = true;
                }
                try
                {
                    this.controlGroup.primaryCheckBox.Checked = (bool) lstParams[4];
                }
                catch
                {
                    this.controlGroup.primaryCheckBox.Checked = false;
                }
            }
        }

        public void CollectValues()
        {
            // SelectedItem is null when no alignment was chosen, and that null is stored as the
            // first entry.
            this.SavedValues.Add(this.alignmentComboBox.SelectedItem);
            this.SavedValues.Add(this.firstOptionCheckBox.Checked);
            this.SavedValues.Add(this.secondOptionCheckBox.Checked);
            this.SavedValues.Add(this.controlGroup.secondaryCheckBox.Checked);
            this.SavedValues.Add(this.controlGroup.primaryCheckBox.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.controlGroup.components != null))
            {
                this.controlGroup.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Check boxes, label and combo box go into a table layout panel, which sits in a styled
        /// host panel added to this control; layout stays suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlertLineDialog));
            this.controlGroup.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.alignmentLabel = new System.Windows.Forms.Label();
            this.controlGroup.primaryCheckBox = new CheckBoxX();
            this.controlGroup.secondaryCheckBox = new CheckBoxX();
            this.firstOptionCheckBox = new CheckBoxX();
            this.secondOptionCheckBox = new CheckBoxX();
            this.alignmentComboBox = new ComboBoxEx();
            this.controlGroup.hostPanel = new PanelEx();
            this.controlGroup.layoutPanel.SuspendLayout();
            this.controlGroup.hostPanel.SuspendLayout();
            base.SuspendLayout();
            this.controlGroup.layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(this.controlGroup.layoutPanel, "ှႠ");
            this.controlGroup.layoutPanel.Controls.Add(this.alignmentLabel, 1, 5);
            this.controlGroup.layoutPanel.Controls.Add(this.controlGroup.primaryCheckBox, 1, 4);
            this.controlGroup.layoutPanel.Controls.Add(this.controlGroup.secondaryCheckBox, 1, 3);
            this.controlGroup.layoutPanel.Controls.Add(this.firstOptionCheckBox, 1, 2);
            this.controlGroup.layoutPanel.Controls.Add(this.secondOptionCheckBox, 1, 1);
            this.controlGroup.layoutPanel.Controls.Add(this.alignmentComboBox, 3, 5);
            this.controlGroup.layoutPanel.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.alignmentLabel, "Ⴗ");
            this.alignmentLabel.Name = "Ⴗ";
            resources.ApplyResources(this.controlGroup.primaryCheckBox, "Ⴅ");
            this.controlGroup.primaryCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlGroup.primaryCheckBox.Name = "Ⴅ";
            resources.ApplyResources(this.controlGroup.secondaryCheckBox, "Ⴃ");
            this.controlGroup.secondaryCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlGroup.secondaryCheckBox.Name = "Ⴃ";
            resources.ApplyResources(this.firstOptionCheckBox, "Ⴀ");
            this.firstOptionCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.firstOptionCheckBox.Name = "Ⴀ";
            resources.ApplyResources(this.secondOptionCheckBox, "Ⴐ");
            this.secondOptionCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.secondOptionCheckBox.Name = "Ⴐ";
            this.alignmentComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.alignmentComboBox, "Ⴜ");
            this.alignmentComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.alignmentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.alignmentComboBox.FormattingEnabled = true;
            this.alignmentComboBox.Name = "Ⴜ";
            this.alignmentComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlGroup.hostPanel.CanvasColor = SystemColors.Control;
            this.controlGroup.hostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controlGroup.hostPanel.Controls.Add(this.controlGroup.layoutPanel);
            this.controlGroup.hostPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.controlGroup.hostPanel, "Ⴍ");
            this.controlGroup.hostPanel.Name = "Ⴍ";
            this.controlGroup.hostPanel.Style.Alignment = StringAlignment.Center;
            this.controlGroup.hostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controlGroup.hostPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.controlGroup.hostPanel.Style.Border = eBorderType.SingleLine;
            this.controlGroup.hostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controlGroup.hostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controlGroup.hostPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.controlGroup.hostPanel);
            this.DoubleBuffered = true;
            base.Name = "ctlStrategySettingsBrokerCosts";
            this.controlGroup.layoutPanel.ResumeLayout(false);
            this.controlGroup.layoutPanel.PerformLayout();
            this.controlGroup.hostPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
