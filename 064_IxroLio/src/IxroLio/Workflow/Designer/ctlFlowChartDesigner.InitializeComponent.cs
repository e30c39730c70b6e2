/*
 * Builds the control's layout: a main panel fills it and holds the designer below a header label,
 * two splitters, a right-docked side panel, and a hidden left panel with the tree list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Core;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using IxroLio.Workflow.Designer.Resources;
using DevComponents.DotNetBar;
using Nevron.GraphicsCore;
using IxroLio.Workflow.Designer.Editors;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel.Design;

namespace IxroLio.Workflow.Designer
{
    /// <summary>
    /// Flow chart designer.
    /// </summary>
    public partial class ctlFlowChartDesigner : UserControl
    {
        /// <summary>
        /// Layout stays suspended on each panel while properties and child controls are set, then
        /// resumes once at the end, so docking is arranged in a single pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Nevron.UI.WinForm.Controls.NTreeListColumn treeListColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlFlowChartDesigner));
            this.designerState.Designer = new IxroLio.Workflow.Diagram.Designer();
            this.titleLabel = new System.Windows.Forms.Label();
            this.treeList = new Nevron.UI.WinForm.Controls.NTreeList();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.designerState.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.toolPanel = new DevComponents.DotNetBar.PanelEx();
            this.designerState.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.leftSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.rightSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.designerState.SidePanel = new DevComponents.DotNetBar.PanelEx();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.designerState.MainPanel.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.designerState.HeaderPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flow chart
            // 
            this.designerState.Designer.AutoScroll = true;
            IxroLio.Workflow.Designer.frmEditStrategyAlert.SetDesignerChartInfo<IxroLio.Workflow.Diagram.Designer, string>(this.designerState.Designer, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 8, 1340963031), 'È', 'Ö');
            this.designerState.Designer.Dock = System.Windows.Forms.DockStyle.Fill;
            IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetDesignerDocument<IxroLio.Workflow.Diagram.Document, IxroLio.Workflow.Diagram.Designer>(this.designerState.Designer, null, 1014, 917);
            IxroLio.Workflow.Designer.frmEditStrategyAlert.SetDesignerChartInfo<IxroLio.Workflow.Diagram.Designer, string>(this.designerState.Designer, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 3, 1340963036), 'Ϙ', 'υ');
            this.designerState.Designer.Location = new System.Drawing.Point(0, 24);
            this.designerState.Designer.Margin = new System.Windows.Forms.Padding(0);
            IxroLio.Workflow.Designer.Resources.ctlConditionEditor.SetMouseWheelZoom<IxroLio.Workflow.Diagram.Designer>(this.designerState.Designer, true, 178, '\u0089');
            this.designerState.Designer.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963582);
            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.SetDesignerReadOnly<IxroLio.Workflow.Diagram.Designer>(this.designerState.Designer, false, 77, ')');
            this.designerState.Designer.Size = new System.Drawing.Size(361, 542);
            this.designerState.Designer.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019278, 6), 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleLabel.ForeColor = IxroLio.Workflow.Designer.frmEditStrategyAlert.GetStatusColor(513, 623);
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 5, 1340963569);
            this.titleLabel.Size = new System.Drawing.Size(361, 24);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 2, 1340963626);
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // treeListColumn
            // 
            IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetUIItemLabel<Nevron.UI.WinForm.Controls.NLightUIItem, string>(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetHeaderItem<Nevron.UI.WinForm.Controls.NTreeListColumn>(treeListColumn, 'ê', 222), null, '̝', '̴');
            IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetUIItemLabel<Nevron.UI.WinForm.Controls.NLightUIItem, string>(IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetHeaderItem<Nevron.UI.WinForm.Controls.NTreeListColumn>(treeListColumn, 'Ŀ', 267), IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019295, 0), '\u001F', '7');
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] { treeListColumn });
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetItemsControlOptions<Nevron.UI.WinForm.Controls.NItemsControl>(this.treeList, false, 65, 118);
            IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.SetItemsControlOptions<Nevron.UI.WinForm.Controls.NItemsControl>(this.treeList, true, 884, 844);
            this.treeList.ImageList = this.imageList;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020790, 8);
            IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetShowRowHeader<Nevron.UI.WinForm.Controls.NTreeList>(this.treeList, false, 903, 1013);
            this.treeList.Size = new System.Drawing.Size(200, 566);
            this.treeList.TabIndex = 0;
            this.treeList.Text = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019280, 5);
            IxroLio.Workflow.Designer.Properties.Resources.SetControlState<System.Windows.Forms.Control>(this.treeList, false, 'Ŗ', 'Ī');
            IxroLio.Workflow.Designer.Properties.Resources.SubscribeItemNotify<Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler, Nevron.UI.WinForm.Controls.NItemsControl>(this.treeList, new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnTreeNotify), 10, 104);
            // 
            // imageList
            // 
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963676));
            this.imageList.TransparentColor = IxroLio.Workflow.Designer.frmEditStrategyAlert.GetStatusColor(105, 24);
            this.imageList.Images.SetKeyName(0, IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 0, 1340963663));
            // 
            // main panel
            // 
            this.designerState.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.designerState.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.designerState.MainPanel.Controls.Add(this.toolPanel);
            this.designerState.MainPanel.Controls.Add(this.leftSplitter);
            this.designerState.MainPanel.Controls.Add(this.rightSplitter);
            this.designerState.MainPanel.Controls.Add(this.designerState.SidePanel);
            this.designerState.MainPanel.Controls.Add(this.bottomPanel);
            this.designerState.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.designerState.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designerState.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.designerState.MainPanel.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020739, 2);
            this.designerState.MainPanel.Size = new System.Drawing.Size(923, 566);
            this.designerState.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.designerState.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.designerState.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.designerState.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.designerState.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.designerState.MainPanel.Style.GradientAngle = 90;
            this.designerState.MainPanel.TabIndex = 1;
            // 
            // toolPanel
            // 
            this.toolPanel.CanvasColor = System.Drawing.Color.Empty;
            this.toolPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolPanel.Controls.Add(this.designerState.Designer);
            this.toolPanel.Controls.Add(this.designerState.HeaderPanel);
            this.toolPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPanel.Location = new System.Drawing.Point(206, 0);
            this.toolPanel.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019367, 7);
            this.toolPanel.Size = new System.Drawing.Size(361, 566);
            this.toolPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.toolPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.toolPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.toolPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.toolPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.toolPanel.Style.GradientAngle = 90;
            this.toolPanel.TabIndex = 10;
            // 
            // header panel
            // 
            this.designerState.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
            this.designerState.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.designerState.HeaderPanel.Controls.Add(this.titleLabel);
            this.designerState.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.designerState.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.designerState.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.designerState.HeaderPanel.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 7, 1340963394);
            this.designerState.HeaderPanel.Size = new System.Drawing.Size(361, 24);
            this.designerState.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.designerState.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.designerState.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.designerState.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.designerState.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.designerState.HeaderPanel.Style.GradientAngle = 90;
            this.designerState.HeaderPanel.TabIndex = 0;
            // 
            // leftSplitter
            // 
            this.leftSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.leftSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.leftSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.leftSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.leftSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.Location = new System.Drawing.Point(567, 0);
            this.leftSplitter.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020676, 0);
            this.leftSplitter.Size = new System.Drawing.Size(6, 566);
            this.leftSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.leftSplitter.TabIndex = 9;
            this.leftSplitter.TabStop = false;
            // 
            // rightSplitter
            // 
            this.rightSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.rightSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rightSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.rightSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rightSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.rightSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rightSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.rightSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.rightSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.rightSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.rightSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.rightSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.rightSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.rightSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.rightSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.rightSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.rightSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.rightSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.rightSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.rightSplitter.Location = new System.Drawing.Point(200, 0);
            this.rightSplitter.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 4, 1340963593);
            this.rightSplitter.Size = new System.Drawing.Size(6, 566);
            this.rightSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.rightSplitter.TabIndex = 8;
            this.rightSplitter.TabStop = false;
            this.rightSplitter.Visible = false;
            // 
            // side panel
            // 
            this.designerState.SidePanel.CanvasColor = System.Drawing.Color.Empty;
            this.designerState.SidePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.designerState.SidePanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.designerState.SidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.designerState.SidePanel.Location = new System.Drawing.Point(573, 0);
            this.designerState.SidePanel.Name = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020750, 5);
            this.designerState.SidePanel.Size = new System.Drawing.Size(350, 566);
            this.designerState.SidePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.designerState.SidePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.designerState.SidePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.designerState.SidePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.designerState.SidePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.designerState.SidePanel.Style.GradientAngle = 90;
            this.designerState.SidePanel.TabIndex = 4;
            // 
            // bottomPanel
            // 
            this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.treeList);
            this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 4, 1340963363);
            this.bottomPanel.Size = new System.Drawing.Size(200, 566);
            this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;
            this.bottomPanel.TabIndex = 0;
            this.bottomPanel.Visible = false;
            // 
            // ctlFlowChartDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.designerState.MainPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019273, 1), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.DecodeString(null, 5, 1340963702);
            this.Size = new System.Drawing.Size(923, 566);
            this.designerState.MainPanel.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            this.designerState.HeaderPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
