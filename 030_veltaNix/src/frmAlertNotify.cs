/*
 * Shows one alert in a small fixed-size window with buttons to close it, remove the alert, show
 * the alert list, or pause the alert. Each button acts on the AlertBase passed to the constructor.
 * Remove and show-list go through static AlertBase methods, and pause sets the alert's Paused
 * flag.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace veltaNix
{
    public partial class frmAlertNotify : MetroForm
    {
        protected AlertBase alert;
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        public Label lblName;
        public Label txt;
        private ButtonX btnClose;
        private ButtonX btnRemove;
        private ButtonX btnShowList;
        private ButtonX btnPause;
        private PanelEx panelEx;

        public frmAlertNotify(AlertBase src)
        {
            InitializeComponent();
            alert = src;
        }

        private void frmAlertNotify_Shown(object sender, EventArgs e)
        {
            // AutoScaleMode is None, so the 480x140 logical size is scaled here by hand; at 150%
            // DPI it becomes 720x210.
            Size = new Size(LogicalToDeviceUnits(480), LogicalToDeviceUnits(140));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The form closes before the remove event fires; with a null alert the button only
            // closes.
            Close();
            if (alert != null)
            {
                AlertBase.FireOnRemove(alert);
            }
        }

        private void btnShowList_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this leaves the form open.
            if (alert != null)
            {
                AlertBase.FireOnShowList(alert);
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (alert != null)
            {
                // With a null alert, nothing is paused but the form still closes.
                alert.Paused = true;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAlertNotify));
            tableLayoutPanel = new beeTableLayoutPanel();
            lblName = new Label();
            txt = new Label();
            btnClose = new ButtonX();
            btnRemove = new ButtonX();
            btnShowList = new ButtonX();
            btnPause = new ButtonX();
            panelEx = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            panelEx.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(lblName, 0, 0);
            tableLayoutPanel.Controls.Add(txt, 0, 1);
            tableLayoutPanel.Controls.Add(btnClose, 4, 2);
            tableLayoutPanel.Controls.Add(btnRemove, 5, 2);
            tableLayoutPanel.Controls.Add(btnShowList, 1, 2);
            tableLayoutPanel.Controls.Add(btnPause, 2, 2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            tableLayoutPanel.SetColumnSpan(lblName, 7);
            lblName.Name = "lblName";
            // 
            // txt
            // 
            resources.ApplyResources(txt, "txt");
            tableLayoutPanel.SetColumnSpan(txt, 7);
            txt.Name = "txt";
            // 
            // btnClose
            // 
            btnClose.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.Style = eDotNetBarStyle.StyleManagerControlled;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnRemove
            // 
            btnRemove.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Name = "btnRemove";
            btnRemove.Style = eDotNetBarStyle.StyleManagerControlled;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // btnShowList
            // 
            btnShowList.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnShowList, "btnShowList");
            btnShowList.Name = "btnShowList";
            btnShowList.Style = eDotNetBarStyle.StyleManagerControlled;
            btnShowList.Click += new EventHandler(btnShowList_Click);
            // 
            // btnPause
            // 
            btnPause.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnPause, "btnPause");
            btnPause.Name = "btnPause";
            btnPause.Style = eDotNetBarStyle.StyleManagerControlled;
            btnPause.Click += new EventHandler(btnPause_Click);
            // 
            // panelEx
            // 
            panelEx.CanvasColor = SystemColors.Control;
            panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx, "panelEx");
            panelEx.Name = "panelEx";
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx.Style.Border = eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // 
            // frmAlertNotify
            // 
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(panelEx);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAlertNotify";
            Shown += new EventHandler(frmAlertNotify_Shown);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
