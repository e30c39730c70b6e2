using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beeChart
{
    partial class frmSelectChartGroup
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlMain = new beeUI.beeTableLayoutPanel();
            this.high3Color = new DevComponents.DotNetBar.ButtonX();
            this.high2Color = new DevComponents.DotNetBar.ButtonX();
            this.high1Color = new DevComponents.DotNetBar.ButtonX();
            this.medium3Color = new DevComponents.DotNetBar.ButtonX();
            this.high3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.high2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.high1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.medium3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.medium2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.medium11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.low2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.low1Color = new DevComponents.DotNetBar.ButtonX();
            this.low2Color = new DevComponents.DotNetBar.ButtonX();
            this.medium11Color = new DevComponents.DotNetBar.ButtonX();
            this.medium2Color = new DevComponents.DotNetBar.ButtonX();
            this.low1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pLow1 = new System.Windows.Forms.Panel();
            this.pLow2 = new System.Windows.Forms.Panel();
            this.pMedium1 = new System.Windows.Forms.Panel();
            this.pMedium2 = new System.Windows.Forms.Panel();
            this.pMedium3 = new System.Windows.Forms.Panel();
            this.pHigh1 = new System.Windows.Forms.Panel();
            this.pHigh2 = new System.Windows.Forms.Panel();
            this.pHigh3 = new System.Windows.Forms.Panel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.colorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.tlMain.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlMain
            // 
            this.tlMain.BackColor = System.Drawing.Color.White;
            this.tlMain.ColumnCount = 9;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlMain.Controls.Add(this.high3Color, 4, 8);
            this.tlMain.Controls.Add(this.high2Color, 4, 7);
            this.tlMain.Controls.Add(this.high1Color, 4, 6);
            this.tlMain.Controls.Add(this.medium3Color, 4, 5);
            this.tlMain.Controls.Add(this.high3, 0, 8);
            this.tlMain.Controls.Add(this.high2, 0, 7);
            this.tlMain.Controls.Add(this.high1, 0, 6);
            this.tlMain.Controls.Add(this.medium3, 0, 5);
            this.tlMain.Controls.Add(this.medium2, 0, 4);
            this.tlMain.Controls.Add(this.medium11, 0, 3);
            this.tlMain.Controls.Add(this.low2, 0, 2);
            this.tlMain.Controls.Add(this.okButton, 1, 10);
            this.tlMain.Controls.Add(this.cancelButton, 3, 10);
            this.tlMain.Controls.Add(this.low1Color, 3, 1);
            this.tlMain.Controls.Add(this.low2Color, 3, 2);
            this.tlMain.Controls.Add(this.medium11Color, 3, 3);
            this.tlMain.Controls.Add(this.medium2Color, 3, 4);
            this.tlMain.Controls.Add(this.low1, 0, 1);
            this.tlMain.Controls.Add(this.pLow1, 2, 1);
            this.tlMain.Controls.Add(this.pLow2, 2, 2);
            this.tlMain.Controls.Add(this.pMedium1, 2, 3);
            this.tlMain.Controls.Add(this.pMedium2, 2, 4);
            this.tlMain.Controls.Add(this.pMedium3, 2, 5);
            this.tlMain.Controls.Add(this.pHigh1, 2, 6);
            this.tlMain.Controls.Add(this.pHigh2, 2, 7);
            this.tlMain.Controls.Add(this.pHigh3, 2, 8);
            this.tlMain.Location = new System.Drawing.Point(5, 1);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 11;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tlMain.Size = new System.Drawing.Size(627, 1026);
            this.tlMain.TabIndex = 1;
            // 
            // high3Color
            // 
            this.high3Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.high3Color.Location = new System.Drawing.Point(313, 916);
            this.high3Color.Name = "high3Color";
            this.high3Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high3Color.Click += new System.EventHandler(this.color_Click);
            // 
            // high2Color
            // 
            this.high2Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.high2Color.Location = new System.Drawing.Point(713, 825);
            this.high2Color.Name = "high2Color";
            this.high2Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high2Color.Click += new System.EventHandler(this.color_Click);
            // 
            // high1Color
            // 
            this.high1Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.high1Color.Location = new System.Drawing.Point(762, 774);
            this.high1Color.Name = "high1Color";
            this.high1Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high1Color.Click += new System.EventHandler(this.color_Click);
            // 
            // medium3Color
            // 
            this.medium3Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.medium3Color.Location = new System.Drawing.Point(773, 813);
            this.medium3Color.Name = "medium3Color";
            this.medium3Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium3Color.Click += new System.EventHandler(this.color_Click);
            // 
            // high3
            // 
            this.high3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.high3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.high3, 2);
            this.high3.Location = new System.Drawing.Point(152, 903);
            this.high3.Name = "high3";
            this.high3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high3.TabIndex = 22;
            this.high3.Text = "812-max months (high)";
            // 
            // high2
            // 
            this.high2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.high2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.high2, 2);
            this.high2.Location = new System.Drawing.Point(21, 250);
            this.high2.Name = "high2";
            this.high2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high2.TabIndex = 23;
            this.high2.Text = "15-111 months (high)";
            // 
            // high1
            // 
            this.high1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.high1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.high1, 2);
            this.high1.Location = new System.Drawing.Point(113, 131);
            this.high1.Name = "high1";
            this.high1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.high1.TabIndex = 24;
            this.high1.Text = "37-max weeks (high)";
            // 
            // medium3
            // 
            this.medium3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.medium3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.medium3, 2);
            this.medium3.Location = new System.Drawing.Point(162, 478);
            this.medium3.Name = "medium3";
            this.medium3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium3.TabIndex = 37;
            this.medium3.Text = "8-12 months (medium long term)";
            // 
            // medium2
            // 
            this.medium2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.medium2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.medium2, 2);
            this.medium2.Location = new System.Drawing.Point(478, 494);
            this.medium2.Name = "medium2";
            this.medium2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium2.TabIndex = 34;
            this.medium2.Text = "37-62 weeks (medium long term)";
            // 
            // medium11
            // 
            this.medium11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.medium11.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.medium11, 2);
            this.medium11.Location = new System.Drawing.Point(498, 461);
            this.medium11.Name = "medium11";
            this.medium11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium11.TabIndex = 36;
            this.medium11.Text = "4-8 weeks (medium)";
            // 
            // low2
            // 
            this.low2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.low2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.low2, 2);
            this.low2.Location = new System.Drawing.Point(509, 556);
            this.low2.Name = "low2";
            this.low2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.low2.TabIndex = 16;
            this.low2.Text = "1-30 minutes";
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tlMain.SetColumnSpan(this.okButton, 2);
            this.okButton.Location = new System.Drawing.Point(3, 217);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(311, 71);
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.TabIndex = 18;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(468, 147);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(311, 71);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.TabIndex = 20;
            this.cancelButton.Text = "&Cancel";
            // 
            // low1Color
            // 
            this.low1Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.low1Color.Name = "low1Color";
            this.low1Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.low1Color.Click += new System.EventHandler(this.color_Click);
            // 
            // low2Color
            // 
            this.low2Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.low2Color.Location = new System.Drawing.Point(553, 581);
            this.low2Color.Name = "low2Color";
            this.low2Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.low2Color.Click += new System.EventHandler(this.color_Click);
            // 
            // medium11Color
            // 
            this.medium11Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.medium11Color.Location = new System.Drawing.Point(576, 592);
            this.medium11Color.Name = "medium11Color";
            this.medium11Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium11Color.Click += new System.EventHandler(this.color_Click);
            // 
            // medium2Color
            // 
            this.medium2Color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.medium2Color.Location = new System.Drawing.Point(359, 272);
            this.medium2Color.Name = "medium2Color";
            this.medium2Color.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.medium2Color.Click += new System.EventHandler(this.color_Click);
            // 
            // low1
            // 
            this.low1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.low1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.tlMain.SetColumnSpan(this.low1, 2);
            this.low1.Location = new System.Drawing.Point(8, 775);
            this.low1.Name = "low1";
            this.low1.Size = new System.Drawing.Size(311, 81);
            this.low1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.low1.TabIndex = 15;
            this.low1.Text = "Intraday (1-15 minutes)";
            // 
            // pLow1
            // 
            this.pLow1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLow1.Location = new System.Drawing.Point(692, 563);
            this.styleManager1.SetEnableAmbientSettings(this.pLow1, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pLow1.Name = "pLow1";
            this.pLow1.Size = new System.Drawing.Size(72, 39);
            this.pLow1.TabIndex = 26;
            // 
            // pLow2
            // 
            this.pLow2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLow2.Location = new System.Drawing.Point(802, 29);
            this.styleManager1.SetEnableAmbientSettings(this.pLow2, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pLow2.Name = "pLow2";
            this.pLow2.Size = new System.Drawing.Size(77, 31);
            this.pLow2.TabIndex = 3;
            // 
            // pMedium1
            // 
            this.pMedium1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMedium1.Location = new System.Drawing.Point(49, 449);
            this.styleManager1.SetEnableAmbientSettings(this.pMedium1, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pMedium1.Name = "pMedium1";
            this.pMedium1.Size = new System.Drawing.Size(34, 2);
            this.pMedium1.TabIndex = 31;
            // 
            // pMedium2
            // 
            this.pMedium2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMedium2.Location = new System.Drawing.Point(678, 671);
            this.styleManager1.SetEnableAmbientSettings(this.pMedium2, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pMedium2.Name = "pMedium2";
            this.pMedium2.Size = new System.Drawing.Size(71, 31);
            this.pMedium2.TabIndex = 17;
            // 
            // pMedium3
            // 
            this.pMedium3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMedium3.Location = new System.Drawing.Point(8, 60);
            this.styleManager1.SetEnableAmbientSettings(this.pMedium3, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pMedium3.Name = "pMedium3";
            this.pMedium3.Size = new System.Drawing.Size(73, 36);
            this.pMedium3.TabIndex = 19;
            // 
            // pHigh1
            // 
            this.pHigh1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pHigh1.Location = new System.Drawing.Point(350, 57);
            this.styleManager1.SetEnableAmbientSettings(this.pHigh1, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pHigh1.Name = "pHigh1";
            this.pHigh1.Size = new System.Drawing.Size(72, 37);
            this.pHigh1.TabIndex = 30;
            // 
            // pHigh2
            // 
            this.pHigh2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pHigh2.Location = new System.Drawing.Point(936, 240);
            this.styleManager1.SetEnableAmbientSettings(this.pHigh2, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pHigh2.Name = "pHigh2";
            this.pHigh2.Size = new System.Drawing.Size(77, 35);
            this.pHigh2.TabIndex = 14;
            // 
            // pHigh3
            // 
            this.pHigh3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pHigh3.Location = new System.Drawing.Point(893, 693);
            this.styleManager1.SetEnableAmbientSettings(this.pHigh3, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.pHigh3.Name = "pHigh3";
            this.pHigh3.Size = new System.Drawing.Size(70, 33);
            this.pHigh3.TabIndex = 26;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlMain);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(-1, -1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(768, 1055);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // 
            // colorPicker
            // 
            this.colorPicker.Name = "colorPicker";
            // 
            // frmSelectChgroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(766, 1052);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChgroup";
            this.tlMain.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private beeUI.beeTableLayoutPanel tlMain;
        private DevComponents.DotNetBar.ButtonX high3Color;
        private DevComponents.DotNetBar.ButtonX high2Color;
        private DevComponents.DotNetBar.ButtonX high1Color;
        private DevComponents.DotNetBar.ButtonX medium3Color;
        private DevComponents.DotNetBar.Controls.CheckBoxX high3;
        private DevComponents.DotNetBar.Controls.CheckBoxX high2;
        private DevComponents.DotNetBar.Controls.CheckBoxX high1;
        private DevComponents.DotNetBar.Controls.CheckBoxX medium3;
        private DevComponents.DotNetBar.Controls.CheckBoxX medium2;
        private DevComponents.DotNetBar.Controls.CheckBoxX medium11;
        private DevComponents.DotNetBar.Controls.CheckBoxX low2;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.ButtonX low1Color;
        private DevComponents.DotNetBar.ButtonX low2Color;
        private DevComponents.DotNetBar.ButtonX medium11Color;
        private DevComponents.DotNetBar.ButtonX medium2Color;
        private DevComponents.DotNetBar.Controls.CheckBoxX low1;
        private System.Windows.Forms.Panel pLow1;
        private System.Windows.Forms.Panel pLow2;
        private System.Windows.Forms.Panel pMedium1;
        private System.Windows.Forms.Panel pMedium2;
        private System.Windows.Forms.Panel pMedium3;
        private System.Windows.Forms.Panel pHigh1;
        private System.Windows.Forms.Panel pHigh2;
        private System.Windows.Forms.Panel pHigh3;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ColorPickerDropDown colorPicker;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManager1;

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ႭႥ(int id, object unused, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, object unused, int salt)
        {
            return string.Empty;
        }
    }
}
