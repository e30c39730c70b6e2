using System.Security;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowEnableDisableHedge : ctlWorkflowItemBaseEditor
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowEnableDisableHedge));
            this.ႣႷ.Ⴐ = new beeUI.beeTableLayoutPanel();
            this.ႣႷ.Ⴀ = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ႣႷ.Ⴈ = new beeUI.beeTableLayoutPanel();
            this.ႣႷ.Ⴅ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ႣႷ.Ⴄ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ႣႷ.Ⴗ = new System.Windows.Forms.Label();
            this.Ⴈ = new System.Windows.Forms.Label();
            this.ႤႤ = new DevComponents.Editors.IntegerInput();
            this.ႤႣ = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ႣႷ.Ⴍ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ႣႷ.Ⴐ.SuspendLayout();
            this.ႣႷ.Ⴀ.SuspendLayout();
            this.ႣႷ.Ⴈ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ႤႤ)).BeginInit();
            this.ႤႣ.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.ႣႷ.Ⴐ, ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062625, 10L));
            this.ႣႷ.Ⴐ.Controls.Add(this.ႣႷ.Ⴀ, 1, 0);
            this.ႣႷ.Ⴐ.Controls.Add(this.ႤႣ, 1, 2);
            this.ႣႷ.Ⴐ.Name = ctlWorkflowItemBaseEditor.Ⴗ(3, null, 1341062630, 12L);

            this.ႣႷ.Ⴀ.CanvasColor = System.Drawing.SystemColors.Control;
            this.ႣႷ.Ⴀ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ႣႷ.Ⴀ.Controls.Add(this.ႣႷ.Ⴈ);
            this.ႣႷ.Ⴀ.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ႣႷ.Ⴀ, ctlExecWorkflowTrailingStopSingle.ႥႠ(11L, 1, 126723443, typeof(WorkflowItemSource)));
            this.ႣႷ.Ⴀ.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(2L, 1, 126723443, typeof(WorkflowItem.ElementTagType));
            this.ႣႷ.Ⴀ.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ႣႷ.Ⴀ.Style.BackColorGradientAngle = 90;
            this.ႣႷ.Ⴀ.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ႣႷ.Ⴀ.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႣႷ.Ⴀ.Style.BorderBottomWidth = 1;
            this.ႣႷ.Ⴀ.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ႣႷ.Ⴀ.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႣႷ.Ⴀ.Style.BorderLeftWidth = 1;
            this.ႣႷ.Ⴀ.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႣႷ.Ⴀ.Style.BorderRightWidth = 1;
            this.ႣႷ.Ⴀ.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႣႷ.Ⴀ.Style.BorderTopWidth = 1;
            this.ႣႷ.Ⴀ.Style.CornerDiameter = 4;
            this.ႣႷ.Ⴀ.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ႣႷ.Ⴀ.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ႣႷ.Ⴀ.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ႣႷ.Ⴀ.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.ႣႷ.Ⴀ.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ႣႷ.Ⴀ.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            resources.ApplyResources(this.ႣႷ.Ⴈ, ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 1, 126723392, typeof(ctlExecWorkflowNotificationSound)));
            this.ႣႷ.Ⴈ.Controls.Add(this.ႣႷ.Ⴅ, 1, 2);
            this.ႣႷ.Ⴈ.Controls.Add(this.ႣႷ.Ⴄ, 1, 0);
            this.ႣႷ.Ⴈ.Controls.Add(this.ႣႷ.Ⴗ, 0, 0);
            this.ႣႷ.Ⴈ.Controls.Add(this.Ⴈ, 0, 1);
            this.ႣႷ.Ⴈ.Controls.Add(this.ႤႤ, 1, 1);
            this.ႣႷ.Ⴈ.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(1L, 4, 126723397, typeof(WorkflowOperandProperty));

            this.ႣႷ.Ⴅ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ႣႷ.Ⴈ.SetColumnSpan(this.ႣႷ.Ⴅ, 2);
            resources.ApplyResources(this.ႣႷ.Ⴅ, ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 4, 126723344, typeof(WorkflowItemSource)));
            this.ႣႷ.Ⴅ.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(15L, 4, 126723344, typeof(IxroLio.Workflow.Executors.ExecWorkflowRollingSimple));
            this.ႣႷ.Ⴅ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ႣႷ.Ⴅ.CheckedChanged += new System.EventHandler(this.ႠႨ);

            this.ႣႷ.Ⴄ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ႣႷ.Ⴄ, ctlWorkflowItemBaseEditor.Ⴗ(5, null, 1341062575, 9L));
            this.ႣႷ.Ⴄ.Name = ctlWorkflowItemBaseEditor.Ⴗ(7, null, 1341062573, 1L);
            this.ႣႷ.Ⴄ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ႣႷ.Ⴄ.CheckedChanged += new System.EventHandler(this.ႠႤ);

            resources.ApplyResources(this.ႣႷ.Ⴗ, ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062624, 14L));
            this.ႣႷ.Ⴗ.Name = ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062624, 14L);

            resources.ApplyResources(this.Ⴈ, ctlWorkflowItemBaseEditor.Ⴗ(1, null, 1341062620, 3L));
            this.Ⴈ.Name = ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062621, 5L);

            this.ႤႤ.BackgroundStyle.Class = ctlExecWorkflowTrailingStopSingle.ႥႠ(2L, 6, 126723358, typeof(WorkflowItem.Properties));
            this.ႤႤ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ႤႤ.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ႣႷ.Ⴈ.SetColumnSpan(this.ႤႤ, 2);
            resources.ApplyResources(this.ႤႤ, ctlWorkflowItemBaseEditor.Ⴗ(2, null, 1341062389, 15L));
            this.ႤႤ.MinValue = 1;
            this.ႤႤ.Name = ctlWorkflowItemBaseEditor.Ⴗ(4, null, 1341062387, 2L);
            this.ႤႤ.ShowUpDown = true;
            this.ႤႤ.Value = 1;
            this.ႤႤ.ValueChanged += new System.EventHandler(this.ႠႠ);

            this.ႤႣ.CanvasColor = System.Drawing.SystemColors.Control;
            this.ႤႣ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ႤႣ.Controls.Add(this.ႣႷ.Ⴍ);
            this.ႤႣ.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ႤႣ, ctlWorkflowItemBaseEditor.Ⴗ(0, null, 1341062396, 10L));
            this.ႤႣ.Name = ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062394, 15L);
            this.ႤႣ.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ႤႣ.Style.BackColorGradientAngle = 90;
            this.ႤႣ.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ႤႣ.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႤႣ.Style.BorderBottomWidth = 1;
            this.ႤႣ.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ႤႣ.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႤႣ.Style.BorderLeftWidth = 1;
            this.ႤႣ.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႤႣ.Style.BorderRightWidth = 1;
            this.ႤႣ.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ႤႣ.Style.BorderTopWidth = 1;
            this.ႤႣ.Style.CornerDiameter = 4;
            this.ႤႣ.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ႤႣ.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ႤႣ.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ႤႣ.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.ႤႣ.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ႤႣ.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.ႣႷ.Ⴍ.Border.Class = ctlWorkflowItemBaseEditor.Ⴗ(2, null, 1341062597, 6L);
            this.ႣႷ.Ⴍ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ႣႷ.Ⴍ, ctlWorkflowItemBaseEditor.Ⴗ(5, null, 1341062620, 9L));
            this.ႣႷ.Ⴍ.Name = ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062623, 12L);
            this.ႣႷ.Ⴍ.PreventEnterBeep = true;
            this.ႣႷ.Ⴍ.TextChanged += new System.EventHandler(this.ႠႰ);

            this.Controls.Add(this.ႣႷ.Ⴐ);
            this.Name = ctlExecWorkflowTrailingStopSingle.ႥႠ(9L, 8, 126723691, typeof(WorkflowCondition));
            resources.ApplyResources(this, ctlWorkflowItemBaseEditor.Ⴗ(6, null, 1341062577, 10L));
            this.ႣႷ.Ⴐ.ResumeLayout(false);
            this.ႣႷ.Ⴀ.ResumeLayout(false);
            this.ႣႷ.Ⴈ.ResumeLayout(false);
            this.ႣႷ.Ⴈ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ႤႤ)).EndInit();
            this.ႤႣ.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void numAnchorHour_ValueChanged(object sender, System.EventArgs e)
        {
            IxroLio.Workflow.Core.Resources.ctlExecWorkflow.ႠႳ<DevComponents.Editors.VisualControlBase>(this.ႤႤ, 371, 'ş');
        }

        private void numYPos_ValueChanged(object sender, System.EventArgs e)
        {
            IxroLio.Workflow.Core.Resources.ctlExecWorkflow.ႠႳ<DevComponents.Editors.VisualControlBase>(this.ႤႤ, 970, 'Ϧ');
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
