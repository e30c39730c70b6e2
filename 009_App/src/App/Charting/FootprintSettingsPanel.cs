/*
 * Builds a settings panel with an alignment drop-down and four check boxes, restores their state
 * from a five-item list when asked, and writes the same five values back out. The constructor
 * creates the shared control set before layout so that the layout step can fill it, fills the
 * drop-down, then applies the saved values. CollectValues reads the controls in the same index
 * order that the constructor reads them.
 */
namespace App.Charting;

using StockChartDX;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;

using unvell.D2DLib;

internal sealed partial class FootprintSettingsPanel : UserControl
{
    /// <summary>
    /// Filled by CollectValues in slot order: alignment, primary, apply, secondary, show. It is
    /// appended to and never cleared, so a second call leaves ten items, and the constructor
    /// restores only a list of exactly five.
    /// </summary>
    public List<object> ValueList;

    public FootprintSettingsPanel(D2DColor color,
        LineStyle lineStyle,
        int width,
        bool isEnabled,
        Font font = null,
        double? value = null,
        bool restoreValues = false,
        List<object> values = null,
        AlertLineDirection direction = default,
        bool option = false)
    {
        // Must exist before InitializeComponent, which assigns the layout panel, combo box and
        // check boxes into this set's fields.
        controlSet = new miraFen.Resources.CtlPriceStyleCandlesFootprint.ControlSet();
        ValueList = new();

        InitializeComponent();

        // Only top and bottom alignments are offered, and their order here fixes the index a
        // restored value maps to; for example, BottomLeft becomes index 3.
        controlSet.ComboList.Items.Clear();
        controlSet.ComboList.Items.Add(ContentAlignment.TopLeft);
        controlSet.ComboList.Items.Add(ContentAlignment.TopCenter);
        controlSet.ComboList.Items.Add(ContentAlignment.TopRight);
        controlSet.ComboList.Items.Add(ContentAlignment.BottomLeft);
        controlSet.ComboList.Items.Add(ContentAlignment.BottomCenter);
        controlSet.ComboList.Items.Add(ContentAlignment.BottomRight);

        // Each slot is read in its own try, so a bad entry only resets that control: a non-boolean
        // falls back to checked for slots 1 to 3 and unchecked for slot 4.
        if (restoreValues && values.Count == 5)
        {
            try
            {
                var alignment = (ContentAlignment)values[0];
                // IndexOf compares boxed enum values by equality, so a value not offered, such as
                // MiddleCenter, gives -1 and leaves the selection unchanged.
                var index = controlSet.ComboList.Items.IndexOf(alignment);
                if (index >= 0)
                    controlSet.ComboList.SelectedIndex = index;
            }
            catch
            {
            }

            try
            {
                primaryCheckBox.Checked = (bool)values[1];
            }
            catch
            {
                primaryCheckBox.Checked = true;
            }

            try
            {
                controlSet.ApplyCheckBox.Checked = (bool)values[2];
            }
            catch
            {
                controlSet.ApplyCheckBox.Checked = true;
            }

            try
            {
                secondaryCheckBox.Checked = (bool)values[3];
            }
            catch
            {
                secondaryCheckBox.Checked = true;
            }

            try
            {
                controlSet.ShowCheckBox.Checked = (bool)values[4];
            }
            catch
            {
                controlSet.ShowCheckBox.Checked = false;
            }
        }
    }

    public void CollectValues()
    {
        ValueList.Add(controlSet.ComboList.SelectedItem);
        ValueList.Add(primaryCheckBox.Checked);
        ValueList.Add(controlSet.ApplyCheckBox.Checked);
        ValueList.Add(secondaryCheckBox.Checked);
        ValueList.Add(controlSet.ShowCheckBox.Checked);
    }

    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FootprintSettingsPanel));
        controlSet.LayoutPanel = new beeUI.beeTableLayoutPanel();
        alignmentLabel = new Label();
        controlSet.ShowCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        secondaryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        primaryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        controlSet.ApplyCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        controlSet.ComboList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        containerPanel = new DevComponents.DotNetBar.PanelEx();
        controlSet.LayoutPanel.SuspendLayout();
        containerPanel.SuspendLayout();
        SuspendLayout();
        // 
        // controlSet.LayoutPanel
        // 
        controlSet.LayoutPanel.BackColor = TpoPriceStyleEditor.ResolveColor('â', 151);
        resources.ApplyResources(controlSet.LayoutPanel, ChartStyleOptions.DecodeString(1035087269, 6, '9'));
        controlSet.LayoutPanel.Controls.Add(alignmentLabel, 1, 5);
        controlSet.LayoutPanel.Controls.Add(controlSet.ShowCheckBox, 1, 4);
        controlSet.LayoutPanel.Controls.Add(secondaryCheckBox, 1, 3);
        controlSet.LayoutPanel.Controls.Add(primaryCheckBox, 1, 2);
        controlSet.LayoutPanel.Controls.Add(controlSet.ApplyCheckBox, 1, 1);
        controlSet.LayoutPanel.Controls.Add(controlSet.ComboList, 3, 5);
        controlSet.LayoutPanel.Name = ChartStyleOptions.DecodeString(1035087268, 7, '\u0089');
        // 
        // alignmentLabel
        // 
        resources.ApplyResources(alignmentLabel, AreaStyleEditor.DecodeString(608904263, 0, '¹'));
        alignmentLabel.Name = AreaStyleEditor.DecodeString(608904258, 5, '2');
        // 
        // controlSet.ShowCheckBox
        // 
        resources.ApplyResources(controlSet.ShowCheckBox, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091668, '«'));
        controlSet.ShowCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        controlSet.ShowCheckBox.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091666, '4');
        // 
        // secondaryCheckBox
        // 
        resources.ApplyResources(secondaryCheckBox, VolumeOverlayPanel.DecodeString(1340935589, '\u0094', 4));
        secondaryCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        secondaryCheckBox.Name = VolumeOverlayPanel.DecodeString(1340935585, '»', 0);
        // 
        // primaryCheckBox
        // 
        resources.ApplyResources(primaryCheckBox, ValueEventArgs.DecodeString(5, 1311280812, null, 19));
        primaryCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        primaryCheckBox.Name = ValueEventArgs.DecodeString(1, 1311280808, null, 16);
        // 
        // controlSet.ApplyCheckBox
        // 
        resources.ApplyResources(controlSet.ApplyCheckBox, miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852722, 4));
        controlSet.ApplyCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        controlSet.ApplyCheckBox.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852727, 1);
        // 
        // controlSet.ComboList
        // 
        controlSet.ComboList.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852722, 8);
        resources.ApplyResources(controlSet.ComboList, StrategySettingsDialog.DecodeString(null, 223099299, 7));
        controlSet.ComboList.DrawMode = DrawMode.OwnerDrawFixed;
        controlSet.ComboList.DropDownStyle = ComboBoxStyle.DropDownList;
        controlSet.ComboList.FormattingEnabled = true;
        controlSet.ComboList.Name = StrategySettingsDialog.DecodeString(null, 223099300, 0);
        controlSet.ComboList.Style = eDotNetBarStyle.StyleManagerControlled;
        // 
        // containerPanel
        // 
        containerPanel.CanvasColor = SystemColors.Control;
        containerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        containerPanel.Controls.Add(controlSet.LayoutPanel);
        containerPanel.DisabledBackColor = Color.Empty;
        resources.ApplyResources(containerPanel, VolumeOverlayPanel.DecodeString(1340935598, '\u0092', 7));
        containerPanel.Name = VolumeOverlayPanel.DecodeString(1340935598, '\u001B', 7);
        containerPanel.Style.Alignment = StringAlignment.Center;
        containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        containerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        containerPanel.Style.Border = eBorderType.SingleLine;
        containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        containerPanel.Style.GradientAngle = 90;
        // 
        // FootprintSettingsPanel
        // 
        resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(8, 1405175780, typeof(miraFen.Resources.frmEditData)));
        base.AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(containerPanel);
        DoubleBuffered = true;
        Name = StrategySettingsDialog.DecodeString(null, 223099897, 4);
        controlSet.LayoutPanel.ResumeLayout(false);
        controlSet.LayoutPanel.PerformLayout();
        containerPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    private System.Windows.Forms.Label alignmentLabel;
    private DevComponents.DotNetBar.Controls.CheckBoxX secondaryCheckBox;
    private DevComponents.DotNetBar.Controls.CheckBoxX primaryCheckBox;
    private DevComponents.DotNetBar.PanelEx containerPanel;

    #endregion

    /// <summary>
    /// Shared holder for the controls that both the constructor and CollectValues read.
    /// </summary>
    private miraFen.Resources.CtlPriceStyleCandlesFootprint.ControlSet controlSet;

    internal sealed class FootprintControls
    {
        internal System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.Label SubtitleLabel;
        internal System.Windows.Forms.Label HintLabel;
        internal DevComponents.DotNetBar.QatCustomizeItem CustomizeItem;
        internal DevComponents.DotNetBar.PanelEx ContentPanel;
        internal DevComponents.DotNetBar.Controls.TextBoxX PrimaryTextBox;
        internal DevComponents.DotNetBar.Controls.TextBoxX SecondaryTextBox;

        internal FootprintControls()
        {
        }
    }
}
