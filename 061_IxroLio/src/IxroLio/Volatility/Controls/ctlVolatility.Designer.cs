using System.ComponentModel;

namespace IxroLio.Volatility.Controls
{
  public partial class ctlVolatility
  {
    private System.ComponentModel.IContainer components = null;

    private DevComponents.DotNetBar.SuperTabControl tabControl;

    private DevComponents.DotNetBar.SuperTabControlPanel panelImpliedVsHistorical;

    private DevComponents.DotNetBar.SuperTabItem tabImpliedVsHistorical;

    private DevComponents.DotNetBar.SuperTabControlPanel panelImpliedStandard;

    private DevComponents.DotNetBar.SuperTabItem tabImpliedStandard;

    private DevComponents.DotNetBar.SuperTabControlPanel panelSkew;

    private DevComponents.DotNetBar.SuperTabItem tabSkew;

    private DevComponents.DotNetBar.SuperTabControlPanel panelSkewByStrike;

    private DevComponents.DotNetBar.SuperTabItem tabSkewByStrike;

    private DevComponents.DotNetBar.SuperTabControlPanel panelVolatilityCone;

    private DevComponents.DotNetBar.SuperTabItem tabVolatilityCone;

    private DevComponents.DotNetBar.SuperTabControlPanel panelVegaInOut;

    private DevComponents.DotNetBar.SuperTabItem tabVegaInOut;

    private DevComponents.DotNetBar.SuperTabControlPanel panelRealTime;

    private DevComponents.DotNetBar.SuperTabItem tabRealTime;

    private DevComponents.DotNetBar.SuperTabControlPanel panelSpare;

    private DevComponents.DotNetBar.PanelEx panelEx;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlVolatility));
      this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
      this.panelSkewByStrike = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabSkewByStrike = new DevComponents.DotNetBar.SuperTabItem();
      this.panelImpliedVsHistorical = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabImpliedVsHistorical = new DevComponents.DotNetBar.SuperTabItem();
      this.panelRealTime = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabRealTime = new DevComponents.DotNetBar.SuperTabItem();
      this.panelVegaInOut = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabVegaInOut = new DevComponents.DotNetBar.SuperTabItem();
      this.panelVolatilityCone = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabVolatilityCone = new DevComponents.DotNetBar.SuperTabItem();
      this.panelSkew = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabSkew = new DevComponents.DotNetBar.SuperTabItem();
      this.panelImpliedStandard = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.tabImpliedStandard = new DevComponents.DotNetBar.SuperTabItem();
      this.panelSpare = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.panelEx = new DevComponents.DotNetBar.PanelEx();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.panelEx.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.ControlBox.Category = resources.GetString("tabControl.ControlBox.Category");
      this.tabControl.ControlBox.CloseBox.Category = resources.GetString("tabControl.ControlBox.CloseBox.Category");
      this.tabControl.ControlBox.CloseBox.CommandParameter = resources.GetObject("tabControl.ControlBox.CloseBox.CommandParameter");
      this.tabControl.ControlBox.CloseBox.Description = resources.GetString("tabControl.ControlBox.CloseBox.Description");
      this.tabControl.ControlBox.CloseBox.Name = "";
      this.tabControl.ControlBox.CloseBox.Tag = resources.GetObject("tabControl.ControlBox.CloseBox.Tag");
      this.tabControl.ControlBox.CloseBox.Text = resources.GetString("tabControl.ControlBox.CloseBox.Text");
      this.tabControl.ControlBox.CloseBox.Tooltip = resources.GetString("tabControl.ControlBox.CloseBox.Tooltip");
      this.tabControl.ControlBox.CommandParameter = resources.GetObject("tabControl.ControlBox.CommandParameter");
      this.tabControl.ControlBox.Description = resources.GetString("tabControl.ControlBox.Description");
      this.tabControl.ControlBox.MenuBox.Category = resources.GetString("tabControl.ControlBox.MenuBox.Category");
      this.tabControl.ControlBox.MenuBox.CommandParameter = resources.GetObject("tabControl.ControlBox.MenuBox.CommandParameter");
      this.tabControl.ControlBox.MenuBox.Description = resources.GetString("tabControl.ControlBox.MenuBox.Description");
      this.tabControl.ControlBox.MenuBox.Name = "";
      this.tabControl.ControlBox.MenuBox.Tag = resources.GetObject("tabControl.ControlBox.MenuBox.Tag");
      this.tabControl.ControlBox.MenuBox.Text = resources.GetString("tabControl.ControlBox.MenuBox.Text");
      this.tabControl.ControlBox.MenuBox.Tooltip = resources.GetString("tabControl.ControlBox.MenuBox.Tooltip");
      this.tabControl.ControlBox.Name = "";
      this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
      this.tabControl.ControlBox.Tag = resources.GetObject("tabControl.ControlBox.Tag");
      this.tabControl.ControlBox.Text = resources.GetString("tabControl.ControlBox.Text");
      this.tabControl.ControlBox.Tooltip = resources.GetString("tabControl.ControlBox.Tooltip");
      this.tabControl.Controls.Add(this.panelImpliedVsHistorical);
      this.tabControl.Controls.Add(this.panelSkewByStrike);
      this.tabControl.Controls.Add(this.panelRealTime);
      this.tabControl.Controls.Add(this.panelVegaInOut);
      this.tabControl.Controls.Add(this.panelVolatilityCone);
      this.tabControl.Controls.Add(this.panelSkew);
      this.tabControl.Controls.Add(this.panelImpliedStandard);
      this.tabControl.Controls.Add(this.panelSpare);
      this.tabControl.Name = "tabControl";
      this.tabControl.ReorderTabsEnabled = true;
      this.tabControl.SelectedTabIndex = 0;
      this.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
      this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabImpliedVsHistorical,
            this.tabImpliedStandard,
            this.tabSkew,
            this.tabSkewByStrike,
            this.tabVolatilityCone,
            this.tabVegaInOut,
            this.tabRealTime});
      this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
      // 
      // panelSkewByStrike
      // 
      resources.ApplyResources(this.panelSkewByStrike, "panelSkewByStrike");
      this.panelSkewByStrike.Name = "panelSkewByStrike";
      this.panelSkewByStrike.TabItem = this.tabSkewByStrike;
      // 
      // tabSkewByStrike
      // 
      this.tabSkewByStrike.AttachedControl = this.panelSkewByStrike;
      resources.ApplyResources(this.tabSkewByStrike, "tabSkewByStrike");
      this.tabSkewByStrike.GlobalItem = false;
      this.tabSkewByStrike.Name = "tabSkewByStrike";
      this.tabSkewByStrike.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
      // 
      // panelImpliedVsHistorical
      // 
      resources.ApplyResources(this.panelImpliedVsHistorical, "panelImpliedVsHistorical");
      this.panelImpliedVsHistorical.Name = "panelImpliedVsHistorical";
      this.panelImpliedVsHistorical.TabItem = this.tabImpliedVsHistorical;
      // 
      // tabImpliedVsHistorical
      // 
      this.tabImpliedVsHistorical.AttachedControl = this.panelImpliedVsHistorical;
      resources.ApplyResources(this.tabImpliedVsHistorical, "tabImpliedVsHistorical");
      this.tabImpliedVsHistorical.GlobalItem = false;
      this.tabImpliedVsHistorical.Name = "tabImpliedVsHistorical";
      this.tabImpliedVsHistorical.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
      // 
      // panelRealTime
      // 
      resources.ApplyResources(this.panelRealTime, "panelRealTime");
      this.panelRealTime.Name = "panelRealTime";
      this.panelRealTime.TabItem = this.tabRealTime;
      // 
      // tabRealTime
      // 
      this.tabRealTime.AttachedControl = this.panelRealTime;
      resources.ApplyResources(this.tabRealTime, "tabRealTime");
      this.tabRealTime.GlobalItem = false;
      this.tabRealTime.Name = "tabRealTime";
      this.tabRealTime.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
      // 
      // panelVegaInOut
      // 
      resources.ApplyResources(this.panelVegaInOut, "panelVegaInOut");
      this.panelVegaInOut.Name = "panelVegaInOut";
      this.panelVegaInOut.TabItem = this.tabVegaInOut;
      // 
      // tabVegaInOut
      // 
      this.tabVegaInOut.AttachedControl = this.panelVegaInOut;
      resources.ApplyResources(this.tabVegaInOut, "tabVegaInOut");
      this.tabVegaInOut.GlobalItem = false;
      this.tabVegaInOut.Name = "tabVegaInOut";
      this.tabVegaInOut.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
      // 
      // panelVolatilityCone
      // 
      resources.ApplyResources(this.panelVolatilityCone, "panelVolatilityCone");
      this.panelVolatilityCone.Name = "panelVolatilityCone";
      this.panelVolatilityCone.TabItem = this.tabVolatilityCone;
      // 
      // tabVolatilityCone
      // 
      this.tabVolatilityCone.AttachedControl = this.panelVolatilityCone;
      resources.ApplyResources(this.tabVolatilityCone, "tabVolatilityCone");
      this.tabVolatilityCone.GlobalItem = false;
      this.tabVolatilityCone.Name = "tabVolatilityCone";
      this.tabVolatilityCone.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
      // 
      // panelSkew
      // 
      resources.ApplyResources(this.panelSkew, "panelSkew");
      this.panelSkew.Name = "panelSkew";
      this.panelSkew.TabItem = this.tabSkew;
      // 
      // tabSkew
      // 
      this.tabSkew.AttachedControl = this.panelSkew;
      resources.ApplyResources(this.tabSkew, "tabSkew");
      this.tabSkew.GlobalItem = false;
      this.tabSkew.Name = "tabSkew";
      this.tabSkew.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
      // 
      // panelImpliedStandard
      // 
      resources.ApplyResources(this.panelImpliedStandard, "panelImpliedStandard");
      this.panelImpliedStandard.Name = "panelImpliedStandard";
      this.panelImpliedStandard.TabItem = this.tabImpliedStandard;
      // 
      // tabImpliedStandard
      // 
      this.tabImpliedStandard.AttachedControl = this.panelImpliedStandard;
      resources.ApplyResources(this.tabImpliedStandard, "tabImpliedStandard");
      this.tabImpliedStandard.GlobalItem = false;
      this.tabImpliedStandard.Name = "tabImpliedStandard";
      this.tabImpliedStandard.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
      // 
      // panelSpare
      // 
      resources.ApplyResources(this.panelSpare, "panelSpare");
      this.panelSpare.Name = "panelSpare";
      // 
      // panelEx
      // 
      resources.ApplyResources(this.panelEx, "panelEx");
      this.panelEx.CanvasColor = System.Drawing.Color.Empty;
      this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx.Controls.Add(this.tabControl);
      this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelEx.Name = "panelEx";
      this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx.Style.GradientAngle = 90;
      // 
      // ctlVolatility
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelEx);
      this.Name = "ctlVolatility";
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.panelEx.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
