/*
 * Provides a settings panel that edits the parameters of a volume-by-price overlay. The
 * constructor builds the controls, fixes the overlay type and fills both combos, and only then
 * hooks the coloring handler. SetOverlayParameters must run first: it keeps the caller's parameter
 * object and shows its values through ApplyParameters. GetOverlayParameters later writes the
 * control values back into that same object and returns it. The coloring selection decides whether
 * the buy/sell color pair or the uniform color can be edited.
 */
using DevComponents.DotNetBar;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartDialogs
{
    internal sealed class VolumeByPriceSettingsPanel : VolumeOverlayEditor
    {
        #region members

        /// <summary>
        /// A reference to the volume by price parameters currently edited. 
        /// </summary>
        private VolumeByPriceParameters _volumeByPriceParameters = null;

        private System.ComponentModel.IContainer components = null;
        private PanelEx _pnlMain;
        private beeUI.beeTableLayoutPanel _tblLayout;
        private System.Windows.Forms.Label _lblDrawSide;
        private System.Windows.Forms.Label _lblBarColoring;
        private System.Windows.Forms.Label _lblPeriods;
        private System.Windows.Forms.Label _lblBuyColor;
        private System.Windows.Forms.Label _lblSellColor;
        private System.Windows.Forms.Label _lblUniformColor;
        private System.Windows.Forms.Label _lblDisplayValues;
        /// <summary>
        /// Designer limits set a minimum of 1E-08, a start value of 1 and a step of 1; the value is
        /// written back to Period as a double.
        /// </summary>
        private beeUI.beeDoubleInput _txtPeriods;
        private ColorPickerButton _btnBuyColor;
        private ColorPickerButton _btnSellColor;
        private ColorPickerButton _btnUniformColor;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkDisplayValues;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes the user control. 
        /// Note that the overlay type is hard-coded to <see cref="VolumeOverlay.VolumeByPrice"/>. 
        /// </summary>
        public VolumeByPriceSettingsPanel()
        {
            // Must run first, because it creates ModeCombo and SourceCombo, which the code below
            // fills.
            this.InitializeComponent();

            // hard-code this overlay type in this editor 
            SetOverlay(VolumeOverlay.VolumeByPrice);

            // draw sides 
            this.ModeCombo.Items.Clear();
            // Enum.GetValues orders members by their underlying values, so draw sides are listed
            // in that order. Each item's value is the member cast to int, which ApplyParameters
            // and BuildParameters use to select and read entries.
            foreach (VolumeByPriceParameters.DrawSideEnum s in Enum.GetValues(typeof(VolumeByPriceParameters.DrawSideEnum)).Cast<VolumeByPriceParameters.DrawSideEnum>())
            {
                this.ModeCombo.Items.Add(s.ToString(), (int)s);
            }

            // coloring modes 
            this.SourceCombo.Items.Clear();

            // adding ordered
            var dict = new SortedDictionary<string, VolumeByPriceParameters.BarColoringEnum>();
            // Keying a SortedDictionary by AsText lists coloring modes alphabetically by display
            // text. Two members with the same text would make Add throw an ArgumentException.
            foreach (var c in Enum.GetValues(typeof(VolumeByPriceParameters.BarColoringEnum)).Cast<VolumeByPriceParameters.BarColoringEnum>())
            {
                dict.Add(c.AsText(), c);
            }
            foreach (var kvp in dict )
            {
                this.SourceCombo.Items.Add(kvp.Key, (int)kvp.Value);
            }

            // event handlers
            this.SourceCombo.SelectedIndexChanged += this._cboBarColoring_SelectedIndexChanged;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Gets the edited volume by price parameters object. 
        /// </summary>
        /// <returns>Returns the edited <see cref="VolumeByPriceParameters"/> object. 
        /// NULL is returned if <see cref="SetOverlayParameters(VolumeOverlayParameters)"/> has not been called prior to 
        /// this method. 
        /// </returns>
        public override VolumeOverlayParameters GetOverlayParameters()
        {
            // Returns null until SetOverlayParameters has stored an object; otherwise it returns
            // that same instance, updated in place.
            var p = BuildParameters();
            return p;
        }

        /// <summary>
        /// Initializes the user control using the specified volume by price object.  
        /// </summary>
        /// <param name="p"></param>
        public override void SetOverlayParameters(VolumeOverlayParameters p)
        {
            // Any other parameter type is ignored, leaving the stored object and the controls
            // unchanged.
            var volumeByPriceParameters = p as VolumeByPriceParameters;
            if (volumeByPriceParameters == null)
            {
                return;
            }

            // The reference is kept, so BuildParameters later changes the caller's own object.
            _volumeByPriceParameters = volumeByPriceParameters;
            ApplyParameters(volumeByPriceParameters);
        }

        /// <summary>
        /// Shows the values of the specified volume by price object in the controls.  
        /// </summary>
        /// <param name="p"></param>
        public override void ApplyParameters(VolumeOverlayParameters p)
        {
            var volumeByPriceParameters = p as VolumeByPriceParameters;
            if (volumeByPriceParameters == null)
            {
                return;
            }

            // SelectedItemValue matches the int item values that the constructor assigned.
            ModeCombo.SelectedItemValue = (int)volumeByPriceParameters.DrawSide;
            SourceCombo.SelectedItemValue = (int)volumeByPriceParameters.ColoringStyle;
            _txtPeriods.Value = (double)volumeByPriceParameters.Period;
            // Reformats the shown text with the designer format "0.########"; for example, 14
            // shows as "14".
            _txtPeriods.ApplyDisplayFormat();
            _btnBuyColor.SelectedColor = volumeByPriceParameters.BuyColor.ToGDIColor();
            _btnSellColor.SelectedColor = volumeByPriceParameters.SellColor.ToGDIColor();
            _btnUniformColor.SelectedColor = volumeByPriceParameters.UniformColor.ToGDIColor();
            _chkDisplayValues.Checked = volumeByPriceParameters.DisplayValues;

            // Called directly so the enabled states match the loaded coloring even when setting
            // the selection raised no change event.
            this._cboBarColoring_SelectedIndexChanged(this, EventArgs.Empty);
        }

        #region Helper 

        /// <summary>
        /// Coloring value 0 (the enum default) is the buy/sell mode. After the alphabetical sort it
        /// need not be the first combo entry.
        /// </summary>
        private void _cboBarColoring_SelectedIndexChanged(object sender, EventArgs e)
        {
            // enable/disable controls based on value 
            VolumeByPriceParameters.BarColoringEnum coloring = (VolumeByPriceParameters.BarColoringEnum)this.SourceCombo.SelectedItemValue;

            // the first coloring mode uses the buy and sell colors, all others the uniform color
            this._lblBuyColor.Enabled = coloring == default(VolumeByPriceParameters.BarColoringEnum);
            // The other controls copy the buy label's state. Buy and sell therefore toggle
            // together, and the uniform color is always the opposite.
            this._btnBuyColor.Enabled = this._lblBuyColor.Enabled;
            this._lblSellColor.Enabled = this._lblBuyColor.Enabled;
            this._btnSellColor.Enabled = this._lblBuyColor.Enabled;
            this._lblUniformColor.Enabled = !this._lblBuyColor.Enabled;
            this._btnUniformColor.Enabled = !this._lblBuyColor.Enabled;
        }

        /// <summary>
        /// Overwrites the stored object instead of creating a new one, so repeated calls return the
        /// same instance.
        /// </summary>
        VolumeByPriceParameters BuildParameters()
        {
            // basics
            if (_volumeByPriceParameters == null)
            {
                return null; 
            }

            // specialities 
            _volumeByPriceParameters.DrawSide = (VolumeByPriceParameters.DrawSideEnum)this.ModeCombo.SelectedItemValue;
            _volumeByPriceParameters.ColoringStyle = (VolumeByPriceParameters.BarColoringEnum)this.SourceCombo.SelectedItemValue; 
            _volumeByPriceParameters.Period = _txtPeriods.Value;
            // Converts the GDI colors back to D2D colors, the reverse of the conversion in
            // ApplyParameters.
            _volumeByPriceParameters.BuyColor = D2DColor.FromGDIColor(_btnBuyColor.SelectedColor);
            _volumeByPriceParameters.SellColor = D2DColor.FromGDIColor(_btnSellColor.SelectedColor);
            _volumeByPriceParameters.UniformColor = D2DColor.FromGDIColor(_btnUniformColor.SelectedColor);
            _volumeByPriceParameters.DisplayValues = _chkDisplayValues.Checked;

            return _volumeByPriceParameters;
        }

        #endregion

        #endregion

        #region Dispose / Disposing 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The table puts labels in column 0 and editors in column 1, in rows 0 to 6: draw side,
        /// coloring, periods, buy, sell, uniform and display values. The combos and the period
        /// input span two columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeByPriceSettingsPanel));
            this._pnlMain = new DevComponents.DotNetBar.PanelEx();
            this._tblLayout = new beeUI.beeTableLayoutPanel();
            this._lblDrawSide = new System.Windows.Forms.Label();
            this._lblBarColoring = new System.Windows.Forms.Label();
            this._lblBuyColor = new System.Windows.Forms.Label();
            this._lblSellColor = new System.Windows.Forms.Label();
            this._lblUniformColor = new System.Windows.Forms.Label();
            this._lblDisplayValues = new System.Windows.Forms.Label();
            this.ModeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SourceCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._btnBuyColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._btnSellColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._btnUniformColor = new DevComponents.DotNetBar.ColorPickerButton();
            this._chkDisplayValues = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this._lblPeriods = new System.Windows.Forms.Label();
            this._txtPeriods = new beeUI.beeDoubleInput();
            this._pnlMain.SuspendLayout();
            this._tblLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtPeriods)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlMain
            // 
            this._pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this._pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._pnlMain.Controls.Add(this._tblLayout);
            this._pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._pnlMain.Style.GradientAngle = 90;
            // 
            // _tblLayout
            // 
            resources.ApplyResources(this._tblLayout, "_tblLayout");
            this._tblLayout.Controls.Add(this._lblDrawSide, 0, 0);
            this._tblLayout.Controls.Add(this._lblBarColoring, 0, 1);
            this._tblLayout.Controls.Add(this._lblBuyColor, 0, 3);
            this._tblLayout.Controls.Add(this._lblSellColor, 0, 4);
            this._tblLayout.Controls.Add(this._lblUniformColor, 0, 5);
            this._tblLayout.Controls.Add(this._lblDisplayValues, 0, 6);
            this._tblLayout.Controls.Add(this.ModeCombo, 1, 0);
            this._tblLayout.Controls.Add(this.SourceCombo, 1, 1);
            this._tblLayout.Controls.Add(this._btnBuyColor, 1, 3);
            this._tblLayout.Controls.Add(this._btnSellColor, 1, 4);
            this._tblLayout.Controls.Add(this._btnUniformColor, 1, 5);
            this._tblLayout.Controls.Add(this._chkDisplayValues, 1, 6);
            this._tblLayout.Controls.Add(this._lblPeriods, 0, 2);
            this._tblLayout.Controls.Add(this._txtPeriods, 1, 2);
            this._tblLayout.Name = "_tblLayout";
            // 
            // _lblDrawSide
            // 
            resources.ApplyResources(this._lblDrawSide, "_lblDrawSide");
            this._lblDrawSide.Name = "_lblDrawSide";
            // 
            // _lblBarColoring
            // 
            resources.ApplyResources(this._lblBarColoring, "_lblBarColoring");
            this._lblBarColoring.Name = "_lblBarColoring";
            // 
            // _lblBuyColor
            // 
            resources.ApplyResources(this._lblBuyColor, "_lblBuyColor");
            this._lblBuyColor.Name = "_lblBuyColor";
            // 
            // _lblSellColor
            // 
            resources.ApplyResources(this._lblSellColor, "_lblSellColor");
            this._lblSellColor.Name = "_lblSellColor";
            // 
            // _lblUniformColor
            // 
            resources.ApplyResources(this._lblUniformColor, "_lblUniformColor");
            this._lblUniformColor.Name = "_lblUniformColor";
            // 
            // _lblDisplayValues
            // 
            resources.ApplyResources(this._lblDisplayValues, "_lblDisplayValues");
            this._lblDisplayValues.Name = "_lblDisplayValues";
            // 
            // ModeCombo
            // 
            this._tblLayout.SetColumnSpan(this.ModeCombo, 2);
            this.ModeCombo.DisplayMember = "Text";
            resources.ApplyResources(this.ModeCombo, "_cboDrawSide");
            this.ModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeCombo.FormattingEnabled = true;
            this.ModeCombo.Name = "_cboDrawSide";
            this.ModeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SourceCombo
            // 
            this._tblLayout.SetColumnSpan(this.SourceCombo, 2);
            this.SourceCombo.DisplayMember = "Text";
            resources.ApplyResources(this.SourceCombo, "_cboBarColoring");
            this.SourceCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SourceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceCombo.FormattingEnabled = true;
            this.SourceCombo.Name = "_cboBarColoring";
            this.SourceCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _btnBuyColor
            // 
            this._btnBuyColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnBuyColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this._btnBuyColor, "_btnBuyColor");
            this._btnBuyColor.Image = ((System.Drawing.Image)(resources.GetObject("_btnBuyColor.Image")));
            this._btnBuyColor.Name = "_btnBuyColor";
            this._btnBuyColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._btnBuyColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _btnSellColor
            // 
            this._btnSellColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnSellColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this._btnSellColor, "_btnSellColor");
            this._btnSellColor.Image = ((System.Drawing.Image)(resources.GetObject("_btnSellColor.Image")));
            this._btnSellColor.Name = "_btnSellColor";
            this._btnSellColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._btnSellColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _btnUniformColor
            // 
            this._btnUniformColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnUniformColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this._btnUniformColor, "_btnUniformColor");
            this._btnUniformColor.Image = ((System.Drawing.Image)(resources.GetObject("_btnUniformColor.Image")));
            this._btnUniformColor.Name = "_btnUniformColor";
            this._btnUniformColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._btnUniformColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _chkDisplayValues
            // 
            this._chkDisplayValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this._chkDisplayValues, "_chkDisplayValues");
            this._chkDisplayValues.Name = "_chkDisplayValues";
            this._chkDisplayValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _lblPeriods
            // 
            resources.ApplyResources(this._lblPeriods, "_lblPeriods");
            this._lblPeriods.Name = "_lblPeriods";
            // 
            // _txtPeriods
            // 
            this._txtPeriods.AllowEmptyState = false;
            this._txtPeriods.AutoSetDisplayFormat = true;
            this._txtPeriods.AutoSetIncrement = false;
            this._txtPeriods.BackgroundStyle.Class = "DateTimeInputBackground";
            this._txtPeriods.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._txtPeriods.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._tblLayout.SetColumnSpan(this._txtPeriods, 2);
            this._txtPeriods.DisplayFormat = "0.########";
            resources.ApplyResources(this._txtPeriods, "_txtPeriods");
            this._txtPeriods.Increment = 1D;
            this._txtPeriods.MinValue = 1E-08D;
            this._txtPeriods.Name = "_txtPeriods";
            this._txtPeriods.ShowUpDown = true;
            this._txtPeriods.Value = 1D;
            this._txtPeriods.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // VolumeByPriceSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlMain);
            this.Name = "VolumeByPriceSettingsPanel";
            this._pnlMain.ResumeLayout(false);
            this._tblLayout.ResumeLayout(false);
            this._tblLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtPeriods)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
