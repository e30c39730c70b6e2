namespace Forms.Styling
{
    internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void InitializeComponent2()
        {
            components = new System.ComponentModel.Container();
            settings.Manager = new DevComponents.DotNetBar.StyleManager(components);
            settings.Panel = new DevComponents.DotNetBar.PanelEx();
            settings.Tabs = new DevComponents.DotNetBar.SuperTabControl();
            settings.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            settings.Splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            settings.Layout = new beeUI.beeTableLayoutPanel();
            themeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            comboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            themeItemFirst = new DevComponents.Editors.ComboItem();
            themeItemSecond = new DevComponents.Editors.ComboItem();
            themeItemThird = new DevComponents.Editors.ComboItem();
            settings.Input = new DevComponents.DotNetBar.Controls.TextBoxX();
            settings.TabItem = new DevComponents.DotNetBar.SuperTabItem();
            ambientStyleManager = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            panel = new DevComponents.DotNetBar.PanelEx();
            settings.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(settings.Tabs)).BeginInit();
            settings.Tabs.SuspendLayout();
            settings.TabPanel.SuspendLayout();
            groupPanel.SuspendLayout();
            settings.Layout.SuspendLayout();
            panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // settings.Manager
            // 
            settings.Manager.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            settings.Manager.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(43, 87, 154));
            // 
            // settings.Panel
            // 
            settings.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            settings.Panel.Controls.Add(settings.Tabs);
            settings.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            settings.Panel.Location = new System.Drawing.Point(0, 0);
            settings.Panel.Name = "Form_File_Styles";
            settings.Panel.Size = new System.Drawing.Size(640, 485);
            settings.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            settings.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            settings.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            settings.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            settings.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            settings.Panel.Style.GradientAngle = 90;
            settings.Panel.TabIndex = 0;
            // 
            // settings.Tabs
            // 
            settings.Tabs.ControlBox.CloseBox.Name = "";
            settings.Tabs.ControlBox.MenuBox.Name = "";
            settings.Tabs.ControlBox.Name = "";
            settings.Tabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            settings.Tabs.ControlBox.MenuBox,
            settings.Tabs.ControlBox.CloseBox});
            settings.Tabs.Controls.Add(settings.TabPanel);
            settings.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            settings.Tabs.Location = new System.Drawing.Point(0, 0);
            settings.Tabs.Name = "Preview";
            settings.Tabs.ReorderTabsEnabled = true;
            settings.Tabs.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            settings.Tabs.SelectedTabIndex = 0;
            settings.Tabs.Size = new System.Drawing.Size(640, 485);
            settings.Tabs.TabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            settings.Tabs.TabIndex = 0;
            settings.Tabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            settings.TabItem});
            settings.Tabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            settings.Tabs.Text = "superTabControl1";
            // 
            // settings.TabPanel
            // 
            settings.TabPanel.Controls.Add(panel);
            settings.TabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            settings.TabPanel.Location = new System.Drawing.Point(0, 25);
            settings.TabPanel.Name = "superTabControlPanel1";
            settings.TabPanel.Size = new System.Drawing.Size(640, 460);
            settings.TabPanel.TabIndex = 1;
            settings.TabPanel.TabItem = settings.TabItem;
            // 
            // settings.Splitter
            // 
            settings.Splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            settings.Splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            settings.Splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            settings.Splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            settings.Splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            settings.Splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            settings.Splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            settings.Splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            settings.Splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            settings.Splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            settings.Splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            settings.Splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            settings.Splitter.Location = new System.Drawing.Point(200, 0);
            settings.Splitter.Name = "Splitter_566";
            settings.Splitter.Size = new System.Drawing.Size(6, 460);
            settings.Splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            settings.Splitter.TabIndex = 1;
            settings.Splitter.TabStop = false;
            // 
            // groupPanel
            // 
            groupPanel.AutoScroll = true;
            groupPanel.AutoScrollMinSize = new System.Drawing.Size(0, 230);
            groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            groupPanel.Controls.Add(settings.Layout);
            groupPanel.Dock = System.Windows.Forms.DockStyle.Left;
            groupPanel.Location = new System.Drawing.Point(0, 0);
            groupPanel.Name = "Data_GroupPanels";
            groupPanel.Size = new System.Drawing.Size(200, 460);
            // 
            // 
            // 
            groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel.Style.BackColorGradientAngle = 90;
            groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel.Style.BorderBottomWidth = 1;
            groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel.Style.BorderLeftWidth = 1;
            groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel.Style.BorderRightWidth = 1;
            groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel.Style.BorderTopWidth = 1;
            groupPanel.Style.CornerDiameter = 4;
            groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel.TabIndex = 0;
            groupPanel.Text = "<b><font color=\"#023d74\">Preview</font></b>";
            // 
            // settings.Layout
            // 
            settings.Layout.BackColor = System.Drawing.Color.Transparent;
            settings.Layout.ColumnCount = 1;
            settings.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            settings.Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            settings.Layout.Controls.Add(themeCheckBox, 0, 3);
            settings.Layout.Controls.Add(comboBox, 0, 4);
            settings.Layout.Controls.Add(settings.Input, 0, 6);
            settings.Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            settings.Layout.Location = new System.Drawing.Point(0, 0);
            settings.Layout.Name = "Data_Tableay";
            settings.Layout.RowCount = 8;
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            settings.Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            settings.Layout.Size = new System.Drawing.Size(194, 437);
            settings.Layout.TabIndex = 0;
            // 
            // themeCheckBox
            // 
            themeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            themeCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            themeCheckBox.Location = new System.Drawing.Point(3, 83);
            themeCheckBox.Name = "Check_Enabled";
            themeCheckBox.Size = new System.Drawing.Size(188, 20);
            themeCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            themeCheckBox.TabIndex = 3;
            themeCheckBox.Text = "checkBoxX1";
            // 
            // comboBox
            // 
            comboBox.DisplayMember = "Text";
            comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBox.FormattingEnabled = true;
            comboBox.ItemHeight = 17;
            comboBox.Items.AddRange(new object[] {
            themeItemFirst,
            themeItemSecond,
            themeItemThird});
            comboBox.Location = new System.Drawing.Point(3, 109);
            comboBox.Name = "Combox_Alignment";
            comboBox.Size = new System.Drawing.Size(188, 23);
            comboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            comboBox.TabIndex = 4;
            // 
            // themeItemFirst
            // 
            themeItemFirst.Text = "Left";
            // 
            // themeItemSecond
            // 
            themeItemSecond.Text = "Center";
            // 
            // themeItemThird
            // 
            themeItemThird.Text = "Right";
            // 
            // settings.Input
            // 
            // 
            // 
            // 
            settings.Input.Border.Class = "TextBoxBorder";
            settings.Input.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            settings.Input.Dock = System.Windows.Forms.DockStyle.Fill;
            settings.Input.Location = new System.Drawing.Point(3, 161);
            settings.Input.Name = "TextBox_AlphaBevel";
            settings.Input.PreventEnterBeep = true;
            settings.Input.Size = new System.Drawing.Size(188, 22);
            settings.Input.TabIndex = 6;
            settings.Input.WatermarkText = "Preview Style";
            // 
            // settings.TabItem
            // 
            settings.TabItem.AttachedControl = settings.TabPanel;
            settings.TabItem.GlobalItem = false;
            settings.TabItem.Name = "StylePreview";
            settings.TabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            settings.TabItem.Text = "[Style Preview]";
            // 
            // panel
            // 
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(settings.Splitter);
            panel.Controls.Add(groupPanel);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = "Form_File_Account";
            panel.Size = new System.Drawing.Size(640, 460);
            panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            panel.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 485);
            this.Controls.Add(settings.Panel);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "StylePreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "StylePreview";
            settings.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(settings.Tabs)).EndInit();
            settings.Tabs.ResumeLayout(false);
            settings.TabPanel.ResumeLayout(false);
            groupPanel.ResumeLayout(false);
            settings.Layout.ResumeLayout(false);
            settings.Layout.PerformLayout();
            panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
