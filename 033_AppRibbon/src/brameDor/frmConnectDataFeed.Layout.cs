/*
 * Builds the data-feed connection dialog: InitializeComponent lays out a feed picker, labels, a
 * container panel and OK/Cancel buttons in a table on a styled panel, and wires their events,
 * while Dispose releases the components container.
 */
namespace brameDor
{
    partial class frmConnectDataFeed
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here; when disposing
            // is false, only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnectDataFeed));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.cxContainerControl = new System.Windows.Forms.Panel();
            this.btOK = new DevComponents.DotNetBar.ButtonX();
            this.btCancel = new DevComponents.DotNetBar.ButtonX();
            this.lbUser = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.cbDataFeed = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            base.SuspendLayout();
            
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            // the table's row styles (its resource set's layout settings are not in the source): the feed's login control
            // takes the room its row is left, the others size to their controls, so OK and Cancel lie inside the window
            for (int row = 0; row < tableLayoutPanel1.RowCount; row++)
                tableLayoutPanel1.RowStyles.Add(row == 2 ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f) : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(this.cxContainerControl, 1, 2);
            tableLayoutPanel1.Controls.Add(this.btOK, 2, 4);
            tableLayoutPanel1.Controls.Add(this.btCancel, 4, 4);
            tableLayoutPanel1.Controls.Add(this.lbUser, 1, 1);
            tableLayoutPanel1.Controls.Add(this.lbPassword, 2, 3);
            tableLayoutPanel1.Controls.Add(this.cbDataFeed, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cxContainerControl
            // 
            this.cxContainerControl.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(this.cxContainerControl, 5);
            resources.ApplyResources(this.cxContainerControl, "cxContainerControl");
            this.cxContainerControl.Name = "cxContainerControl";
            // 
            // btOK
            // 
            this.btOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            tableLayoutPanel1.SetColumnSpan(this.btOK, 2);
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            tableLayoutPanel1.SetColumnSpan(this.btCancel, 2);
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lbUser
            // 
            resources.ApplyResources(this.lbUser, "lbUser");
            this.lbUser.Name = "lbUser";
            // 
            // lbPassword
            // 
            resources.ApplyResources(this.lbPassword, "lbPassword");
            tableLayoutPanel1.SetColumnSpan(this.lbPassword, 4);
            this.lbPassword.Name = "lbPassword";
            // 
            // cbDataFeed
            // 
            tableLayoutPanel1.SetColumnSpan(this.cbDataFeed, 4);
            this.cbDataFeed.DisplayMember = "Text";
            this.cbDataFeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.cbDataFeed, "cbDataFeed");
            this.cbDataFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataFeed.FormattingEnabled = true;
            this.cbDataFeed.Name = "cbDataFeed";
            this.cbDataFeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDataFeed.SelectedIndexChanged += new System.EventHandler(this.cbDataFeed_SelectedIndexChanged);
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(tableLayoutPanel1);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // frmConnectDataFeed
            // 
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmConnectDataFeed";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            base.Shown += new System.EventHandler(this.frmConnectDataFeed_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion
    }
}
