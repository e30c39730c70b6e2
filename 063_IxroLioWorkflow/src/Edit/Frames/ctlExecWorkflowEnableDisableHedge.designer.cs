using System.Security;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowEnableDisableHedge : ctlWorkflowItemBaseEditor
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowEnableDisableHedge));
            this.m_controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.m_controls.GroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.m_controls.OptionsPanel = new beeUI.beeTableLayoutPanel();
            this.m_controls.CheckBoxEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_controls.CheckBoxInfinite = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_controls.LabelEnable = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.m_controls.TextAbbreviation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.m_controls.LayoutPanel.SuspendLayout();
            this.m_controls.GroupPanel.SuspendLayout();
            this.m_controls.OptionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.m_controls.LayoutPanel, ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062625, 10L));
            this.m_controls.LayoutPanel.Controls.Add(this.m_controls.GroupPanel, 1, 0);
            this.m_controls.LayoutPanel.Controls.Add(this.groupPanel1, 1, 2);
            this.m_controls.LayoutPanel.Name = ctlWorkflowItemBaseEditor.Ⴗ(3, null, 1341062630, 12L);

            this.m_controls.GroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_controls.GroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_controls.GroupPanel.Controls.Add(this.m_controls.OptionsPanel);
            this.m_controls.GroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_controls.GroupPanel, ctlExecWorkflowTrailingStopSingle.ႥႠ(11L, 1, 126723443, typeof(WorkflowItemSource)));
            this.m_controls.GroupPanel.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(2L, 1, 126723443, typeof(WorkflowItem.ElementTagType));
            this.m_controls.GroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.m_controls.GroupPanel.Style.BackColorGradientAngle = 90;
            this.m_controls.GroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_controls.GroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.m_controls.GroupPanel.Style.BorderBottomWidth = 1;
            this.m_controls.GroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_controls.GroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.m_controls.GroupPanel.Style.BorderLeftWidth = 1;
            this.m_controls.GroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.m_controls.GroupPanel.Style.BorderRightWidth = 1;
            this.m_controls.GroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.m_controls.GroupPanel.Style.BorderTopWidth = 1;
            this.m_controls.GroupPanel.Style.CornerDiameter = 4;
            this.m_controls.GroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.m_controls.GroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.m_controls.GroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_controls.GroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.m_controls.GroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_controls.GroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            resources.ApplyResources(this.m_controls.OptionsPanel, ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 1, 126723392, typeof(ctlExecWorkflowNotificationSound)));
            this.m_controls.OptionsPanel.Controls.Add(this.m_controls.CheckBoxEnable, 1, 2);
            this.m_controls.OptionsPanel.Controls.Add(this.m_controls.CheckBoxInfinite, 1, 0);
            this.m_controls.OptionsPanel.Controls.Add(this.m_controls.LabelEnable, 0, 0);
            this.m_controls.OptionsPanel.Controls.Add(this.label1, 0, 1);
            this.m_controls.OptionsPanel.Controls.Add(this.integerInput1, 1, 1);
            this.m_controls.OptionsPanel.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(1L, 4, 126723397, typeof(WorkflowOperandProperty));

            this.m_controls.CheckBoxEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_controls.OptionsPanel.SetColumnSpan(this.m_controls.CheckBoxEnable, 2);
            resources.ApplyResources(this.m_controls.CheckBoxEnable, ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 4, 126723344, typeof(WorkflowItemSource)));
            this.m_controls.CheckBoxEnable.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 4, 126723344, typeof(IxroLio.Workflow.Executors.ExecWorkflowRollingSimple));
            this.m_controls.CheckBoxEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_controls.CheckBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);

            this.m_controls.CheckBoxInfinite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.m_controls.CheckBoxInfinite, ctlWorkflowItemBaseEditor.Ⴗ(5, null, 1341062575, 9L));
            this.m_controls.CheckBoxInfinite.Name = ctlWorkflowItemBaseEditor.Ⴗ(7, null, 1341062573, 1L);
            this.m_controls.CheckBoxInfinite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_controls.CheckBoxInfinite.CheckedChanged += new System.EventHandler(this.checkBoxInfinite_CheckedChanged);

            resources.ApplyResources(this.m_controls.LabelEnable, ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062624, 14L));
            this.m_controls.LabelEnable.Name = ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062624, 14L);

            resources.ApplyResources(this.label1, ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062620, 3L));
            this.label1.Name = ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062621, 5L);

            this.integerInput1.BackgroundStyle.Class = ctlExecWorkflowTrailingStopSingle.ႥႠ(2L, 6, 126723358, typeof(WorkflowItem.Properties));
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.m_controls.OptionsPanel.SetColumnSpan(this.integerInput1, 2);
            resources.ApplyResources(this.integerInput1, ctlWorkflowItemBaseEditor.Ⴗ(2, null, 1341062389, 15L));
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062387, 2L);
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Value = 1;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInputRepeat_ValueChanged);

            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.m_controls.TextAbbreviation);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.groupPanel1, ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062396, 10L));
            this.groupPanel1.Name = ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062394, 15L);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.m_controls.TextAbbreviation.Border.Class = ctlWorkflowItemBaseEditor.Ⴗ(2, null, 1341062597, 6L);
            this.m_controls.TextAbbreviation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.m_controls.TextAbbreviation, ctlWorkflowItemBaseEditor.Ⴗ(5, null, 1341062620, 9L));
            this.m_controls.TextAbbreviation.Name = ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062623, 12L);
            this.m_controls.TextAbbreviation.PreventEnterBeep = true;
            this.m_controls.TextAbbreviation.TextChanged += new System.EventHandler(this.textAbbreviation_TextChanged);

            this.Controls.Add(this.m_controls.LayoutPanel);
            this.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(9L, 8, 126723691, typeof(WorkflowCondition));
            resources.ApplyResources(this, ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062577, 10L));
            this.m_controls.LayoutPanel.ResumeLayout(false);
            this.m_controls.GroupPanel.ResumeLayout(false);
            this.m_controls.OptionsPanel.ResumeLayout(false);
            this.m_controls.OptionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void numAnchorHour_ValueChanged(object sender, System.EventArgs e)
        {
            IxroLio.Workflow.Core.Resources.ctlExecWorkflow.Invalidate<DevComponents.Editors.VisualControlBase>(this.integerInput1, 371, 'ş');
        }

        private void numYPos_ValueChanged(object sender, System.EventArgs e)
        {
            IxroLio.Workflow.Core.Resources.ctlExecWorkflow.Invalidate<DevComponents.Editors.VisualControlBase>(this.integerInput1, 970, 'Ϧ');
        }

        [SecuritySafeCritical]
        static ctlExecWorkflowEnableDisableHedge()
        {
            ctlExecWorkflowActivateDeactivate.Ⴅ();
        }

        internal static global::System.Reflection.Assembly Ⴅ(object sender, global::System.ResolveEventArgs e)
        {
            return (global::System.Reflection.Assembly)Ⴗ(204, 27455, 11L, "fab38449-4b33-4c03-bc2a-6374c602264f", null, 1L, e);
        }
    }
}
