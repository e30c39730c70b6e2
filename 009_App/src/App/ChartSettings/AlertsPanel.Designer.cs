using beeUI;
using DevComponents.DotNetBar;

namespace App.ChartSettings
{
    partial class AlertsPanel
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private DevComponents.DotNetBar.ButtonX btnPreviousAlert;
        private DevComponents.DotNetBar.ButtonX btnDelAlert;
        private DevComponents.DotNetBar.ButtonX btnEditAlert;
        private DevComponents.DotNetBar.ButtonX btnLoadList;
        private System.Windows.Forms.Label lblEmptyAlerts;
        private DevComponents.DotNetBar.PanelEx pnlSidebarSignals;
        private DevComponents.DotNetBar.Controls.GroupPanel dbSelection;
        private beeCheckBoxList listViewAlerts;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkPlaySound;
        private beeTableLayoutPanel panel2;
        private DevComponents.DotNetBar.ButtonX btnLoadSound;
        private beeTableLayoutPanel tableLayoutPanelAlertsCurrentSymbol;
        private DevComponents.DotNetBar.ButtonX btnNextAlert;
        private DevComponents.DotNetBar.Controls.TextBoxX cboSignalHistory;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonX btnNewAlert;
        private DevComponents.DotNetBar.ButtonX btnAddAlert;
        private DevComponents.DotNetBar.ButtonX btnSaveList;
        private beeTableLayoutPanel tableLayoutPanelSidebarAlerts;
        private DevComponents.DotNetBar.Controls.GroupPanel dbNavigation;
        private DevComponents.DotNetBar.ButtonX btnPlaySound;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSoundURL;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsPanel));
            this.lblEmptyAlerts = new System.Windows.Forms.Label();
            this.tableLayoutPanelAlertsCurrentSymbol = new beeTableLayoutPanel();
            this.btnPreviousAlert = new DevComponents.DotNetBar.ButtonX();
            this.btnNextAlert = new DevComponents.DotNetBar.ButtonX();
            this.cboSignalHistory = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnNewAlert = new DevComponents.DotNetBar.ButtonX();
            this.btnDelAlert = new DevComponents.DotNetBar.ButtonX();
            this.btnEditAlert = new DevComponents.DotNetBar.ButtonX();
            this.btnAddAlert = new DevComponents.DotNetBar.ButtonX();
            this.btnSaveList = new DevComponents.DotNetBar.ButtonX();
            this.btnLoadList = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanelSidebarAlerts = new beeTableLayoutPanel();
            this.dbSelection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.listViewAlerts = new beeCheckBoxList();
            this.dbNavigation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkPlaySound = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panel2 = new beeTableLayoutPanel();
            this.btnPlaySound = new DevComponents.DotNetBar.ButtonX();
            this.txtSoundURL = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnLoadSound = new DevComponents.DotNetBar.ButtonX();
            this.pnlSidebarSignals = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanelAlertsCurrentSymbol.SuspendLayout();
            this.tableLayoutPanelSidebarAlerts.SuspendLayout();
            this.dbSelection.SuspendLayout();
            this.dbNavigation.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlSidebarSignals.SuspendLayout();
            this.SuspendLayout();
            //
            // lblEmptyAlerts
            //
            resources.ApplyResources(this.lblEmptyAlerts, "lblEmptyAlerts");
            this.lblEmptyAlerts.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEmptyAlerts.Name = "lblEmptyAlerts";
            //
            // tableLayoutPanelAlertsCurrentSymbol
            //
            resources.ApplyResources(this.tableLayoutPanelAlertsCurrentSymbol, "tableLayoutPanelAlertsCurrentSymbol");
            this.tableLayoutPanelAlertsCurrentSymbol.Controls.Add(this.btnPreviousAlert, 0, 1);
            this.tableLayoutPanelAlertsCurrentSymbol.Controls.Add(this.btnNextAlert, 1, 1);
            this.tableLayoutPanelAlertsCurrentSymbol.Controls.Add(this.cboSignalHistory, 0, 0);
            this.tableLayoutPanelAlertsCurrentSymbol.Name = "tableLayoutPanelAlertsCurrentSymbol";
            //
            // btnPreviousAlert
            //
            this.btnPreviousAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPreviousAlert, "btnPreviousAlert");
            this.btnPreviousAlert.Image = (System.Drawing.Image)resources.GetObject("btnPreviousAlert.Image");
            this.btnPreviousAlert.Name = "btnPreviousAlert";
            this.btnPreviousAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnPreviousAlert.Click += new System.EventHandler(this.btnPreviousAlert_Click);
            //
            // btnNextAlert
            //
            this.btnNextAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNextAlert, "btnNextAlert");
            this.btnNextAlert.Image = (System.Drawing.Image)resources.GetObject("btnNextAlert.Image");
            this.btnNextAlert.Name = "btnNextAlert";
            this.btnNextAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnNextAlert.Click += new System.EventHandler(this.btnNextAlert_Click);
            //
            // cboSignalHistory
            //
            this.cboSignalHistory.Border.Class = "TextBoxBorder";
            this.cboSignalHistory.Border.CornerType = eCornerType.Square;
            this.tableLayoutPanelAlertsCurrentSymbol.SetColumnSpan(this.cboSignalHistory, 2);
            resources.ApplyResources(this.cboSignalHistory, "cboSignalHistory");
            this.cboSignalHistory.Name = "cboSignalHistory";
            this.cboSignalHistory.PreventEnterBeep = true;
            this.cboSignalHistory.ReadOnly = true;
            this.cboSignalHistory.TabStop = false;
            //
            // Column5
            //
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column5.Frozen = true;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            //
            // imageList1
            //
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Inbox-mailbox.png");
            this.imageList1.Images.SetKeyName(1, "mail_attachment.png");
            this.imageList1.Images.SetKeyName(2, "mail.png");
            //
            // btnNewAlert
            //
            this.btnNewAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNewAlert, "btnNewAlert");
            this.btnNewAlert.Name = "btnNewAlert";
            this.btnNewAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnNewAlert.Click += new System.EventHandler(this.btnNewAlert_Click);
            //
            // btnDelAlert
            //
            this.btnDelAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDelAlert, "btnDelAlert");
            this.btnDelAlert.Name = "btnDelAlert";
            this.btnDelAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnDelAlert.Click += new System.EventHandler(this.btnDelAlert_Click);
            //
            // btnEditAlert
            //
            this.btnEditAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEditAlert, "btnEditAlert");
            this.btnEditAlert.Name = "btnEditAlert";
            this.btnEditAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnEditAlert.Click += new System.EventHandler(this.btnEditAlert_Click);
            //
            // btnAddAlert
            //
            this.btnAddAlert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddAlert, "btnAddAlert");
            this.btnAddAlert.Name = "btnAddAlert";
            this.btnAddAlert.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnAddAlert.Click += new System.EventHandler(this.btnAddAlert_Click);
            //
            // btnSaveList
            //
            this.btnSaveList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveList, "btnSaveList");
            this.btnSaveList.Name = "btnSaveList";
            this.btnSaveList.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSaveList.Click += new System.EventHandler(this.btnSaveList_Click);
            //
            // btnLoadList
            //
            this.btnLoadList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLoadList, "btnLoadList");
            this.btnLoadList.Name = "btnLoadList";
            this.btnLoadList.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnLoadList.Click += new System.EventHandler(this.btnLoadList_Click);
            //
            // tableLayoutPanelSidebarAlerts
            //
            this.tableLayoutPanelSidebarAlerts.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanelSidebarAlerts, "tableLayoutPanelSidebarAlerts");
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnNewAlert, 2, 4);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnAddAlert, 0, 3);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnEditAlert, 1, 3);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnDelAlert, 2, 3);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnLoadList, 0, 4);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.btnSaveList, 1, 4);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.dbSelection, 0, 1);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.dbNavigation, 0, 2);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.chkPlaySound, 0, 5);
            this.tableLayoutPanelSidebarAlerts.Controls.Add(this.panel2, 0, 6);
            this.tableLayoutPanelSidebarAlerts.Name = "tableLayoutPanelSidebarAlerts";
            //
            // dbSelection
            //
            this.dbSelection.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanelSidebarAlerts.SetColumnSpan(this.dbSelection, 3);
            this.dbSelection.Controls.Add(this.lblEmptyAlerts);
            this.dbSelection.Controls.Add(this.listViewAlerts);
            this.dbSelection.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.dbSelection, "dbSelection");
            this.dbSelection.Name = "dbSelection";
            this.dbSelection.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dbSelection.Style.BackColorGradientAngle = 90;
            this.dbSelection.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dbSelection.Style.BorderBottom = eStyleBorderType.Solid;
            this.dbSelection.Style.BorderBottomWidth = 1;
            this.dbSelection.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.dbSelection.Style.BorderLeft = eStyleBorderType.Solid;
            this.dbSelection.Style.BorderLeftWidth = 1;
            this.dbSelection.Style.BorderRight = eStyleBorderType.Solid;
            this.dbSelection.Style.BorderRightWidth = 1;
            this.dbSelection.Style.BorderTop = eStyleBorderType.Solid;
            this.dbSelection.Style.BorderTopWidth = 1;
            this.dbSelection.Style.CornerDiameter = 4;
            this.dbSelection.Style.CornerType = eCornerType.Rounded;
            this.dbSelection.Style.TextAlignment = eStyleTextAlignment.Center;
            this.dbSelection.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.dbSelection.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.dbSelection.StyleMouseDown.CornerType = eCornerType.Square;
            this.dbSelection.StyleMouseOver.CornerType = eCornerType.Square;
            //
            // listViewAlerts
            //
            this.listViewAlerts.Border.Class = "ListViewBorder";
            this.listViewAlerts.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.listViewAlerts, "listViewAlerts");
            this.listViewAlerts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAlerts.MultiSelect = false;
            this.listViewAlerts.Name = "listViewAlerts";
            this.listViewAlerts.UseCompatibleStateImageBehavior = false;
            this.listViewAlerts.View = System.Windows.Forms.View.Details;
            this.listViewAlerts.DoubleClick += new System.EventHandler(this.listViewAlerts_DoubleClick);
            this.listViewAlerts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewAlerts_MouseUp);
            //
            // dbNavigation
            //
            this.dbNavigation.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanelSidebarAlerts.SetColumnSpan(this.dbNavigation, 3);
            this.dbNavigation.Controls.Add(this.tableLayoutPanelAlertsCurrentSymbol);
            this.dbNavigation.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.dbNavigation, "dbNavigation");
            this.dbNavigation.Name = "dbNavigation";
            this.dbNavigation.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dbNavigation.Style.BackColorGradientAngle = 90;
            this.dbNavigation.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dbNavigation.Style.BorderBottom = eStyleBorderType.Solid;
            this.dbNavigation.Style.BorderBottomWidth = 1;
            this.dbNavigation.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.dbNavigation.Style.BorderLeft = eStyleBorderType.Solid;
            this.dbNavigation.Style.BorderLeftWidth = 1;
            this.dbNavigation.Style.BorderRight = eStyleBorderType.Solid;
            this.dbNavigation.Style.BorderRightWidth = 1;
            this.dbNavigation.Style.BorderTop = eStyleBorderType.Solid;
            this.dbNavigation.Style.BorderTopWidth = 1;
            this.dbNavigation.Style.CornerDiameter = 4;
            this.dbNavigation.Style.CornerType = eCornerType.Rounded;
            this.dbNavigation.Style.TextAlignment = eStyleTextAlignment.Center;
            this.dbNavigation.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.dbNavigation.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.dbNavigation.StyleMouseDown.CornerType = eCornerType.Square;
            this.dbNavigation.StyleMouseOver.CornerType = eCornerType.Square;
            //
            // chkPlaySound
            //
            this.chkPlaySound.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanelSidebarAlerts.SetColumnSpan(this.chkPlaySound, 3);
            resources.ApplyResources(this.chkPlaySound, "chkPlaySound");
            this.chkPlaySound.Name = "chkPlaySound";
            this.chkPlaySound.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkPlaySound.CheckedChanged += new System.EventHandler(this.chkPlaySound_CheckedChanged);
            //
            // panel2
            //
            resources.ApplyResources(this.panel2, "panel2");
            this.tableLayoutPanelSidebarAlerts.SetColumnSpan(this.panel2, 3);
            this.panel2.Controls.Add(this.btnPlaySound, 2, 0);
            this.panel2.Controls.Add(this.txtSoundURL, 0, 0);
            this.panel2.Controls.Add(this.btnLoadSound, 1, 0);
            this.panel2.Name = "panel2";
            //
            // btnPlaySound
            //
            this.btnPlaySound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPlaySound, "btnPlaySound");
            this.btnPlaySound.Image = (System.Drawing.Image)resources.GetObject("btnPlaySound.Image");
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);
            //
            // txtSoundURL
            //
            this.txtSoundURL.Border.Class = "TextBoxBorder";
            this.txtSoundURL.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.txtSoundURL, "txtSoundURL");
            this.txtSoundURL.Name = "txtSoundURL";
            this.txtSoundURL.PreventEnterBeep = true;
            //
            // btnLoadSound
            //
            this.btnLoadSound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLoadSound, "btnLoadSound");
            this.btnLoadSound.Name = "btnLoadSound";
            this.btnLoadSound.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnLoadSound.Click += new System.EventHandler(this.btnLoadSound_Click);
            //
            // pnlSidebarSignals
            //
            this.pnlSidebarSignals.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlSidebarSignals.Controls.Add(this.tableLayoutPanelSidebarAlerts);
            this.pnlSidebarSignals.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlSidebarSignals, "pnlSidebarSignals");
            this.pnlSidebarSignals.Name = "pnlSidebarSignals";
            this.pnlSidebarSignals.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSidebarSignals.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlSidebarSignals.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlSidebarSignals.Style.Border = eBorderType.SingleLine;
            this.pnlSidebarSignals.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlSidebarSignals.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlSidebarSignals.Style.GradientAngle = 90;
            //
            // AlertsPanel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSidebarSignals);
            this.DoubleBuffered = true;
            this.Name = "ctlSidebarSignals";
            this.tableLayoutPanelAlertsCurrentSymbol.ResumeLayout(false);
            this.tableLayoutPanelSidebarAlerts.ResumeLayout(false);
            this.dbSelection.ResumeLayout(false);
            this.dbNavigation.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlSidebarSignals.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
