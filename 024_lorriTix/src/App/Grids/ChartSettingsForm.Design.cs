using DevComponents.DotNetBar.Metro;

namespace App.Grids
{
    internal sealed partial class ChartSettingsForm : MetroForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsForm));
            this.ColorLayout = new beeUI.beeTableLayoutPanel();
            this.ParamSet.SettingsTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.ParamSet.ColorsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.AreaPanel = new DevComponents.DotNetBar.PanelEx();
            this.MainLayout = new beeUI.beeTableLayoutPanel();
            this.NameLabel = new System.Windows.Forms.Label();
            this.SinePeriodLabel = new System.Windows.Forms.Label();
            this.RsiPeriodLabel = new System.Windows.Forms.Label();
            this.HintLabel = new System.Windows.Forms.Label();
            this.MacdLongLabel = new System.Windows.Forms.Label();
            this.MacdSignalLabel = new System.Windows.Forms.Label();
            this.ParamSet.RightCaptionLabel5 = new System.Windows.Forms.Label();
            this.ParamSet.LeftCaptionLabel6 = new System.Windows.Forms.Label();
            this.ParamSet.RightCaptionLabel6 = new System.Windows.Forms.Label();
            this.ParamSet.LeftCaptionLabel7 = new System.Windows.Forms.Label();
            this.ParamSet.RightCaptionLabel7 = new System.Windows.Forms.Label();
            this.ActionLabel = new System.Windows.Forms.Label();
            this.ParamSet.RightCaptionLabel8 = new System.Windows.Forms.Label();
            this.ParamSet.LeftCaptionLabel9 = new System.Windows.Forms.Label();
            this.ParamSet.LeftColorButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.BackgroundBottomButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.AreaBackgroundTopButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ParamSet.RightColorButton3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.ForegroundColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.GridColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.PrimarySeriesColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.SecondColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.ParamSet.RightColorButton6 = new DevComponents.DotNetBar.ColorPickerButton();
            this.PointsColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.CriticalLevelColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.FourthColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.DownLevelColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.CursorLinesColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ParamSet.RightCaptionLabel4 = new System.Windows.Forms.Label();
            this.ParamSet.RightColorButton4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.ParamSet.RightCaptionLabel9 = new System.Windows.Forms.Label();
            this.ParamSet.RightColorButton9 = new DevComponents.DotNetBar.ColorPickerButton();
            this.HeaderLabel1 = new System.Windows.Forms.Label();
            this.ParamSet.HeaderLabel4 = new System.Windows.Forms.Label();
            this.HeaderLabel2 = new System.Windows.Forms.Label();
            this.HeaderLabel3 = new System.Windows.Forms.Label();
            this.ParamSet.ColorsTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ParamSet.CrosshairTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.BackgroundPanel = new DevComponents.DotNetBar.PanelEx();
            this.CrosshairLayout = new beeUI.beeTableLayoutPanel();
            this.ParamSet.CrosshairCaptionLabel2 = new System.Windows.Forms.Label();
            this.CrosshairLabel = new System.Windows.Forms.Label();
            this.ParamSet.CrosshairCaptionLabel4 = new System.Windows.Forms.Label();
            this.CrosshairColorButton = new System.Windows.Forms.Label();
            this.CrosshairAlphaInput = new System.Windows.Forms.Label();
            this.ParamSet.CrosshairCaptionLabel7 = new System.Windows.Forms.Label();
            this.ParamSet.CrosshairCaptionLabel1 = new System.Windows.Forms.Label();
            this.NumBarsInput = new DevComponents.Editors.IntegerInput();
            this.ParamSet.PeriodInput2 = new DevComponents.Editors.IntegerInput();
            this.SinePeriodInput = new DevComponents.Editors.IntegerInput();
            this.ParamSet.PeriodInput4 = new DevComponents.Editors.IntegerInput();
            this.ParamSet.PeriodInput5 = new DevComponents.Editors.IntegerInput();
            this.ParamSet.PeriodInput6 = new DevComponents.Editors.IntegerInput();
            this.ParamSet.PeriodInput7 = new DevComponents.Editors.IntegerInput();
            this.ParamSet.CrosshairTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ParamSet.DefaultsButton = new DevComponents.DotNetBar.ButtonX();
            this.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.ParamSet.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.ParamSet.RootPanel = new DevComponents.DotNetBar.PanelEx();
            this.ParamSet.TransparencySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.ColorLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.SettingsTabControl)).BeginInit();
            this.ParamSet.SettingsTabControl.SuspendLayout();
            this.ParamSet.ColorsTabPanel.SuspendLayout();
            this.AreaPanel.SuspendLayout();
            this.MainLayout.SuspendLayout();
            this.ParamSet.CrosshairTabPanel.SuspendLayout();
            this.BackgroundPanel.SuspendLayout();
            this.CrosshairLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumBarsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SinePeriodInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput7)).BeginInit();
            this.ParamSet.RootPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColorLayout
            // 
            this.ColorLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ColorLayout, "ColorLayout");
            this.ColorLayout.Controls.Add(this.ParamSet.SettingsTabControl, 0, 0);
            this.ColorLayout.Controls.Add(this.ParamSet.DefaultsButton, 1, 3);
            this.ColorLayout.Controls.Add(this.ActionButton, 4, 3);
            this.ColorLayout.Controls.Add(this.ParamSet.OkButton, 3, 3);
            this.ColorLayout.Name = "ColorLayout";
            // 
            // SettingsTabControl
            // 
            this.ParamSet.SettingsTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ColorLayout.SetColumnSpan(this.ParamSet.SettingsTabControl, 6);
            // 
            // 
            // 
            this.ParamSet.SettingsTabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.ParamSet.SettingsTabControl.ControlBox.MenuBox.Name = "";
            this.ParamSet.SettingsTabControl.ControlBox.Name = "";
            this.ParamSet.SettingsTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ParamSet.SettingsTabControl.ControlBox.MenuBox,
            this.ParamSet.SettingsTabControl.ControlBox.CloseBox});
            this.ParamSet.SettingsTabControl.Controls.Add(this.ParamSet.ColorsTabPanel);
            this.ParamSet.SettingsTabControl.Controls.Add(this.ParamSet.CrosshairTabPanel);
            resources.ApplyResources(this.ParamSet.SettingsTabControl, "SettingsTabControl");
            this.ParamSet.SettingsTabControl.Name = "SettingsTabControl";
            this.ParamSet.SettingsTabControl.ReorderTabsEnabled = true;
            this.ColorLayout.SetRowSpan(this.ParamSet.SettingsTabControl, 2);
            this.ParamSet.SettingsTabControl.SelectedTabIndex = 0;
            this.ParamSet.SettingsTabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ParamSet.SettingsTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ParamSet.ColorsTabItem,
            this.ParamSet.CrosshairTabItem});
            this.ParamSet.SettingsTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // ColorsTabPanel
            // 
            this.ParamSet.ColorsTabPanel.Controls.Add(this.AreaPanel);
            resources.ApplyResources(this.ParamSet.ColorsTabPanel, "ColorsTabPanel");
            this.ParamSet.ColorsTabPanel.Name = "ColorsTabPanel";
            this.ParamSet.ColorsTabPanel.TabItem = this.ParamSet.ColorsTabItem;
            // 
            // AreaPanel
            // 
            this.AreaPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.AreaPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.AreaPanel.Controls.Add(this.MainLayout);
            this.AreaPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.AreaPanel, "AreaPanel");
            this.AreaPanel.Name = "AreaPanel";
            this.AreaPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.AreaPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.AreaPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.AreaPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.AreaPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.AreaPanel.Style.GradientAngle = 90;
            // 
            // MainLayout
            // 
            this.MainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.MainLayout, "MainLayout");
            this.MainLayout.Controls.Add(this.NameLabel, 1, 2);
            this.MainLayout.Controls.Add(this.SinePeriodLabel, 4, 2);
            this.MainLayout.Controls.Add(this.RsiPeriodLabel, 1, 3);
            this.MainLayout.Controls.Add(this.HintLabel, 4, 3);
            this.MainLayout.Controls.Add(this.MacdLongLabel, 1, 4);
            this.MainLayout.Controls.Add(this.MacdSignalLabel, 1, 5);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel5, 4, 5);
            this.MainLayout.Controls.Add(this.ParamSet.LeftCaptionLabel6, 1, 6);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel6, 4, 6);
            this.MainLayout.Controls.Add(this.ParamSet.LeftCaptionLabel7, 1, 7);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel7, 4, 7);
            this.MainLayout.Controls.Add(this.ActionLabel, 1, 8);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel8, 4, 8);
            this.MainLayout.Controls.Add(this.ParamSet.LeftCaptionLabel9, 1, 9);
            this.MainLayout.Controls.Add(this.ParamSet.LeftColorButton2, 2, 2);
            this.MainLayout.Controls.Add(this.BackgroundBottomButton, 5, 2);
            this.MainLayout.Controls.Add(this.AreaBackgroundTopButton, 2, 3);
            this.MainLayout.Controls.Add(this.ParamSet.RightColorButton3, 5, 3);
            this.MainLayout.Controls.Add(this.ForegroundColorButton, 2, 4);
            this.MainLayout.Controls.Add(this.GridColorButton, 2, 5);
            this.MainLayout.Controls.Add(this.PrimarySeriesColorButton, 5, 5);
            this.MainLayout.Controls.Add(this.SecondColorPicker, 2, 6);
            this.MainLayout.Controls.Add(this.ParamSet.RightColorButton6, 5, 6);
            this.MainLayout.Controls.Add(this.PointsColorButton, 2, 7);
            this.MainLayout.Controls.Add(this.CriticalLevelColorButton, 5, 7);
            this.MainLayout.Controls.Add(this.FourthColorPicker, 2, 8);
            this.MainLayout.Controls.Add(this.DownLevelColorButton, 5, 8);
            this.MainLayout.Controls.Add(this.CursorLinesColorButton, 2, 9);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel4, 4, 4);
            this.MainLayout.Controls.Add(this.ParamSet.RightColorButton4, 5, 4);
            this.MainLayout.Controls.Add(this.ParamSet.RightCaptionLabel9, 4, 9);
            this.MainLayout.Controls.Add(this.ParamSet.RightColorButton9, 5, 9);
            this.MainLayout.Controls.Add(this.HeaderLabel1, 2, 1);
            this.MainLayout.Controls.Add(this.ParamSet.HeaderLabel4, 3, 1);
            this.MainLayout.Controls.Add(this.HeaderLabel2, 5, 1);
            this.MainLayout.Controls.Add(this.HeaderLabel3, 6, 1);
            this.MainLayout.Controls.Add(this.ParamSet.TransparencySlider, 6, 9);
            this.MainLayout.Name = "MainLayout";
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // SinePeriodLabel
            // 
            resources.ApplyResources(this.SinePeriodLabel, "SinePeriodLabel");
            this.SinePeriodLabel.Name = "SinePeriodLabel";
            // 
            // RsiPeriodLabel
            // 
            resources.ApplyResources(this.RsiPeriodLabel, "RsiPeriodLabel");
            this.RsiPeriodLabel.Name = "RsiPeriodLabel";
            // 
            // HintLabel
            // 
            resources.ApplyResources(this.HintLabel, "HintLabel");
            this.HintLabel.Name = "HintLabel";
            // 
            // MacdLongLabel
            // 
            resources.ApplyResources(this.MacdLongLabel, "MacdLongLabel");
            this.MacdLongLabel.Name = "MacdLongLabel";
            // 
            // MacdSignalLabel
            // 
            resources.ApplyResources(this.MacdSignalLabel, "MacdSignalLabel");
            this.MacdSignalLabel.Name = "MacdSignalLabel";
            // 
            // RightCaptionLabel5
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel5, "RightCaptionLabel5");
            this.ParamSet.RightCaptionLabel5.Name = "RightCaptionLabel5";
            // 
            // LeftCaptionLabel6
            // 
            resources.ApplyResources(this.ParamSet.LeftCaptionLabel6, "LeftCaptionLabel6");
            this.ParamSet.LeftCaptionLabel6.Name = "LeftCaptionLabel6";
            // 
            // RightCaptionLabel6
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel6, "RightCaptionLabel6");
            this.ParamSet.RightCaptionLabel6.Name = "RightCaptionLabel6";
            // 
            // LeftCaptionLabel7
            // 
            resources.ApplyResources(this.ParamSet.LeftCaptionLabel7, "LeftCaptionLabel7");
            this.ParamSet.LeftCaptionLabel7.Name = "LeftCaptionLabel7";
            // 
            // RightCaptionLabel7
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel7, "RightCaptionLabel7");
            this.ParamSet.RightCaptionLabel7.Name = "RightCaptionLabel7";
            // 
            // ActionLabel
            // 
            resources.ApplyResources(this.ActionLabel, "ActionLabel");
            this.ActionLabel.Name = "ActionLabel";
            // 
            // RightCaptionLabel8
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel8, "RightCaptionLabel8");
            this.ParamSet.RightCaptionLabel8.Name = "RightCaptionLabel8";
            // 
            // LeftCaptionLabel9
            // 
            resources.ApplyResources(this.ParamSet.LeftCaptionLabel9, "LeftCaptionLabel9");
            this.ParamSet.LeftCaptionLabel9.Name = "LeftCaptionLabel9";
            // 
            // LeftColorButton2
            // 
            this.ParamSet.LeftColorButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.LeftColorButton2, "LeftColorButton2");
            this.ParamSet.LeftColorButton2.Image = ((System.Drawing.Image)(resources.GetObject("LeftColorButton2.Image")));
            this.ParamSet.LeftColorButton2.Name = "LeftColorButton2";
            this.ParamSet.LeftColorButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ParamSet.LeftColorButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // BackgroundBottomButton
            // 
            this.BackgroundBottomButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BackgroundBottomButton, "BackgroundBottomButton");
            this.BackgroundBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("BackgroundBottomButton.Image")));
            this.BackgroundBottomButton.Name = "BackgroundBottomButton";
            this.BackgroundBottomButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.BackgroundBottomButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // AreaBackgroundTopButton
            // 
            this.AreaBackgroundTopButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.AreaBackgroundTopButton, "AreaBackgroundTopButton");
            this.AreaBackgroundTopButton.Image = ((System.Drawing.Image)(resources.GetObject("AreaBackgroundTopButton.Image")));
            this.AreaBackgroundTopButton.Name = "AreaBackgroundTopButton";
            this.AreaBackgroundTopButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.AreaBackgroundTopButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightColorButton3
            // 
            this.ParamSet.RightColorButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.RightColorButton3, "RightColorButton3");
            this.ParamSet.RightColorButton3.Image = ((System.Drawing.Image)(resources.GetObject("RightColorButton3.Image")));
            this.ParamSet.RightColorButton3.Name = "RightColorButton3";
            this.ParamSet.RightColorButton3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ParamSet.RightColorButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ForegroundColorButton
            // 
            this.ForegroundColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ForegroundColorButton, "ForegroundColorButton");
            this.ForegroundColorButton.Image = ((System.Drawing.Image)(resources.GetObject("ForegroundColorButton.Image")));
            this.ForegroundColorButton.Name = "ForegroundColorButton";
            this.ForegroundColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ForegroundColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GridColorButton
            // 
            this.GridColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.GridColorButton, "GridColorButton");
            this.GridColorButton.Image = ((System.Drawing.Image)(resources.GetObject("GridColorButton.Image")));
            this.GridColorButton.Name = "GridColorButton";
            this.GridColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.GridColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PrimarySeriesColorButton
            // 
            this.PrimarySeriesColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PrimarySeriesColorButton, "PrimarySeriesColorButton");
            this.PrimarySeriesColorButton.Image = ((System.Drawing.Image)(resources.GetObject("PrimarySeriesColorButton.Image")));
            this.PrimarySeriesColorButton.Name = "PrimarySeriesColorButton";
            this.PrimarySeriesColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.PrimarySeriesColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SecondColorPicker
            // 
            this.SecondColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SecondColorPicker, "SecondColorPicker");
            this.SecondColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("SecondColorPicker.Image")));
            this.SecondColorPicker.Name = "SecondColorPicker";
            this.SecondColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SecondColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightColorButton6
            // 
            this.ParamSet.RightColorButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.RightColorButton6, "RightColorButton6");
            this.ParamSet.RightColorButton6.Image = ((System.Drawing.Image)(resources.GetObject("RightColorButton6.Image")));
            this.ParamSet.RightColorButton6.Name = "RightColorButton6";
            this.ParamSet.RightColorButton6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ParamSet.RightColorButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PointsColorButton
            // 
            this.PointsColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PointsColorButton, "PointsColorButton");
            this.PointsColorButton.Image = ((System.Drawing.Image)(resources.GetObject("PointsColorButton.Image")));
            this.PointsColorButton.Name = "PointsColorButton";
            this.PointsColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.PointsColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CriticalLevelColorButton
            // 
            this.CriticalLevelColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CriticalLevelColorButton, "CriticalLevelColorButton");
            this.CriticalLevelColorButton.Image = ((System.Drawing.Image)(resources.GetObject("CriticalLevelColorButton.Image")));
            this.CriticalLevelColorButton.Name = "CriticalLevelColorButton";
            this.CriticalLevelColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.CriticalLevelColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FourthColorPicker
            // 
            this.FourthColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FourthColorPicker, "FourthColorPicker");
            this.FourthColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("FourthColorPicker.Image")));
            this.FourthColorPicker.Name = "FourthColorPicker";
            this.FourthColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FourthColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DownLevelColorButton
            // 
            this.DownLevelColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.DownLevelColorButton, "DownLevelColorButton");
            this.DownLevelColorButton.Image = ((System.Drawing.Image)(resources.GetObject("DownLevelColorButton.Image")));
            this.DownLevelColorButton.Name = "DownLevelColorButton";
            this.DownLevelColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.DownLevelColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CursorLinesColorButton
            // 
            this.CursorLinesColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CursorLinesColorButton, "CursorLinesColorButton");
            this.CursorLinesColorButton.Image = ((System.Drawing.Image)(resources.GetObject("CursorLinesColorButton.Image")));
            this.CursorLinesColorButton.Name = "CursorLinesColorButton";
            this.CursorLinesColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.CursorLinesColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightCaptionLabel4
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel4, "RightCaptionLabel4");
            this.ParamSet.RightCaptionLabel4.Name = "RightCaptionLabel4";
            // 
            // RightColorButton4
            // 
            this.ParamSet.RightColorButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.RightColorButton4, "RightColorButton4");
            this.ParamSet.RightColorButton4.Image = ((System.Drawing.Image)(resources.GetObject("RightColorButton4.Image")));
            this.ParamSet.RightColorButton4.Name = "RightColorButton4";
            this.ParamSet.RightColorButton4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ParamSet.RightColorButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightCaptionLabel9
            // 
            resources.ApplyResources(this.ParamSet.RightCaptionLabel9, "RightCaptionLabel9");
            this.ParamSet.RightCaptionLabel9.Name = "RightCaptionLabel9";
            // 
            // RightColorButton9
            // 
            this.ParamSet.RightColorButton9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.RightColorButton9, "RightColorButton9");
            this.ParamSet.RightColorButton9.Image = ((System.Drawing.Image)(resources.GetObject("RightColorButton9.Image")));
            this.ParamSet.RightColorButton9.Name = "RightColorButton9";
            this.ParamSet.RightColorButton9.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ParamSet.RightColorButton9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HeaderLabel1
            // 
            resources.ApplyResources(this.HeaderLabel1, "HeaderLabel1");
            this.HeaderLabel1.Name = "HeaderLabel1";
            // 
            // HeaderLabel4
            // 
            resources.ApplyResources(this.ParamSet.HeaderLabel4, "HeaderLabel4");
            this.ParamSet.HeaderLabel4.Name = "HeaderLabel4";
            // 
            // HeaderLabel2
            // 
            resources.ApplyResources(this.HeaderLabel2, "HeaderLabel2");
            this.HeaderLabel2.Name = "HeaderLabel2";
            // 
            // HeaderLabel3
            // 
            resources.ApplyResources(this.HeaderLabel3, "HeaderLabel3");
            this.HeaderLabel3.Name = "HeaderLabel3";
            // 
            // ColorsTabItem
            // 
            this.ParamSet.ColorsTabItem.AttachedControl = this.ParamSet.ColorsTabPanel;
            this.ParamSet.ColorsTabItem.GlobalItem = false;
            this.ParamSet.ColorsTabItem.Name = "ColorsTabItem";
            this.ParamSet.ColorsTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Teal;
            resources.ApplyResources(this.ParamSet.ColorsTabItem, "ColorsTabItem");
            // 
            // CrosshairTabPanel
            // 
            this.ParamSet.CrosshairTabPanel.Controls.Add(this.BackgroundPanel);
            resources.ApplyResources(this.ParamSet.CrosshairTabPanel, "CrosshairTabPanel");
            this.ParamSet.CrosshairTabPanel.Name = "CrosshairTabPanel";
            this.ParamSet.CrosshairTabPanel.TabItem = this.ParamSet.CrosshairTabItem;
            // 
            // BackgroundPanel
            // 
            this.BackgroundPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.BackgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BackgroundPanel.Controls.Add(this.CrosshairLayout);
            this.BackgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.BackgroundPanel, "BackgroundPanel");
            this.BackgroundPanel.Name = "BackgroundPanel";
            this.BackgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.BackgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.BackgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.BackgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.BackgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.BackgroundPanel.Style.GradientAngle = 90;
            // 
            // CrosshairLayout
            // 
            this.CrosshairLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.CrosshairLayout, "CrosshairLayout");
            this.CrosshairLayout.Controls.Add(this.ParamSet.CrosshairCaptionLabel2, 1, 2);
            this.CrosshairLayout.Controls.Add(this.CrosshairLabel, 1, 3);
            this.CrosshairLayout.Controls.Add(this.ParamSet.CrosshairCaptionLabel4, 1, 4);
            this.CrosshairLayout.Controls.Add(this.CrosshairColorButton, 1, 5);
            this.CrosshairLayout.Controls.Add(this.CrosshairAlphaInput, 1, 6);
            this.CrosshairLayout.Controls.Add(this.ParamSet.CrosshairCaptionLabel7, 1, 7);
            this.CrosshairLayout.Controls.Add(this.ParamSet.CrosshairCaptionLabel1, 1, 1);
            this.CrosshairLayout.Controls.Add(this.NumBarsInput, 2, 1);
            this.CrosshairLayout.Controls.Add(this.ParamSet.PeriodInput2, 2, 2);
            this.CrosshairLayout.Controls.Add(this.SinePeriodInput, 2, 3);
            this.CrosshairLayout.Controls.Add(this.ParamSet.PeriodInput4, 2, 4);
            this.CrosshairLayout.Controls.Add(this.ParamSet.PeriodInput5, 2, 5);
            this.CrosshairLayout.Controls.Add(this.ParamSet.PeriodInput6, 2, 6);
            this.CrosshairLayout.Controls.Add(this.ParamSet.PeriodInput7, 2, 7);
            this.CrosshairLayout.Name = "CrosshairLayout";
            // 
            // CrosshairCaptionLabel2
            // 
            resources.ApplyResources(this.ParamSet.CrosshairCaptionLabel2, "CrosshairCaptionLabel2");
            this.ParamSet.CrosshairCaptionLabel2.Name = "CrosshairCaptionLabel2";
            // 
            // CrosshairLabel
            // 
            resources.ApplyResources(this.CrosshairLabel, "CrosshairLabel");
            this.CrosshairLabel.Name = "CrosshairLabel";
            // 
            // CrosshairCaptionLabel4
            // 
            resources.ApplyResources(this.ParamSet.CrosshairCaptionLabel4, "CrosshairCaptionLabel4");
            this.ParamSet.CrosshairCaptionLabel4.Name = "CrosshairCaptionLabel4";
            // 
            // CrosshairColorButton
            // 
            resources.ApplyResources(this.CrosshairColorButton, "CrosshairColorButton");
            this.CrosshairColorButton.Name = "CrosshairColorButton";
            // 
            // CrosshairAlphaInput
            // 
            resources.ApplyResources(this.CrosshairAlphaInput, "CrosshairAlphaInput");
            this.CrosshairAlphaInput.Name = "CrosshairAlphaInput";
            // 
            // CrosshairCaptionLabel7
            // 
            resources.ApplyResources(this.ParamSet.CrosshairCaptionLabel7, "CrosshairCaptionLabel7");
            this.ParamSet.CrosshairCaptionLabel7.Name = "CrosshairCaptionLabel7";
            // 
            // CrosshairCaptionLabel1
            // 
            resources.ApplyResources(this.ParamSet.CrosshairCaptionLabel1, "CrosshairCaptionLabel1");
            this.ParamSet.CrosshairCaptionLabel1.Name = "CrosshairCaptionLabel1";
            // 
            // NumBarsInput
            // 
            // 
            // 
            // 
            this.NumBarsInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.NumBarsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.NumBarsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.NumBarsInput, "NumBarsInput");
            this.NumBarsInput.MinValue = 50;
            this.NumBarsInput.Name = "NumBarsInput";
            this.NumBarsInput.ShowUpDown = true;
            this.NumBarsInput.Value = 50;
            this.NumBarsInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // PeriodInput2
            // 
            // 
            // 
            // 
            this.ParamSet.PeriodInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ParamSet.PeriodInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ParamSet.PeriodInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ParamSet.PeriodInput2, "PeriodInput2");
            this.ParamSet.PeriodInput2.MaxValue = 250;
            this.ParamSet.PeriodInput2.MinValue = 2;
            this.ParamSet.PeriodInput2.Name = "PeriodInput2";
            this.ParamSet.PeriodInput2.ShowUpDown = true;
            this.ParamSet.PeriodInput2.Value = 2;
            this.ParamSet.PeriodInput2.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // SinePeriodInput
            // 
            // 
            // 
            // 
            this.SinePeriodInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.SinePeriodInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SinePeriodInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.SinePeriodInput, "SinePeriodInput");
            this.SinePeriodInput.MaxValue = 250;
            this.SinePeriodInput.MinValue = 2;
            this.SinePeriodInput.Name = "SinePeriodInput";
            this.SinePeriodInput.ShowUpDown = true;
            this.SinePeriodInput.Value = 2;
            this.SinePeriodInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // PeriodInput4
            // 
            // 
            // 
            // 
            this.ParamSet.PeriodInput4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ParamSet.PeriodInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ParamSet.PeriodInput4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ParamSet.PeriodInput4, "PeriodInput4");
            this.ParamSet.PeriodInput4.MaxValue = 250;
            this.ParamSet.PeriodInput4.MinValue = 2;
            this.ParamSet.PeriodInput4.Name = "PeriodInput4";
            this.ParamSet.PeriodInput4.ShowUpDown = true;
            this.ParamSet.PeriodInput4.Value = 2;
            this.ParamSet.PeriodInput4.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // PeriodInput5
            // 
            // 
            // 
            // 
            this.ParamSet.PeriodInput5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ParamSet.PeriodInput5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ParamSet.PeriodInput5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ParamSet.PeriodInput5, "PeriodInput5");
            this.ParamSet.PeriodInput5.MaxValue = 250;
            this.ParamSet.PeriodInput5.MinValue = 2;
            this.ParamSet.PeriodInput5.Name = "PeriodInput5";
            this.ParamSet.PeriodInput5.ShowUpDown = true;
            this.ParamSet.PeriodInput5.Value = 2;
            this.ParamSet.PeriodInput5.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // PeriodInput6
            // 
            // 
            // 
            // 
            this.ParamSet.PeriodInput6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ParamSet.PeriodInput6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ParamSet.PeriodInput6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ParamSet.PeriodInput6, "PeriodInput6");
            this.ParamSet.PeriodInput6.MaxValue = 250;
            this.ParamSet.PeriodInput6.MinValue = 2;
            this.ParamSet.PeriodInput6.Name = "PeriodInput6";
            this.ParamSet.PeriodInput6.ShowUpDown = true;
            this.ParamSet.PeriodInput6.Value = 2;
            this.ParamSet.PeriodInput6.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // PeriodInput7
            // 
            // 
            // 
            // 
            this.ParamSet.PeriodInput7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ParamSet.PeriodInput7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ParamSet.PeriodInput7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ParamSet.PeriodInput7, "PeriodInput7");
            this.ParamSet.PeriodInput7.MaxValue = 250;
            this.ParamSet.PeriodInput7.MinValue = 2;
            this.ParamSet.PeriodInput7.Name = "PeriodInput7";
            this.ParamSet.PeriodInput7.ShowUpDown = true;
            this.ParamSet.PeriodInput7.Value = 2;
            this.ParamSet.PeriodInput7.ValueChangedTrigger = DevComponents.Editors.eTriggerType.DownUp;
            // 
            // CrosshairTabItem
            // 
            this.ParamSet.CrosshairTabItem.AttachedControl = this.ParamSet.CrosshairTabPanel;
            this.ParamSet.CrosshairTabItem.GlobalItem = false;
            this.ParamSet.CrosshairTabItem.Name = "CrosshairTabItem";
            this.ParamSet.CrosshairTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Silver;
            resources.ApplyResources(this.ParamSet.CrosshairTabItem, "CrosshairTabItem");
            // 
            // DefaultsButton
            // 
            this.ParamSet.DefaultsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ParamSet.DefaultsButton, "DefaultsButton");
            this.ParamSet.DefaultsButton.Name = "DefaultsButton";
            this.ParamSet.DefaultsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ParamSet.DefaultsButton.Click += new System.EventHandler(this.OnTabSelectedIndexChanged);
            // 
            // ActionButton
            // 
            this.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ActionButton, "ActionButton");
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OkButton
            // 
            this.ParamSet.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ParamSet.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ParamSet.OkButton, "OkButton");
            this.ParamSet.OkButton.Name = "OkButton";
            this.ParamSet.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ParamSet.OkButton.Click += new System.EventHandler(this.CaptureSettings);
            // 
            // RootPanel
            // 
            this.ParamSet.RootPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.ParamSet.RootPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ParamSet.RootPanel.Controls.Add(this.ColorLayout);
            this.ParamSet.RootPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ParamSet.RootPanel, "RootPanel");
            this.ParamSet.RootPanel.Name = "RootPanel";
            this.ParamSet.RootPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ParamSet.RootPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ParamSet.RootPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ParamSet.RootPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ParamSet.RootPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ParamSet.RootPanel.Style.GradientAngle = 90;
            // 
            // TransparencySlider
            // 
            // 
            // 
            // 
            this.ParamSet.TransparencySlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ParamSet.TransparencySlider, "TransparencySlider");
            this.ParamSet.TransparencySlider.LabelVisible = false;
            this.ParamSet.TransparencySlider.Maximum = 255;
            this.ParamSet.TransparencySlider.Name = "TransparencySlider";
            this.ParamSet.TransparencySlider.Step = 16;
            this.ParamSet.TransparencySlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ParamSet.TransparencySlider.Value = 0;
            // 
            // ChartSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ParamSet.RootPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartSettingsForm";
            this.Shown += new System.EventHandler(this.RestoreFormSize);
            this.ColorLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.SettingsTabControl)).EndInit();
            this.ParamSet.SettingsTabControl.ResumeLayout(false);
            this.ParamSet.ColorsTabPanel.ResumeLayout(false);
            this.AreaPanel.ResumeLayout(false);
            this.MainLayout.ResumeLayout(false);
            this.MainLayout.PerformLayout();
            this.ParamSet.CrosshairTabPanel.ResumeLayout(false);
            this.BackgroundPanel.ResumeLayout(false);
            this.CrosshairLayout.ResumeLayout(false);
            this.CrosshairLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumBarsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SinePeriodInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParamSet.PeriodInput7)).EndInit();
            this.ParamSet.RootPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
