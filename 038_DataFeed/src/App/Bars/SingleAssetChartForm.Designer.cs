using beeUI;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Bars
{
    internal sealed partial class SingleAssetChartForm
    {
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel1;
        private PanelEx panelEx5;
        private OrderEditPanel orderEditPanel;
        private ButtonX BtnCancel;
        private ButtonX BtnAccept;


        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SingleAssetChartForm));
            tableLayoutPanel1 = new beeTableLayoutPanel();
            orderEditPanel = new OrderEditPanel();
            BtnAccept = new DevComponents.DotNetBar.ButtonX();
            BtnCancel = new DevComponents.DotNetBar.ButtonX();
            panelEx5 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1.SuspendLayout();
            panelEx5.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            componentResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(orderEditPanel, 0, 0);
            tableLayoutPanel1.Controls.Add(BtnAccept, 1, 1);
            tableLayoutPanel1.Controls.Add(BtnCancel, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // orderEditPanel
            // 
            orderEditPanel.ApplyEnabledState(true);
            tableLayoutPanel1.SetColumnSpan(orderEditPanel, 3);
            componentResourceManager.ApplyResources(orderEditPanel, "comboAccountOrdersFrom");
            orderEditPanel.Name = "comboAccountOrdersFrom";
            // 
            // BtnAccept
            // 
            BtnAccept.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(BtnAccept, "BtnAccept");
            BtnAccept.Name = "BtnAccept";
            BtnAccept.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            BtnAccept.Click += new EventHandler(Accept_Click);
            // 
            // BtnCancel
            // 
            BtnCancel.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(BtnCancel, "BtnCancel");
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            BtnCancel.Click += new EventHandler(Cancel_Click);
            // 
            // panelEx5
            // 
            panelEx5.CanvasColor = System.Drawing.Color.Empty;
            panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx5.Controls.Add(tableLayoutPanel1);
            panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            componentResourceManager.ApplyResources(panelEx5, "panelEx5");
            panelEx5.Name = "panelEx5";
            panelEx5.Style.Alignment = StringAlignment.Center;
            panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx5.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx5);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmConfigureAMICopier";
            tableLayoutPanel1.ResumeLayout(false);
            panelEx5.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
