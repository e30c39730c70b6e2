using IxroLio.Chain.Controls;
using System;

namespace IxroLio.Chain.Forms
{
  partial class frmWhatIfPlanner
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWhatIfPlanner));
      this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnShowQuickComparison = new DevComponents.DotNetBar.ButtonItem();
      this.ctlWhatIfPlanner = new global::IxroLio.Chain.Controls.ctlWhatIfPlanner();
      this.bar = new DevComponents.DotNetBar.Bar();
      this.tlpMain = new beeUI.beeTableLayoutPanel();
      this.labelPlaceholder = new System.Windows.Forms.Label();
      this.panelEx = new DevComponents.DotNetBar.PanelEx();
      ((System.ComponentModel.ISupportInitialize)(this.bar)).BeginInit();
      this.bar.SuspendLayout();
      this.tlpMain.SuspendLayout();
      this.panelEx.SuspendLayout();
      this.SuspendLayout();
      // 
      // ribbonControl
      // 
      resources.ApplyResources(this.ribbonControl, "ribbonControl");
      this.ribbonControl.BackColor = System.Drawing.Color.White;
      // 
      // 
      // 
      this.ribbonControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.ribbonControl.CanCustomize = false;
      this.ribbonControl.CaptionVisible = true;
      this.ribbonControl.EnableQatPlacement = false;
      this.ribbonControl.ForeColor = System.Drawing.Color.Black;
      this.ribbonControl.Images = this.imageList;
      this.ribbonControl.ImagesLarge = this.imageList;
      this.ribbonControl.ImagesMedium = this.imageList;
      this.ribbonControl.KeyTipsFont = new System.Drawing.Font("", 7F);
      this.ribbonControl.Name = "ribbonControl";
      this.ribbonControl.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowQuickComparison});
      this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.ribbonControl.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl.SystemText.MaximizeRibbonText");
      this.ribbonControl.SystemText.NormalizeRibbonText = resources.GetString("ribbonControl.SystemText.NormalizeRibbonText");
      this.ribbonControl.SystemText.QATAddItemText = resources.GetString("ribbonControl.SystemText.QATAddItemText");
      this.ribbonControl.SystemText.QATCustomizeMenuLabel = resources.GetString("ribbonControl.SystemText.QATCustomizeMenuLabel");
      this.ribbonControl.SystemText.QATCustomizeText = resources.GetString("ribbonControl.SystemText.QATCustomizeText");
      this.ribbonControl.SystemText.QATDialogAddButton = resources.GetString("ribbonControl.SystemText.QATDialogAddButton");
      this.ribbonControl.SystemText.QATDialogCancelButton = resources.GetString("ribbonControl.SystemText.QATDialogCancelButton");
      this.ribbonControl.SystemText.QATDialogCaption = resources.GetString("ribbonControl.SystemText.QATDialogCaption");
      this.ribbonControl.SystemText.QATDialogCategoriesLabel = resources.GetString("ribbonControl.SystemText.QATDialogCategoriesLabel");
      this.ribbonControl.SystemText.QATDialogOkButton = resources.GetString("ribbonControl.SystemText.QATDialogOkButton");
      this.ribbonControl.SystemText.QATDialogPlacementCheckbox = resources.GetString("ribbonControl.SystemText.QATDialogPlacementCheckbox");
      this.ribbonControl.SystemText.QATDialogRemoveButton = resources.GetString("ribbonControl.SystemText.QATDialogRemoveButton");
      this.ribbonControl.SystemText.QATPlaceAboveRibbonText = resources.GetString("ribbonControl.SystemText.QATPlaceAboveRibbonText");
      this.ribbonControl.SystemText.QATPlaceBelowRibbonText = resources.GetString("ribbonControl.SystemText.QATPlaceBelowRibbonText");
      this.ribbonControl.SystemText.QATRemoveItemText = resources.GetString("ribbonControl.SystemText.QATRemoveItemText");
      this.ribbonControl.TabGroupHeight = 14;
      this.ribbonControl.TabGroupsVisible = false;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "Minimize");
      this.imageList.Images.SetKeyName(1, "Maximize");
      this.imageList.Images.SetKeyName(2, "Popin");
      this.imageList.Images.SetKeyName(3, "Popout");
      this.imageList.Images.SetKeyName(4, "Expand");
      this.imageList.Images.SetKeyName(5, "Collapse");
      // 
      // btnShowQuickComparison
      // 
      resources.ApplyResources(this.btnShowQuickComparison, "btnShowQuickComparison");
      this.btnShowQuickComparison.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnShowQuickComparison.ImageIndex = 4;
      this.btnShowQuickComparison.Name = "btnShowQuickComparison";
      this.btnShowQuickComparison.SymbolColor = System.Drawing.Color.White;
      this.btnShowQuickComparison.SymbolSize = 14F;
      this.btnShowQuickComparison.Click += new System.EventHandler(this.btnShowQuickComparison_Click);
      // 
      // ctlWhatIfPlanner
      // 
      resources.ApplyResources(this.ctlWhatIfPlanner, "ctlWhatIfPlanner");
      this.ctlWhatIfPlanner.Name = "ctlWhatIfPlanner";
      // 
      // bar
      // 
      resources.ApplyResources(this.bar, "bar");
      this.bar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
      this.bar.AntiAlias = true;
      this.bar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
      this.bar.Controls.Add(this.tlpMain);
      this.bar.DoubleClickBehavior = DevComponents.DotNetBar.eDoubleClickBarBehavior.None;
      this.bar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
      this.bar.IsMaximized = false;
      this.bar.ItemSpacing = 4;
      this.bar.Name = "bar";
      this.bar.PaddingBottom = 0;
      this.bar.PaddingLeft = 0;
      this.bar.PaddingRight = 0;
      this.bar.PaddingTop = 0;
      this.bar.Stretch = true;
      this.bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bar.TabStop = false;
      // 
      // tlpMain
      // 
      this.tlpMain.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.tlpMain, "tlpMain");
      this.tlpMain.Controls.Add(this.labelPlaceholder, 0, 0);
      this.tlpMain.Name = "tlpMain";
      // 
      // labelPlaceholder
      // 
      resources.ApplyResources(this.labelPlaceholder, "labelPlaceholder");
      this.labelPlaceholder.ForeColor = System.Drawing.Color.White;
      this.labelPlaceholder.Name = "labelPlaceholder";
      // 
      // panelEx
      // 
      this.panelEx.CanvasColor = System.Drawing.Color.Empty;
      this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx.Controls.Add(this.ctlWhatIfPlanner);
      this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.panelEx, "panelEx");
      this.panelEx.Name = "panelEx";
      // 
      // 
      // 
      this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx.Style.GradientAngle = 90;
      // 
      // frmWhatIfPlanner
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelEx);
      this.Controls.Add(this.bar);
      this.Controls.Add(this.ribbonControl);
      this.EnableGlass = false;
      this.Name = "frmWhatIfPlanner";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWhatIfPlanner_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.bar)).EndInit();
      this.bar.ResumeLayout(false);
      this.tlpMain.ResumeLayout(false);
      this.tlpMain.PerformLayout();
      this.panelEx.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.RibbonControl ribbonControl;
    private DevComponents.DotNetBar.Bar bar;
    private beeUI.beeTableLayoutPanel tlpMain;
    private System.Windows.Forms.Label labelPlaceholder;
    private DevComponents.DotNetBar.PanelEx panelEx;
    private global::IxroLio.Chain.Controls.ctlWhatIfPlanner ctlWhatIfPlanner;
    private System.Windows.Forms.ImageList imageList;
    private DevComponents.DotNetBar.ButtonItem btnShowQuickComparison;
  }
}
