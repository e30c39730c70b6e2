/*
 * Lets the user edit the colours, outlines and last-price line of a Heikin-Ashi price style, using
 * a WinForms panel of DotNetBar controls. SetStyleParameters keeps the HeikinAshiParameters object
 * it is given, and ApplyParameters copies that object's values into the controls, turning D2D
 * colours into GDI colours. GetStyleParameters does the reverse: it writes the control values back
 * into the same object and returns it, so a parameter object must be set before anything can be
 * read back. Each of the two check boxes enables or disables the controls that depend on it. The
 * dash-style combo draws its own items, each as a small preview of its pattern.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
  internal sealed partial class HeikinAshiStyleEditor : PriceStyleEditor
  {
    #region Private fields (22) 

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The parameter object last accepted by SetStyleParameters. getPriceStyleParameter writes the
    /// edited values into this same instance and hands it back, so the caller's object is changed
    /// in place.
    /// </summary>
    private HeikinAshiParameters htlParameters;
    private DevComponents.DotNetBar.PanelEx HeaderPanel;
    private beeTableLayoutPanel tblMain;
    private System.Windows.Forms.Label lblLastPriceLines;
    private System.Windows.Forms.Label TitleLabel;
    private System.Windows.Forms.Label ValueLabel;
    private System.Windows.Forms.Label CaptionLabel;
    private CheckBoxX chkLastLine;
    private ColorPickerButton FirstColorButton;
    private System.Windows.Forms.Label lblUpColor;
    private System.Windows.Forms.Label lblDownColor;
    private System.Windows.Forms.Label SizeLabel;
    private System.Windows.Forms.Label StyleLabel;
    private System.Windows.Forms.Label lblUpOutlineColor;
    private System.Windows.Forms.Label OptionLabel;
    private ColorPickerButton cmdUpColor;
    private ColorPickerButton SecondColorButton;
    private ColorPickerButton cmdShadowColor;
    private CheckBoxX chkDrawOutlines;
    private ColorPickerButton cmdUpOutlineColor;
    private ColorPickerButton ThirdColorButton;

    #endregion Private fields 

    #region Constructors (1) 

    /// <summary>
    /// Builds the controls first, because everything after this touches them. It then fills the
    /// style combo and hooks the handlers. The enabled state of the dependent controls is not set
    /// here; it is first synced when ApplyParameters calls both check-state handlers.
    /// </summary>
    public HeikinAshiStyleEditor(DataFeed.SymbolSelection symbolSelection)
      : base(symbolSelection)
    {
      initializeComponents();
      SetPriceStyle(PriceStyleEnum.psHeikinAshi);
      // Load and init styles.
      ExitComboBox.Items.Clear();
      // Each available entry becomes one combo item: its key is the text and its dash style is
      // stored as an int value. lstLineStyle_DrawItem later unboxes that int to pick the preview
      // pattern.
      foreach (var ds in D2DDashStyleExtensions.GetAvailableItems(false))
      {
        // The combo items are added through beeUI.ComboItem.AddComboItem (the method the other files call).
        beeUI.ComboItem.AddComboItem(ExitComboBox, ds.Key, (int)ds.Value);
      }
      // Preselects the item with value 2, the same 2 that getPriceStyleParameter passes as the
      // fallback when it reads the combo back.
      ComboItem.SetComboItem(ExitComboBox, 2);

      // Handle events.
      chkLastLine.CheckedChanged += OnVisibleCheckStateChanged;
      // The combo is set to OwnerDrawFixed in initializeComponents, so without this handler its
      // items would not be painted at all.
      this.ExitComboBox.DrawItem += lstLineStyle_DrawItem;
      this.chkDrawOutlines.CheckedChanged += OnOutlinesCheckStateChanged;
    }

    #endregion Constructors 

    #region Public methods (2) 

    /// <summary>
    /// Returns null until SetStyleParameters has received a HeikinAshiParameters instance;
    /// otherwise it returns that instance, updated from the controls.
    /// </summary>
    public override PriceStyleParameters GetStyleParameters()
    {
      return getPriceStyleParameter();
    }

    public override void SetStyleParameters(PriceStyleParameters param)
    {
      // A parameter object of any other type is ignored, and the previously stored object and the
      // control values stay as they were.
      if (param is HeikinAshiParameters)
      {
        htlParameters = param as HeikinAshiParameters;
        ApplyParameters(param as HeikinAshiParameters);
      }
    }

    #endregion Public methods 

    #region Public override methods (1) 

    /// <summary>
    /// Copies every stored setting into its control. Colours go through ToGDIColor because the
    /// picker buttons hold System.Drawing colours.
    /// </summary>
    public override void ApplyParameters(PriceStyleParameters param)
    {
      if (param is HeikinAshiParameters)
      {
        var htlParam = param as HeikinAshiParameters;
        cmdUpColor.SelectedColor = htlParam.UpColor.ToGDIColor();
        SecondColorButton.SelectedColor = htlParam.DownColor.ToGDIColor();
        cmdShadowColor.SelectedColor = htlParam.ShadowColor.ToGDIColor();
        chkDrawOutlines.Checked = htlParam.DrawOutlines;
        cmdUpOutlineColor.SelectedColor = htlParam.UpOutlineColor.ToGDIColor();
        ThirdColorButton.SelectedColor = htlParam.DownOutlineColor.ToGDIColor();
        chkLastLine.Checked = htlParam.DrawLastPriceLine;
        FirstColorButton.SelectedColor = htlParam.LastPriceLineColor.ToGDIColor();
        // The width is rounded and then raised to at least 1, matching the input's MinValue of 1.
        // For example, 2.6 becomes 3 and 0.4 becomes 0, then 1; Math.Round rounds 2.5 to the even
        // value 2.
        MinCountInput.Value = (int)System.Math.Max(System.Math.Round(htlParam.LastPriceLineWidth), 1);
        // Selects the combo item whose stored int equals the dash style, the same int form added
        // in the constructor.
        ComboItem.SetComboItem(ExitComboBox, (int)htlParam.LastPriceLineStyle);
        // The handlers are called directly because setting Checked to the value it already has
        // raises no CheckedChanged. Without these two calls the enabled state of the dependent
        // controls could disagree with the check boxes.
        OnOutlinesCheckStateChanged(this, EventArgs.Empty);
        OnVisibleCheckStateChanged(this, EventArgs.Empty);
      }
    }

    #endregion Public override methods 

    #region Protected override methods (1) 

    /// <summary>
    /// On an explicit dispose it releases the components container if one exists, then lets the
    /// base class dispose the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Protected override methods 

    #region Private methods (4) 

    /// <summary>
    /// Reads back in the opposite direction from ApplyParameters, converting each GDI colour with
    /// D2DColor.FromGDIColor. The width needs no clamping here because the input cannot go below 1.
    /// </summary>
    private HeikinAshiParameters getPriceStyleParameter()
    {
      if (htlParameters == null)
        return null;
      htlParameters.UpColor = D2DColor.FromGDIColor(cmdUpColor.SelectedColor);
      htlParameters.DownColor = D2DColor.FromGDIColor(SecondColorButton.SelectedColor);
      htlParameters.ShadowColor = D2DColor.FromGDIColor(cmdShadowColor.SelectedColor);
      htlParameters.DrawOutlines = chkDrawOutlines.Checked;
      htlParameters.UpOutlineColor = D2DColor.FromGDIColor(cmdUpOutlineColor.SelectedColor);
      htlParameters.DownOutlineColor = D2DColor.FromGDIColor(ThirdColorButton.SelectedColor);
      htlParameters.DrawLastPriceLine = chkLastLine.Checked;
      htlParameters.LastPriceLineColor = D2DColor.FromGDIColor(FirstColorButton.SelectedColor);
      htlParameters.LastPriceLineWidth = MinCountInput.Value;
      // If GetComboValue cannot read a value, 2 is used, the same value the constructor
      // preselects.
      htlParameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(ExitComboBox, 2);
      return htlParameters;
    }

    // Designer fields InitializeComponent creates; their declarations were not in the source.
    private DevComponents.DotNetBar.Controls.ComboBoxEx ExitComboBox;
    private DevComponents.Editors.IntegerInput MinCountInput;

    private void initializeComponents()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CandlesStyleEditor));
      this.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
      this.tblMain = new beeTableLayoutPanel();
      this.lblLastPriceLines = new System.Windows.Forms.Label();
      this.TitleLabel = new System.Windows.Forms.Label();
      this.ValueLabel = new System.Windows.Forms.Label();
      this.CaptionLabel = new System.Windows.Forms.Label();
      this.chkLastLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.FirstColorButton = new DevComponents.DotNetBar.ColorPickerButton();
      this.MinCountInput = new DevComponents.Editors.IntegerInput();
      this.ExitComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.lblUpColor = new System.Windows.Forms.Label();
      this.lblDownColor = new System.Windows.Forms.Label();
      this.SizeLabel = new System.Windows.Forms.Label();
      this.StyleLabel = new System.Windows.Forms.Label();
      this.lblUpOutlineColor = new System.Windows.Forms.Label();
      this.OptionLabel = new System.Windows.Forms.Label();
      this.cmdUpColor = new DevComponents.DotNetBar.ColorPickerButton();
      this.SecondColorButton = new DevComponents.DotNetBar.ColorPickerButton();
      this.cmdShadowColor = new DevComponents.DotNetBar.ColorPickerButton();
      this.chkDrawOutlines = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.cmdUpOutlineColor = new DevComponents.DotNetBar.ColorPickerButton();
      this.ThirdColorButton = new DevComponents.DotNetBar.ColorPickerButton();
      // Layout and the IntegerInput's initialization are suspended while the properties are set,
      // then resumed in reverse order at the end. This avoids relayout after every single
      // assignment.
      this.HeaderPanel.SuspendLayout();
      this.tblMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.MinCountInput)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
      this.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.HeaderPanel.Controls.Add(this.tblMain);
      this.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
      // ApplyResources loads the localized properties stored under the given key, such as size,
      // location and text, into the control.
      resources.ApplyResources(this.HeaderPanel, "pnlMain");
      this.HeaderPanel.Name = "pnlMain";
      this.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.HeaderPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.HeaderPanel.Style.GradientAngle = 90;
      // 
      // tblMain
      // 
      resources.ApplyResources(this.tblMain, "tblMain");
      // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
      // spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-10)
      this.tblMain.ColumnCount = 5;
      this.tblMain.RowCount = 11;
      // The last-price-line block sits in rows 7 to 10 and the candle block in rows 0 to 5, so row
      // 6 stays empty as a gap. Labels start in column 1 and editors in column 3.
      this.tblMain.Controls.Add(this.lblLastPriceLines, 1, 7);
      this.tblMain.Controls.Add(this.TitleLabel, 1, 8);
      this.tblMain.Controls.Add(this.ValueLabel, 1, 9);
      this.tblMain.Controls.Add(this.CaptionLabel, 1, 10);
      this.tblMain.Controls.Add(this.chkLastLine, 3, 7);
      this.tblMain.Controls.Add(this.FirstColorButton, 3, 8);
      this.tblMain.Controls.Add(this.MinCountInput, 3, 9);
      this.tblMain.Controls.Add(this.ExitComboBox, 3, 10);
      this.tblMain.Controls.Add(this.lblUpColor, 1, 0);
      this.tblMain.Controls.Add(this.lblDownColor, 1, 1);
      this.tblMain.Controls.Add(this.SizeLabel, 1, 2);
      this.tblMain.Controls.Add(this.StyleLabel, 1, 3);
      this.tblMain.Controls.Add(this.lblUpOutlineColor, 1, 4);
      this.tblMain.Controls.Add(this.OptionLabel, 1, 5);
      this.tblMain.Controls.Add(this.cmdUpColor, 3, 0);
      this.tblMain.Controls.Add(this.SecondColorButton, 3, 1);
      this.tblMain.Controls.Add(this.cmdShadowColor, 3, 2);
      this.tblMain.Controls.Add(this.chkDrawOutlines, 3, 3);
      this.tblMain.Controls.Add(this.cmdUpOutlineColor, 3, 4);
      this.tblMain.Controls.Add(this.ThirdColorButton, 3, 5);
      this.tblMain.Name = "tblMain";
      // 
      // lblLastPriceLines
      // 
      resources.ApplyResources(this.lblLastPriceLines, "lblLastPriceLines");
      // Each label spans columns 1 and 2, so its editor in column 3 lines up beside it.
      this.tblMain.SetColumnSpan(this.lblLastPriceLines, 2);
      this.lblLastPriceLines.Name = "lblLastPriceLines";
      // 
      // lblLastPriceLineColor
      // 
      resources.ApplyResources(this.TitleLabel, "lblLastPriceLineColor");
      this.tblMain.SetColumnSpan(this.TitleLabel, 2);
      this.TitleLabel.Name = "lblLastPriceLineColor";
      // 
      // lblLastPriceLineWidth
      // 
      resources.ApplyResources(this.ValueLabel, "lblLastPriceLineWidth");
      this.tblMain.SetColumnSpan(this.ValueLabel, 2);
      this.ValueLabel.Name = "lblLastPriceLineWidth";
      // 
      // lblLastPriceLineStyle
      // 
      resources.ApplyResources(this.CaptionLabel, "lblLastPriceLineStyle");
      this.tblMain.SetColumnSpan(this.CaptionLabel, 2);
      this.CaptionLabel.Name = "lblLastPriceLineStyle";
      // 
      // chkLastLine
      // 
      // 
      // 
      // 
      this.chkLastLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chkLastLine, "chkLastLine");
      this.chkLastLine.Name = "chkLastLine";
      this.chkLastLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cmdLastPriceLineColor
      // 
      this.FirstColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.FirstColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.FirstColorButton, "cmdLastPriceLineColor");
      this.FirstColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cmdLastPriceLineColor.Image")));
      this.FirstColorButton.Name = "cmdLastPriceLineColor";
      // The 12 by 12 square at offset 2,2 inside the button image is where the button paints its
      // currently selected colour.
      this.FirstColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.FirstColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // intLastLineWidth
      // 
      this.MinCountInput.AllowEmptyState = false;
      // 
      // 
      // 
      this.MinCountInput.BackgroundStyle.Class = "DateTimeInputBackground";
      this.MinCountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.MinCountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      this.tblMain.SetColumnSpan(this.MinCountInput, 2);
      resources.ApplyResources(this.MinCountInput, "intLastLineWidth");
      this.MinCountInput.MinValue = 1;
      this.MinCountInput.Name = "intLastLineWidth";
      this.MinCountInput.ShowUpDown = true;
      this.MinCountInput.Value = 1;
      // 
      // lstLastPriceLineStyle
      // 
      this.tblMain.SetColumnSpan(this.ExitComboBox, 2);
      this.ExitComboBox.DisplayMember = "Text";
      resources.ApplyResources(this.ExitComboBox, "lstLastPriceLineStyle");
      // OwnerDrawFixed hands item painting to the DrawItem handler. DropDownList stops the user
      // from typing a value that is not in the list.
      this.ExitComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.ExitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ExitComboBox.FormattingEnabled = true;
      this.ExitComboBox.Name = "lstLastPriceLineStyle";
      this.ExitComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lblUpColor
      // 
      resources.ApplyResources(this.lblUpColor, "lblUpColor");
      this.tblMain.SetColumnSpan(this.lblUpColor, 2);
      this.lblUpColor.Name = "lblUpColor";
      // 
      // lblDownColor
      // 
      resources.ApplyResources(this.lblDownColor, "lblDownColor");
      this.tblMain.SetColumnSpan(this.lblDownColor, 2);
      this.lblDownColor.Name = "lblDownColor";
      // 
      // lblShadowColor
      // 
      resources.ApplyResources(this.SizeLabel, "lblShadowColor");
      this.tblMain.SetColumnSpan(this.SizeLabel, 2);
      this.SizeLabel.Name = "lblShadowColor";
      // 
      // lblDrawOutlines
      // 
      resources.ApplyResources(this.StyleLabel, "lblDrawOutlines");
      this.tblMain.SetColumnSpan(this.StyleLabel, 2);
      this.StyleLabel.Name = "lblDrawOutlines";
      // 
      // lblUpOutlineColor
      // 
      resources.ApplyResources(this.lblUpOutlineColor, "lblUpOutlineColor");
      this.tblMain.SetColumnSpan(this.lblUpOutlineColor, 2);
      this.lblUpOutlineColor.Name = "lblUpOutlineColor";
      // 
      // lblDownOutlineColor
      // 
      resources.ApplyResources(this.OptionLabel, "lblDownOutlineColor");
      this.tblMain.SetColumnSpan(this.OptionLabel, 2);
      this.OptionLabel.Name = "lblDownOutlineColor";
      // 
      // cmdUpColor
      // 
      this.cmdUpColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.cmdUpColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.cmdUpColor, "cmdUpColor");
      this.cmdUpColor.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpColor.Image")));
      this.cmdUpColor.Name = "cmdUpColor";
      this.cmdUpColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.cmdUpColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cmdDownColor
      // 
      this.SecondColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.SecondColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.SecondColorButton, "cmdDownColor");
      this.SecondColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cmdDownColor.Image")));
      this.SecondColorButton.Name = "cmdDownColor";
      this.SecondColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.SecondColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cmdShadowColor
      // 
      this.cmdShadowColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.cmdShadowColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.cmdShadowColor, "cmdShadowColor");
      this.cmdShadowColor.Image = ((System.Drawing.Image)(resources.GetObject("cmdShadowColor.Image")));
      this.cmdShadowColor.Name = "cmdShadowColor";
      this.cmdShadowColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.cmdShadowColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // chkDrawOutlines
      // 
      // 
      // 
      // 
      this.chkDrawOutlines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.chkDrawOutlines, "chkDrawOutlines");
      this.chkDrawOutlines.Name = "chkDrawOutlines";
      this.chkDrawOutlines.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cmdUpOutlineColor
      // 
      this.cmdUpOutlineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.cmdUpOutlineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.cmdUpOutlineColor, "cmdUpOutlineColor");
      this.cmdUpOutlineColor.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpOutlineColor.Image")));
      this.cmdUpOutlineColor.Name = "cmdUpOutlineColor";
      this.cmdUpOutlineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.cmdUpOutlineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // cmdDownOutlineColor
      // 
      this.ThirdColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.ThirdColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.ThirdColorButton, "cmdDownOutlineColor");
      this.ThirdColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cmdDownOutlineColor.Image")));
      this.ThirdColorButton.Name = "cmdDownOutlineColor";
      this.ThirdColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.ThirdColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // ctlObjectPropertiesAlert
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.HeaderPanel);
      this.Name = "ctlObjectPropertiesAlert";
      this.HeaderPanel.ResumeLayout(false);
      this.tblMain.ResumeLayout(false);
      this.tblMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.MinCountInput)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Paints one combo item as a 2-pixel-high preview of its dash pattern in the current Metro
    /// colours. A selected item gets the base colour as its background; any other item gets the
    /// canvas colour. In both cases the text colour is the inverse of the background.
    /// </summary>
    private void lstLineStyle_DrawItem(object sender, DrawItemEventArgs e)
    {
      SolidBrush backBrush = null;
      SolidBrush textBrush = null;
      SolidBrush selectedBackBrush = null;
      SolidBrush selectedTextBrush = null;
      try
      {
        var combo = sender as ComboBoxEx;
        // Index is -1 when there is no item to draw, for example in the closed box with nothing
        // selected, and there is nothing to paint then.
        if (combo == null) return;
        if (e.Index < 0) return;
        var item = combo.Items[e.Index] as ComboItem;
        if (item == null) return;
        // item.Value is unboxed as int first, because the constructor stored the dash style as an
        // int.
        D2DDashStyle value = (D2DDashStyle)(int)item.Value;
        MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
        var backColor = colors.CanvasColor;
        var textColor = GetInverseColor(backColor);
        colors = StyleManager.MetroColorGeneratorParameters;
        var selectedBackColor = colors.BaseColor;
        var selectedTextColor = GetInverseColor(selectedBackColor);

        backBrush = new SolidBrush(backColor);
        textBrush = new SolidBrush(textColor);
        selectedBackBrush = new SolidBrush(selectedBackColor);
        selectedTextBrush = new SolidBrush(selectedTextColor);

        // Both the background and the pattern brush depend only on the Selected bit of the state
        // flags.
        bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
        e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);

        Brush p = selected ? selectedTextBrush : textBrush;
        // Centres the 2-pixel line vertically. For a 16-pixel-high item at Top 0, y is 7 and the
        // line covers rows 7 and 8.
        int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
        int x = e.Bounds.Left + 5;
        // A 5-pixel margin is left on each side. An item 106 pixels wide gives x = Left + 5 and
        // width 96.
        int width = e.Bounds.Width - 10;
        bool draw = true;

        // Any value not listed here gets only the background and no pattern.
        switch (value)
        {
          case D2DDashStyle.Solid:
            e.Graphics.FillRectangle(p, new Rectangle(x, y, width, 2));
            break;
          case D2DDashStyle.Dash:
            // Alternates an 8-pixel dash with a 4-pixel gap, a 12-pixel period. With width 96 this
            // draws 8 dashes and the loop ends with width at exactly 0.
            while (width >= 4)
            {
              if (draw)
              {
                e.Graphics.FillRectangle(p, new Rectangle(x, y, 8, 2));
                x += 8;
                width -= 8;
              }
              else
              {
                x += 4;
                width -= 4;
              }
              draw = !draw;
            }
            break;
          case D2DDashStyle.Dot:
            // Each 6-pixel cell holds one 2 by 2 dot at offset 4. With width 90 this draws 15
            // dots.
            while (width >= 6)
            {
              e.Graphics.FillRectangle(p, new Rectangle(x + 4, y, 2, 2));
              x += 6;
              width -= 6;
            }
            break;
          case D2DDashStyle.DashDot:
            // Alternates an 8-pixel dash with a 10-pixel cell whose dot sits at offset 4, an
            // 18-pixel period. For example, width 96 draws dashes at offsets 0, 18, 36, 54 and 72
            // and dots at offsets 12, 30, 48, 66 and 84.
            while (width >= 8)
            {
              if (draw)
              {
                e.Graphics.FillRectangle(p, new Rectangle(x, y, 8, 2));
                x += 8;
                width -= 8;
              }
              else
              {
                e.Graphics.FillRectangle(p, new Rectangle(x + 4, y, 2, 2));
                x += 10;
                width -= 10;
              }
              draw = !draw;
            }
            break;
          case D2DDashStyle.DashDotDot:
            // Alternates an 8-pixel dash with a 16-pixel cell holding dots at offsets 4 and 10, a
            // 24-pixel period. Width 96 gives four dashes and four pairs of dots.
            while (width >= 8)
            {
              if (draw)
              {
                e.Graphics.FillRectangle(p, new Rectangle(x, y, 8, 2));
                x += 8;
                width -= 8;
              }
              else
              {
                e.Graphics.FillRectangle(p, new Rectangle(x + 4, y, 2, 2));
                e.Graphics.FillRectangle(p, new Rectangle(x + 6 + 4, y, 2, 2));
                x += 16;
                width -= 16;
              }
              draw = !draw;
            }
            break;
        }
      }
      catch
      {
      }
      finally
      {
        // Any exception thrown while painting is swallowed. Only the brushes that were actually
        // created before the exit are disposed, which is why each one is checked for null.
        if (backBrush != null) backBrush.Dispose();
        if (textBrush != null) textBrush.Dispose();
        if (selectedBackBrush != null) selectedBackBrush.Dispose();
        if (selectedTextBrush != null) selectedTextBrush.Dispose();
      }
    }

    /// <summary>
    /// Keeps alpha and inverts each RGB channel, so (30, 30, 30) becomes (225, 225, 225). A mid
    /// grey near 128 stays close to itself, which leaves little contrast.
    /// </summary>
    private static Color GetInverseColor(Color color)
    {
      return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
    }

    #endregion Private methods 

    #region Private event handlers (2) 

    /// <summary>
    /// Enables the up and down outline colour labels and buttons only while outlines are drawn.
    /// Their values are still kept and written back when outlines are off.
    /// </summary>
    private void OnOutlinesCheckStateChanged(object sender, EventArgs e)
    {
      OptionLabel.Enabled = chkDrawOutlines.Checked;
      lblUpOutlineColor.Enabled = chkDrawOutlines.Checked;
      ThirdColorButton.Enabled = chkDrawOutlines.Checked;
      cmdUpOutlineColor.Enabled = chkDrawOutlines.Checked;
    }

    /// <summary>
    /// Enables the last-price-line colour, width and style controls only while that line is shown.
    /// As with the outlines, the hidden values are still written back by getPriceStyleParameter.
    /// </summary>
    private void OnVisibleCheckStateChanged(object sender, EventArgs e)
    {
      TitleLabel.Enabled = chkLastLine.Checked;
      ValueLabel.Enabled = chkLastLine.Checked;
      CaptionLabel.Enabled = chkLastLine.Checked;
      FirstColorButton.Enabled = chkLastLine.Checked;
      MinCountInput.Enabled = chkLastLine.Checked;
      ExitComboBox.Enabled = chkLastLine.Checked;
    }

    #endregion Private event handlers 
  }
}
