namespace ChartDialogs
{
    internal sealed partial class ControllerSelectionForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSelectionForm));
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.label_watchlist = new global::System.Windows.Forms.Label();
            this.btnOK = new global::DevComponents.DotNetBar.ButtonX();
            this.buttonX_cancel = new global::DevComponents.DotNetBar.ButtonX();
            this.listView_controllers = new global::DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader_name = new global::System.Windows.Forms.ColumnHeader();
            this.panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
            this.tableLayout.SuspendLayout();
            this.panelEx1.SuspendLayout();
            base.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.label_watchlist, 1, 1);
            this.tableLayout.Controls.Add(this.btnOK, 2, 4);
            this.tableLayout.Controls.Add(this.buttonX_cancel, 4, 4);
            this.tableLayout.Controls.Add(this.listView_controllers, 1, 3);
            this.tableLayout.Name = "tableLayout";
            // 
            // label_watchlist
            // 
            resources.ApplyResources(this.label_watchlist, "label_watchlist");
            this.tableLayout.SetColumnSpan(this.label_watchlist, 4);
            this.label_watchlist.Name = "label_watchlist";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
            this.btnOK.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX_cancel
            // 
            this.buttonX_cancel.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_cancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX_cancel, "buttonX_cancel");
            this.buttonX_cancel.Name = "buttonX_cancel";
            this.buttonX_cancel.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // listView_controllers
            // 
            this.listView_controllers.Border.Class = "ListViewBorder";
            this.listView_controllers.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.listView_controllers.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_name});
            this.tableLayout.SetColumnSpan(this.listView_controllers, 4);
            resources.ApplyResources(this.listView_controllers, "listView_dlls");
            this.listView_controllers.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_controllers.HideSelection = false;
            this.listView_controllers.Name = "listView_dlls";
            this.listView_controllers.UseCompatibleStateImageBehavior = false;
            this.listView_controllers.View = global::System.Windows.Forms.View.Details;
            this.listView_controllers.DoubleClick += new global::System.EventHandler(this.listView_controllers_DoubleClick);
            this.listView_controllers.SizeChanged += new global::System.EventHandler(this.listView_controllers_SizeChanged);
            // 
            // columnHeader_name
            // 
            resources.ApplyResources(this.columnHeader_name, "columnHeader_name");
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayout);
            this.panelEx1.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ControllerSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmSelectAlertDLL";
            base.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.Label label_watchlist;

        private global::DevComponents.DotNetBar.ButtonX buttonX_cancel;

        private global::DevComponents.DotNetBar.ButtonX btnOK;

        private beeUI.beeTableLayoutPanel tableLayout;

        private global::DevComponents.DotNetBar.PanelEx panelEx1;

        private global::DevComponents.DotNetBar.Controls.ListViewEx listView_controllers;

        private global::System.Windows.Forms.ColumnHeader columnHeader_name;
    }
}
