using System.Windows.Forms;
using miraFen;

namespace ChartDialogs
{
    partial class AlertsPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Instances.Remove(this);

                if (SignalForm != null)
                {
                    SignalForm.Dispose();
                    SignalForm = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                _dicAlerts = null;
                messages = null;
                signaledAlerts = null;
                SetChart(null);
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsPanel));
            labelNoAlert = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            btnPrevious = new DevComponents.DotNetBar.ButtonX();
            btnNext = new DevComponents.DotNetBar.ButtonX();
            txtMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            columnHeader2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            imageList1 = new System.Windows.Forms.ImageList(components);
            btnEditor = new DevComponents.DotNetBar.ButtonX();
            btnDelete = new DevComponents.DotNetBar.ButtonX();
            btnAlertProperties = new DevComponents.DotNetBar.ButtonX();
            btnNew = new DevComponents.DotNetBar.ButtonX();
            btnSaveConfig = new DevComponents.DotNetBar.ButtonX();
            btnLoadConfig = new DevComponents.DotNetBar.ButtonX();
            tableLayoutPanel4 = new beeUI.beeTableLayoutPanel();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            alertList = new beeUI.beeCheckBoxList();
            groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            chkPlaySound = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tableLayoutPanel18 = new beeUI.beeTableLayoutPanel();
            btnSoundTest = new DevComponents.DotNetBar.ButtonX();
            txtPlaySoundFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            btnSoundBrowse = new DevComponents.DotNetBar.ButtonX();
            panel = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            groupPanel1.SuspendLayout();
            groupPanel2.SuspendLayout();
            tableLayoutPanel18.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // labelNoAlert
            // 
            resources.ApplyResources(labelNoAlert, "labelNoAlert");
            labelNoAlert.ForeColor = System.Drawing.Color.DarkGray;
            labelNoAlert.Name = "labelNoAlert";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(btnPrevious, 0, 1);
            tableLayoutPanel1.Controls.Add(btnNext, 1, 1);
            tableLayoutPanel1.Controls.Add(txtMessage, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnPrevious
            // 
            btnPrevious.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnPrevious, ConstantFactory.Ⴀ('\u00E8', 6, '\u0001', 813750023));
            btnPrevious.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayForm.ResolveResourceString(27, null, 0, 914841620));
            btnPrevious.Name = ConstantFactory.Ⴀ('\u000C', 8, '\u00EF', 813750025);
            btnPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnNext, ChartGroupForm.DecodeString(typeof(ChartSettingsPanel), 3, 1120990676));
            btnNext.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.Resources.CtlPriceStyleTPOView), 1083452346, 2));
            btnNext.Name = ChartGroupForm.DecodeString(typeof(BacktestSettingsPanel), 5, 1120990674);
            btnNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnNext.Click += btnNext_Click;
            // 
            // txtMessage
            // 
            txtMessage.Border.Class = "TextBoxBorder";
            txtMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(txtMessage, 2);
            resources.ApplyResources(txtMessage, "txtDefaultPosition");
            txtMessage.Name = "txtDefaultPosition";
            txtMessage.PreventEnterBeep = true;
            txtMessage.ReadOnly = true;
            txtMessage.TabStop = false;
            // 
            // columnHeader2
            // 
            columnHeader2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            columnHeader2.Frozen = true;
            resources.ApplyResources(columnHeader2, "columnHeader2");
            columnHeader2.Name = VolumeOverlayForm.ResolveResourceString(16, null, 6, 914842053);
            columnHeader2.ReadOnly = true;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "symbol-background-24.png");
            imageList1.Images.SetKeyName(1, "icon_outside.png");
            imageList1.Images.SetKeyName(2, "arrow_up_24_N.png");
            // 
            // btnEditor
            // 
            btnEditor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnEditor, "btnEditor");
            btnEditor.Name = "btnEditor";
            btnEditor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnEditor.Click += BtnEditor_Click;
            // 
            // btnDelete
            // 
            btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Name = "btnDelete";
            btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnDelete.Click += BtnDelete_Click;
            // 
            // btnAlertProperties
            // 
            btnAlertProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnAlertProperties, "btnAlertProperties");
            btnAlertProperties.Name = "btnAlertProperties";
            btnAlertProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnAlertProperties.Click += btn_AlertProperties_Click;
            // 
            // btnNew
            // 
            btnNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnNew, "btnNew");
            btnNew.Name = "btnNew";
            btnNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnNew.Click += BtnNew_Click;
            // 
            // btnSaveConfig
            // 
            btnSaveConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnSaveConfig, "btnSaveConfig");
            btnSaveConfig.Name = "btnSaveConfig";
            btnSaveConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnSaveConfig.Click += BtnSaveConfig_Click;
            // 
            // btnLoadConfig
            // 
            btnLoadConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnLoadConfig, "btnLoadConfig");
            btnLoadConfig.Name = "btnLoadConfig";
            btnLoadConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnLoadConfig.Click += BtnLoadConfig_Click;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(btnEditor, 2, 4);
            tableLayoutPanel4.Controls.Add(btnNew, 0, 3);
            tableLayoutPanel4.Controls.Add(btnAlertProperties, 1, 3);
            tableLayoutPanel4.Controls.Add(btnDelete, 2, 3);
            tableLayoutPanel4.Controls.Add(btnLoadConfig, 0, 4);
            tableLayoutPanel4.Controls.Add(btnSaveConfig, 1, 4);
            tableLayoutPanel4.Controls.Add(groupPanel1, 0, 1);
            tableLayoutPanel4.Controls.Add(groupPanel2, 0, 2);
            tableLayoutPanel4.Controls.Add(chkPlaySound, 0, 5);
            tableLayoutPanel4.Controls.Add(tableLayoutPanel18, 0, 6);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // groupPanel1
            // 
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            tableLayoutPanel4.SetColumnSpan(groupPanel1, 3);
            groupPanel1.Controls.Add(labelNoAlert);
            groupPanel1.Controls.Add(alertList);
            groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // alertList
            // 
            alertList.Border.Class = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186631716, 6, null);
            alertList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(alertList, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632186, 6, null));
            alertList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            miraFen.Resources.ctlSidebarBacktest.ႭႰ(alertList, false, 831, '\u0314');
            alertList.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632186, 6, null);
            alertList.UseCompatibleStateImageBehavior = false;
            alertList.View = System.Windows.Forms.View.Details;
            alertList.DoubleClick += alertList_DoubleClick;
            alertList.MouseUp += alertList_MouseUp;
            // 
            // groupPanel2
            // 
            groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            tableLayoutPanel4.SetColumnSpan(groupPanel2, 3);
            groupPanel2.Controls.Add(tableLayoutPanel1);
            groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(groupPanel2, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႣႤ), 0, 1120990612));
            groupPanel2.Name = ChartGroupForm.DecodeString(typeof(miraFen.DateTimeEx), 7, 1120990611);
            groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel2.Style.BackColorGradientAngle = 90;
            groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderBottomWidth = 1;
            groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderLeftWidth = 1;
            groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderRightWidth = 1;
            groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderTopWidth = 1;
            groupPanel2.Style.CornerDiameter = 4;
            groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chkPlaySound
            // 
            chkPlaySound.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel4.SetColumnSpan(chkPlaySound, 3);
            resources.ApplyResources(chkPlaySound, "chkPlaySound");
            chkPlaySound.Name = "chkPlaySound";
            chkPlaySound.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            chkPlaySound.CheckedChanged += chkPlaySound_CheckedChanged;
            // 
            // tableLayoutPanel18
            // 
            resources.ApplyResources(tableLayoutPanel18, "tableLayoutPanel18");
            tableLayoutPanel4.SetColumnSpan(tableLayoutPanel18, 3);
            tableLayoutPanel18.Controls.Add(btnSoundTest, 2, 0);
            tableLayoutPanel18.Controls.Add(txtPlaySoundFile, 0, 0);
            tableLayoutPanel18.Controls.Add(btnSoundBrowse, 1, 0);
            tableLayoutPanel18.Name = "tableLayoutPanel18";
            // 
            // btnSoundTest
            // 
            btnSoundTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnSoundTest, "btnSoundTest");
            btnSoundTest.Image = (System.Drawing.Image)resources.GetObject("btnSoundTest.Image");
            btnSoundTest.Name = "btnSoundTest";
            btnSoundTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnSoundTest.Click += btnSoundTest_Click;
            // 
            // txtPlaySoundFile
            // 
            txtPlaySoundFile.Border.Class = "TextBoxBorder";
            txtPlaySoundFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(txtPlaySoundFile, "txtPlaySoundFile");
            txtPlaySoundFile.Name = "txtPlaySoundFile";
            txtPlaySoundFile.PreventEnterBeep = true;
            // 
            // btnSoundBrowse
            // 
            btnSoundBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnSoundBrowse, "btnSoundBrowse");
            btnSoundBrowse.Name = "btnSoundBrowse";
            btnSoundBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnSoundBrowse.Click += btnSoundBrowse_Click;
            // 
            // panelex1
            // 
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            panel.Controls.Add(tableLayoutPanel4);
            panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panel, "panelex1");
            panel.Name = "panelex1";
            panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            panel.Style.GradientAngle = 90;
            // 
            // AlertsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel);
            DoubleBuffered = true;
            Name = "ctlSidebarAlerts";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            groupPanel1.ResumeLayout(false);
            groupPanel2.ResumeLayout(false);
            tableLayoutPanel18.ResumeLayout(false);
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        System.Windows.Forms.Label labelNoAlert;
        beeUI.beeTableLayoutPanel tableLayoutPanel1;
        beeUI.beeTableLayoutPanel tableLayoutPanel4;
        beeUI.beeTableLayoutPanel tableLayoutPanel18;
        DevComponents.DotNetBar.ButtonX btnPrevious;
        DevComponents.DotNetBar.ButtonX btnNext;
        DevComponents.DotNetBar.ButtonX btnEditor;
        DevComponents.DotNetBar.ButtonX btnDelete;
        DevComponents.DotNetBar.ButtonX btnAlertProperties;
        DevComponents.DotNetBar.ButtonX btnNew;
        DevComponents.DotNetBar.ButtonX btnSaveConfig;
        DevComponents.DotNetBar.ButtonX btnLoadConfig;
        DevComponents.DotNetBar.ButtonX btnSoundBrowse;
        DevComponents.DotNetBar.ButtonX btnSoundTest;
        DevComponents.DotNetBar.PanelEx panel;
        DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        beeUI.beeCheckBoxList alertList;
        DevComponents.DotNetBar.Controls.CheckBoxX chkPlaySound;
        DevComponents.DotNetBar.Controls.TextBoxX txtPlaySoundFile;
        DevComponents.DotNetBar.Controls.TextBoxX txtMessage;
        DataGridViewTextBoxColumn columnHeader2;
        ImageList imageList1;
    }
}
