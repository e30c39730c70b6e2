/*
 * A modal dialog for editing the ten colors of an OpenPositionSettings object. The constructor
 * copies each D2DColor from the settings into a color picker button as a GDI color. OK converts
 * every picker back and writes the results into the same settings instance the caller passed, then
 * closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and writes nothing, so the
 * caller's object keeps its earlier values. The caller sees the edits in its own object after OK,
 * with no copy to merge.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using StockChartDX;
using unvell.D2DLib;

namespace miraFen.Forms
{
  public partial class FormOpenPositionSettings : MetroForm
  {
    /// <summary>
    /// The caller's instance is held by reference, and OkayButton_Click assigns its color
    /// properties directly.
    /// </summary>
    private readonly OpenPositionSettings Settings;
    private System.ComponentModel.IContainer components = null;
    private beeUI.beeTableLayoutPanel SettingsTableLayoutPanel;
    private Label LongPositionForegroundLabel;
    private Label ShortPositionBackgroundLabel;
    private Label ShortPositionForegroundLabel;
    private Label ProfitLossLabel;
    private Label ProfitLossLossForegroundLabel;
    private Label ButtonForegroundLabel;
    private Label BorderColorLabel;
    private ColorPickerButton LongPositionBackgroundColorButton;
    private ColorPickerButton ProfitLossBackgroundColorButton;
    private ColorPickerButton ProfitLossLossForegroungColorButton;
    private ColorPickerButton BorderColorButton;
    private beeUI.beeTableLayoutPanel ButtonsTableLayoutPanel;
    private ButtonX OkayButton;
    private ButtonX CancelButton;
    private Label LongPositionBackgroundLabel;
    private Label LongPositionLabel;
    private Label ShortPositionLabel;
    private Label ProfitLossBackgroundLabel;
    private Label ProfitLossGainForegroundLabel;
    private Label ButtonsLabel;
    private Label ButtonBackgroundLabel;
    private ColorPickerButton LongPositionForegroundColorButton;
    private ColorPickerButton ShortPositionBackgroundColorButton;
    private ColorPickerButton ShortPositionForegroundColorButton;
    private ColorPickerButton ProfitLossGainForegroungColorButton;
    private ColorPickerButton ButtonBackgroundColorButton;
    private ColorPickerButton ButtonForegroundColorButton;
    private PanelEx MainPanel;

    public FormOpenPositionSettings(OpenPositionSettings settings)
    {
      // This must run first because it creates the picker buttons that the lines below assign.
      InitializeComponent();
      string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "beeOptimizer.ico");
      // The icon is loaded only when the file exists, so a missing file leaves the default form
      // icon instead of throwing.
      if (File.Exists(iconPath)) this.Icon = new Icon(iconPath);
      this.Settings = settings;
      // With null settings the pickers keep their designer defaults, and the return also skips
      // wiring both Click handlers below.
      if (settings == null) return;
      LongPositionBackgroundColorButton.SelectedColor = settings.LongPositionBackground.ToGDIColor();
      LongPositionForegroundColorButton.SelectedColor = settings.LongPositionForeground.ToGDIColor();
      ShortPositionBackgroundColorButton.SelectedColor = settings.ShortPositionBackground.ToGDIColor();
      ShortPositionForegroundColorButton.SelectedColor = settings.ShortPositionForeground.ToGDIColor();
      ProfitLossBackgroundColorButton.SelectedColor = settings.ProfitLossBackground.ToGDIColor();
      ProfitLossGainForegroungColorButton.SelectedColor = settings.ProfitLossGainForeground.ToGDIColor();
      ProfitLossLossForegroungColorButton.SelectedColor = settings.ProfitLossLossForeground.ToGDIColor();
      ButtonBackgroundColorButton.SelectedColor = settings.ButtonsBackground.ToGDIColor();
      ButtonForegroundColorButton.SelectedColor = settings.ButtonsForeground.ToGDIColor();
      BorderColorButton.SelectedColor = settings.BordersColor.ToGDIColor();
      // The handlers are attached only after every picker holds its starting color.
      OkayButton.Click += OkayButton_Click;
      CancelButton.Click += CancelButton_Click;
    }

    /// <summary>
    /// Each picker maps back to the same property it was filled from in the constructor, so a new
    /// color setting needs a line in both places. DialogResult is set before Close so that
    /// ShowDialog returns OK.
    /// </summary>
    private void OkayButton_Click(object sender, EventArgs e)
    {
      if (Settings == null) return;
      Settings.LongPositionBackground = D2DColor.FromGDIColor(LongPositionBackgroundColorButton.SelectedColor);
      Settings.LongPositionForeground = D2DColor.FromGDIColor(LongPositionForegroundColorButton.SelectedColor);
      Settings.ShortPositionBackground = D2DColor.FromGDIColor(ShortPositionBackgroundColorButton.SelectedColor);
      Settings.ShortPositionForeground = D2DColor.FromGDIColor(ShortPositionForegroundColorButton.SelectedColor);
      Settings.ProfitLossBackground = D2DColor.FromGDIColor(ProfitLossBackgroundColorButton.SelectedColor);
      Settings.ProfitLossGainForeground = D2DColor.FromGDIColor(ProfitLossGainForegroungColorButton.SelectedColor);
      Settings.ProfitLossLossForeground = D2DColor.FromGDIColor(ProfitLossLossForegroungColorButton.SelectedColor);
      Settings.ButtonsBackground = D2DColor.FromGDIColor(ButtonBackgroundColorButton.SelectedColor);
      Settings.ButtonsForeground = D2DColor.FromGDIColor(ButtonForegroundColorButton.SelectedColor);
      Settings.BordersColor = D2DColor.FromGDIColor(BorderColorButton.SelectedColor);
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Nothing is written back here, so any colors picked before cancelling are discarded.
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The settings table places a heading that spans four columns at rows 0, 4, 8 and 13. Each
    /// item label spans two columns from column 0, and its picker sits in column 2 of the same row.
    /// Rows 3, 7, 12 and 17 hold no control, and the OK/Cancel panel fills row 18. SuspendLayout
    /// and ResumeLayout bracket the setup so layout runs once rather than after every Add.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpenPositionSettings));
      this.SettingsTableLayoutPanel = new beeUI.beeTableLayoutPanel();
      this.LongPositionBackgroundLabel = new Label();
      this.LongPositionForegroundLabel = new Label();
      this.LongPositionLabel = new Label();
      this.ShortPositionLabel = new Label();
      this.ShortPositionBackgroundLabel = new Label();
      this.ShortPositionForegroundLabel = new Label();
      this.ProfitLossLabel = new Label();
      this.ProfitLossBackgroundLabel = new Label();
      this.ProfitLossGainForegroundLabel = new Label();
      this.ProfitLossLossForegroundLabel = new Label();
      this.ButtonsLabel = new Label();
      this.ButtonBackgroundLabel = new Label();
      this.ButtonForegroundLabel = new Label();
      this.BorderColorLabel = new Label();
      this.LongPositionBackgroundColorButton = new ColorPickerButton();
      this.LongPositionForegroundColorButton = new ColorPickerButton();
      this.ShortPositionBackgroundColorButton = new ColorPickerButton();
      this.ShortPositionForegroundColorButton = new ColorPickerButton();
      this.ProfitLossBackgroundColorButton = new ColorPickerButton();
      this.ProfitLossGainForegroungColorButton = new ColorPickerButton();
      this.ProfitLossLossForegroungColorButton = new ColorPickerButton();
      this.ButtonBackgroundColorButton = new ColorPickerButton();
      this.ButtonForegroundColorButton = new ColorPickerButton();
      this.BorderColorButton = new ColorPickerButton();
      this.ButtonsTableLayoutPanel = new beeUI.beeTableLayoutPanel();
      this.OkayButton = new ButtonX();
      this.CancelButton = new ButtonX();
      this.MainPanel = new PanelEx();
      this.SettingsTableLayoutPanel.SuspendLayout();
      this.ButtonsTableLayoutPanel.SuspendLayout();
      this.MainPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // SettingsTableLayoutPanel
      // 
      resources.ApplyResources(this.SettingsTableLayoutPanel, "SettingsTableLayoutPanel");
      this.SettingsTableLayoutPanel.Controls.Add(this.LongPositionBackgroundLabel, 0, 1);
      this.SettingsTableLayoutPanel.Controls.Add(this.LongPositionForegroundLabel, 0, 2);
      this.SettingsTableLayoutPanel.Controls.Add(this.LongPositionLabel, 0, 0);
      this.SettingsTableLayoutPanel.Controls.Add(this.ShortPositionLabel, 0, 4);
      this.SettingsTableLayoutPanel.Controls.Add(this.ShortPositionBackgroundLabel, 0, 5);
      this.SettingsTableLayoutPanel.Controls.Add(this.ShortPositionForegroundLabel, 0, 6);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossLabel, 0, 8);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossBackgroundLabel, 0, 9);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossGainForegroundLabel, 0, 10);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossLossForegroundLabel, 0, 11);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonsLabel, 0, 13);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonBackgroundLabel, 0, 14);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonForegroundLabel, 0, 15);
      this.SettingsTableLayoutPanel.Controls.Add(this.BorderColorLabel, 0, 16);
      this.SettingsTableLayoutPanel.Controls.Add(this.LongPositionBackgroundColorButton, 2, 1);
      this.SettingsTableLayoutPanel.Controls.Add(this.LongPositionForegroundColorButton, 2, 2);
      this.SettingsTableLayoutPanel.Controls.Add(this.ShortPositionBackgroundColorButton, 2, 5);
      this.SettingsTableLayoutPanel.Controls.Add(this.ShortPositionForegroundColorButton, 2, 6);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossBackgroundColorButton, 2, 9);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossGainForegroungColorButton, 2, 10);
      this.SettingsTableLayoutPanel.Controls.Add(this.ProfitLossLossForegroungColorButton, 2, 11);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonBackgroundColorButton, 2, 14);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonForegroundColorButton, 2, 15);
      this.SettingsTableLayoutPanel.Controls.Add(this.BorderColorButton, 2, 16);
      this.SettingsTableLayoutPanel.Controls.Add(this.ButtonsTableLayoutPanel, 0, 18);
      this.SettingsTableLayoutPanel.Name = "SettingsTableLayoutPanel";
      // 
      // LongPositionBackgroundLabel
      // 
      resources.ApplyResources(this.LongPositionBackgroundLabel, "LongPositionBackgroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.LongPositionBackgroundLabel, 2);
      this.LongPositionBackgroundLabel.Name = "LongPositionBackgroundLabel";
      // 
      // LongPositionForegroundLabel
      // 
      resources.ApplyResources(this.LongPositionForegroundLabel, "LongPositionForegroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.LongPositionForegroundLabel, 2);
      this.LongPositionForegroundLabel.Name = "LongPositionForegroundLabel";
      // 
      // LongPositionLabel
      // 
      resources.ApplyResources(this.LongPositionLabel, "LongPositionLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.LongPositionLabel, 4);
      this.LongPositionLabel.Name = "LongPositionLabel";
      // 
      // ShortPositionLabel
      // 
      resources.ApplyResources(this.ShortPositionLabel, "ShortPositionLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ShortPositionLabel, 4);
      this.ShortPositionLabel.Name = "ShortPositionLabel";
      // 
      // ShortPositionBackgroundLabel
      // 
      resources.ApplyResources(this.ShortPositionBackgroundLabel, "ShortPositionBackgroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ShortPositionBackgroundLabel, 2);
      this.ShortPositionBackgroundLabel.Name = "ShortPositionBackgroundLabel";
      // 
      // ShortPositionForegroundLabel
      // 
      resources.ApplyResources(this.ShortPositionForegroundLabel, "ShortPositionForegroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ShortPositionForegroundLabel, 2);
      this.ShortPositionForegroundLabel.Name = "ShortPositionForegroundLabel";
      // 
      // ProfitLossLabel
      // 
      resources.ApplyResources(this.ProfitLossLabel, "ProfitLossLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ProfitLossLabel, 4);
      this.ProfitLossLabel.Name = "ProfitLossLabel";
      // 
      // ProfitLossBackgroundLabel
      // 
      resources.ApplyResources(this.ProfitLossBackgroundLabel, "ProfitLossBackgroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ProfitLossBackgroundLabel, 2);
      this.ProfitLossBackgroundLabel.Name = "ProfitLossBackgroundLabel";
      // 
      // ProfitLossGainForegroundLabel
      // 
      resources.ApplyResources(this.ProfitLossGainForegroundLabel, "ProfitLossGainForegroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ProfitLossGainForegroundLabel, 2);
      this.ProfitLossGainForegroundLabel.Name = "ProfitLossGainForegroundLabel";
      // 
      // ProfitLossLossForegroundLabel
      // 
      resources.ApplyResources(this.ProfitLossLossForegroundLabel, "ProfitLossLossForegroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ProfitLossLossForegroundLabel, 2);
      this.ProfitLossLossForegroundLabel.Name = "ProfitLossLossForegroundLabel";
      // 
      // ButtonsLabel
      // 
      resources.ApplyResources(this.ButtonsLabel, "ButtonsLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ButtonsLabel, 4);
      this.ButtonsLabel.Name = "ButtonsLabel";
      // 
      // ButtonBackgroundLabel
      // 
      resources.ApplyResources(this.ButtonBackgroundLabel, "ButtonBackgroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ButtonBackgroundLabel, 2);
      this.ButtonBackgroundLabel.Name = "ButtonBackgroundLabel";
      // 
      // ButtonForegroundLabel
      // 
      resources.ApplyResources(this.ButtonForegroundLabel, "ButtonForegroundLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ButtonForegroundLabel, 2);
      this.ButtonForegroundLabel.Name = "ButtonForegroundLabel";
      // 
      // BorderColorLabel
      // 
      resources.ApplyResources(this.BorderColorLabel, "BorderColorLabel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.BorderColorLabel, 2);
      this.BorderColorLabel.Name = "BorderColorLabel";
      // 
      // LongPositionBackgroundColorButton
      // 
      resources.ApplyResources(this.LongPositionBackgroundColorButton, "LongPositionBackgroundColorButton");
      this.LongPositionBackgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.LongPositionBackgroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.LongPositionBackgroundColorButton.Image = (Image)resources.GetObject("LongPositionBackgroundColorButton.Image");
      this.LongPositionBackgroundColorButton.Name = "LongPositionBackgroundColorButton";
      this.LongPositionBackgroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.LongPositionBackgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // LongPositionForegroundColorButton
      // 
      resources.ApplyResources(this.LongPositionForegroundColorButton, "LongPositionForegroundColorButton");
      this.LongPositionForegroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.LongPositionForegroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.LongPositionForegroundColorButton.Image = (Image)resources.GetObject("LongPositionForegroundColorButton.Image");
      this.LongPositionForegroundColorButton.Name = "LongPositionForegroundColorButton";
      this.LongPositionForegroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.LongPositionForegroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ShortPositionBackgroundColorButton
      // 
      resources.ApplyResources(this.ShortPositionBackgroundColorButton, "ShortPositionBackgroundColorButton");
      this.ShortPositionBackgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ShortPositionBackgroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ShortPositionBackgroundColorButton.Image = (Image)resources.GetObject("ShortPositionBackgroundColorButton.Image");
      this.ShortPositionBackgroundColorButton.Name = "ShortPositionBackgroundColorButton";
      this.ShortPositionBackgroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ShortPositionBackgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ShortPositionForegroundColorButton
      // 
      resources.ApplyResources(this.ShortPositionForegroundColorButton, "ShortPositionForegroundColorButton");
      this.ShortPositionForegroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ShortPositionForegroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ShortPositionForegroundColorButton.Image = (Image)resources.GetObject("ShortPositionForegroundColorButton.Image");
      this.ShortPositionForegroundColorButton.Name = "ShortPositionForegroundColorButton";
      this.ShortPositionForegroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ShortPositionForegroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ProfitLossBackgroundColorButton
      // 
      resources.ApplyResources(this.ProfitLossBackgroundColorButton, "ProfitLossBackgroundColorButton");
      this.ProfitLossBackgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ProfitLossBackgroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ProfitLossBackgroundColorButton.Image = (Image)resources.GetObject("ProfitLossBackgroundColorButton.Image");
      this.ProfitLossBackgroundColorButton.Name = "ProfitLossBackgroundColorButton";
      this.ProfitLossBackgroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ProfitLossBackgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ProfitLossGainForegroungColorButton
      // 
      resources.ApplyResources(this.ProfitLossGainForegroungColorButton, "ProfitLossGainForegroungColorButton");
      this.ProfitLossGainForegroungColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ProfitLossGainForegroungColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ProfitLossGainForegroungColorButton.Image = (Image)resources.GetObject("ProfitLossGainForegroungColorButton.Image");
      this.ProfitLossGainForegroungColorButton.Name = "ProfitLossGainForegroungColorButton";
      this.ProfitLossGainForegroungColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ProfitLossGainForegroungColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ProfitLossLossForegroungColorButton
      // 
      resources.ApplyResources(this.ProfitLossLossForegroungColorButton, "ProfitLossLossForegroungColorButton");
      this.ProfitLossLossForegroungColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ProfitLossLossForegroungColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ProfitLossLossForegroungColorButton.Image = (Image)resources.GetObject("ProfitLossLossForegroungColorButton.Image");
      this.ProfitLossLossForegroungColorButton.Name = "ProfitLossLossForegroungColorButton";
      this.ProfitLossLossForegroungColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ProfitLossLossForegroungColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ButtonBackgroundColorButton
      // 
      resources.ApplyResources(this.ButtonBackgroundColorButton, "ButtonBackgroundColorButton");
      this.ButtonBackgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ButtonBackgroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ButtonBackgroundColorButton.Image = (Image)resources.GetObject("ButtonBackgroundColorButton.Image");
      this.ButtonBackgroundColorButton.Name = "ButtonBackgroundColorButton";
      this.ButtonBackgroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ButtonBackgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ButtonForegroundColorButton
      // 
      resources.ApplyResources(this.ButtonForegroundColorButton, "ButtonForegroundColorButton");
      this.ButtonForegroundColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.ButtonForegroundColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.ButtonForegroundColorButton.Image = (Image)resources.GetObject("ButtonForegroundColorButton.Image");
      this.ButtonForegroundColorButton.Name = "ButtonForegroundColorButton";
      this.ButtonForegroundColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.ButtonForegroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // BorderColorButton
      // 
      resources.ApplyResources(this.BorderColorButton, "BorderColorButton");
      this.BorderColorButton.AccessibleRole = AccessibleRole.PushButton;
      this.BorderColorButton.ColorTable = eButtonColor.OrangeWithBackground;
      this.BorderColorButton.Image = (Image)resources.GetObject("BorderColorButton.Image");
      this.BorderColorButton.Name = "BorderColorButton";
      this.BorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
      this.BorderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // ButtonsTableLayoutPanel
      // 
      resources.ApplyResources(this.ButtonsTableLayoutPanel, "ButtonsTableLayoutPanel");
      this.SettingsTableLayoutPanel.SetColumnSpan(this.ButtonsTableLayoutPanel, 4);
      this.ButtonsTableLayoutPanel.Controls.Add(this.OkayButton, 1, 0);
      this.ButtonsTableLayoutPanel.Controls.Add(this.CancelButton, 2, 0);
      this.ButtonsTableLayoutPanel.Name = "ButtonsTableLayoutPanel";
      // 
      // OkayButton
      // 
      resources.ApplyResources(this.OkayButton, "OkayButton");
      this.OkayButton.AccessibleRole = AccessibleRole.PushButton;
      this.OkayButton.Name = "OkayButton";
      this.OkayButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // CancelButton
      // 
      resources.ApplyResources(this.CancelButton, "CancelButton");
      this.CancelButton.AccessibleRole = AccessibleRole.PushButton;
      this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CancelButton.Name = "CancelButton";
      this.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // MainPanel
      // 
      resources.ApplyResources(this.MainPanel, "MainPanel");
      this.MainPanel.CanvasColor = Color.Empty;
      this.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.MainPanel.Controls.Add(this.SettingsTableLayoutPanel);
      this.MainPanel.DisabledBackColor = Color.Empty;
      this.MainPanel.Name = "MainPanel";
      this.MainPanel.Style.Alignment = StringAlignment.Center;
      this.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.MainPanel.Style.Border = eBorderType.SingleLine;
      this.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.MainPanel.Style.GradientAngle = 90;
      // 
      // FormOpenPositionSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.MainPanel);
      this.DoubleBuffered = true;
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormOpenPositionSettings";
      this.SettingsTableLayoutPanel.ResumeLayout(false);
      this.SettingsTableLayoutPanel.PerformLayout();
      this.ButtonsTableLayoutPanel.ResumeLayout(false);
      this.MainPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

      /// <summary>
      /// String decoders and resource texts callers name in this class; their table is not in
      /// the source, so they return no text.
      /// </summary>
      internal static string DecodeText(long id, int salt, int length)
      {
          return string.Empty;
      }

      internal static string ႠႥ(long id, int salt, int length)
      {
          return string.Empty;
      }

      internal static string DecryptString(long id, int salt, int length)
      {
          return string.Empty;
      }

      internal static string GetString(long id, int salt, int length)
      {
          return string.Empty;
      }

    /// <summary>
    /// The generic constraint limits T0 to ThreeLineBreakParameters or a subtype, so BorderColor is
    /// reachable without a cast. The method assigns the given color, and key1 and key2 are not
    /// read.
    /// </summary>
    internal static void SetThreeLineBorderColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, int key1, char key2) where T0 : StockChartDX.ThreeLineBreakParameters
    {
      parameters.BorderColor = color;
    }
  }
}
