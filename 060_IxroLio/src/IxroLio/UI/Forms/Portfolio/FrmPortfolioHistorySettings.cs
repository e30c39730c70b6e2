/*
 * Collects three numeric settings in a dialog with OK and Cancel buttons: two whole-number period
 * counts and one double value. The constructor builds the controls, loads an optional icon, clamps
 * each incoming value into its editor's range, and then hooks change handlers on the two integer
 * editors. Callers read the chosen values back through the three read-only properties, which
 * return whatever each editor currently holds.
 */
using System;
using System.Windows.Forms;
using IxroLio.UI.Forms.Securities;
using beeUI;

namespace IxroLio.UI.Forms.Portfolio
{
    /// <summary>
    /// Dialog for portfolio history settings
    /// </summary>
    public partial class FrmPortfolioHistorySettings : DevComponents.DotNetBar.Metro.MetroForm
    {
      
      private DevComponents.DotNetBar.ButtonX buttonOK;
      private System.Windows.Forms.Label label2;
      private beeDoubleInput numericIV;
      private System.ComponentModel.IContainer components;
      private DevComponents.Editors.IntegerInput numerichvIV;
      private DevComponents.Editors.IntegerInput cboVolatilityPeriods;
      private DevComponents.DotNetBar.PanelEx panelEx;
      private beeTableLayoutPanel tableLayout;

      public FrmPortfolioHistorySettings(int stddevPeriods, double numStdDev, int volatilityPeriods)
      {
        InitializeComponent();
        // The icon path is built under the application's base directory from two resolved strings,
        // and the icon is set only when that file exists, so a missing file leaves the current
        // icon unchanged.
        var iconFile = System.IO.Path.Combine(
          AppDomain.CurrentDomain.BaseDirectory,
          IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685222, 8),
          IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247023, 6L, 7, 5));
        if (System.IO.File.Exists(iconFile))
        {
          this.Icon = new System.Drawing.Icon(iconFile);
        }
        
        // Clamps the value into the editor's range. MinValue is 2, so a requested 1 becomes 2, and
        // anything above MaxValue is cut down to it.
        var num = Math.Max(stddevPeriods, (int) numerichvIV.MinValue);
        num = Math.Min(num, (int)numerichvIV.MaxValue);
        numerichvIV.Value = num;
        
        // The handler is attached only after Value is assigned, so the initial assignment never
        // calls it. The Key trigger raises ValueChanged while the user types.
        numerichvIV.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Key;
        numerichvIV.ValueChanged += NumerichvIV_ValueChanged;

        var vp = volatilityPeriods;
        vp = Math.Max(vp, (int) cboVolatilityPeriods.MinValue);
        vp = Math.Min(vp, (int) cboVolatilityPeriods.MaxValue);
        cboVolatilityPeriods.Value = vp;
        
        cboVolatilityPeriods.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Key;
        cboVolatilityPeriods.ValueChanged += CboVolatilityPeriods_ValueChanged;

        // numericIV accepts 0 to 250, so -1 becomes 0 and 300 becomes 250.
        var nnumStdDev = Math.Max(numStdDev, numericIV.MinValue);  
        nnumStdDev = Math.Min(nnumStdDev, numericIV.MaxValue);
       
        numericIV.Value = nnumStdDev;
      }

      /// <summary>
      /// Reflects the editor's live value, which the clamping and the editor's limits keep within
      /// range.
      /// </summary>
      public int StdDevPeriods
      {
        get { return numerichvIV.Value; }
      }

      public double NumStdDev
      {
        get { return numericIV.Value; }
      }

      public int VolatilityPeriods
      {
        get { return cboVolatilityPeriods.Value; }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          components?.Dispose();
        }

        base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPortfolioHistorySettings));
        tableLayout = new beeTableLayoutPanel();
        label2 = new System.Windows.Forms.Label();
        var labelControl3 = new System.Windows.Forms.Label();
        buttonOK = new DevComponents.DotNetBar.ButtonX();
        var buttonCancel = new DevComponents.DotNetBar.ButtonX();
        var labelControl1 = new System.Windows.Forms.Label();
        numericIV = new beeDoubleInput();
        numerichvIV = new DevComponents.Editors.IntegerInput();
        cboVolatilityPeriods = new DevComponents.Editors.IntegerInput();
        panelEx = new DevComponents.DotNetBar.PanelEx();
        tableLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericIV).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numerichvIV).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboVolatilityPeriods).BeginInit();
        panelEx.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayout
        // 
        tableLayout.BackColor = App.OptionStrategyEditors.DividendsEditor.ChooseColor('ž', 306);
        resources.ApplyResources(tableLayout, frmUnderlyingInfo.DecryptString(1690285984, typeof(IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel), null, 7));
        tableLayout.Controls.Add(label2, 1, 1);
        tableLayout.Controls.Add(labelControl3, 1, 3);
        tableLayout.Controls.Add(buttonOK, 2, 5);
        tableLayout.Controls.Add(buttonCancel, 3, 5);
        tableLayout.Controls.Add(labelControl1, 1, 2);
        tableLayout.Controls.Add(numericIV, 2, 2);
        tableLayout.Controls.Add(numerichvIV, 2, 1);
        tableLayout.Controls.Add(cboVolatilityPeriods, 2, 3);
        tableLayout.Name = frmUnderlyingInfo.DecryptString(1690285990, typeof(IxroLio.UI.Resources.frmEditDividends), null, 1);
        // 
        // label2
        // 
        resources.ApplyResources(label2, frmUnderlyingInfo.DecryptString(1690285891, typeof(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartSelectors), null, 0));
        label2.Name = frmUnderlyingInfo.DecryptString(1690285892, typeof(IxroLio.UI.Controls.CtlChainPreview.LegPair), null, 7);
        // 
        // labelControl3
        // 
        resources.ApplyResources(labelControl3, App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351886687, 1, null));
        labelControl3.Name = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351886687, 1, null);
        // 
        // buttonOK
        // 
        buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        resources.ApplyResources(buttonOK, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246482, 12L, 11, 3));
        buttonOK.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246480, 9L, 0, 1);
        buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        // 
        // buttonCancel
        // 
        buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(buttonCancel, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595662));
        buttonCancel.Name = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595662);
        buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        // 
        // labelControl1
        // 
        resources.ApplyResources(labelControl1, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(17, 20, 1119915247, 5));
        labelControl1.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(6, 1, 1119915247, 5);
        // 
        // numericIV
        // 
        numericIV.AutoDisplayFormat = true;
        numericIV.AutoSetIncrement = false;
        numericIV.BackgroundStyle.Class = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887225, 1, null);
        numericIV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        numericIV.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        tableLayout.SetColumnSpan(numericIV, 2);
        numericIV.DisplayFormat = frmUnderlyingInfo.DecryptString(1690285135, typeof(frmSelectFutures.SelectionCallbacks), null, 7);
        resources.ApplyResources(numericIV, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595650));
        numericIV.Increment = 1d;
        numericIV.MaxValue = 250d;
        numericIV.MinValue = 0d;
        numericIV.Name = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595652);
        numericIV.ShowUpDown = true;
        // 
        // numerichvIV
        // 
        numerichvIV.BackgroundStyle.Class = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887225, 1, null);
        numerichvIV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        numerichvIV.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        tableLayout.SetColumnSpan(numerichvIV, 2);
        resources.ApplyResources(numerichvIV, frmUnderlyingInfo.DecryptString(1690285892, typeof(IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings), null, 3));
        numerichvIV.MinValue = 2;
        numerichvIV.Name = frmUnderlyingInfo.DecryptString(1690285903, typeof(App.OptionStrategyEditors.DividendsEditor), null, 8);
        numerichvIV.ShowUpDown = true;
        numerichvIV.Value = 2;
        // 
        // cboVolatilityPeriods
        // 
        cboVolatilityPeriods.BackgroundStyle.Class = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887229, 5, null);
        cboVolatilityPeriods.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        cboVolatilityPeriods.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        tableLayout.SetColumnSpan(cboVolatilityPeriods, 2);
        resources.ApplyResources(cboVolatilityPeriods, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246428, 5L, 5, 6));
        cboVolatilityPeriods.MinValue = 2;
        cboVolatilityPeriods.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246428, 7L, 3, 6);
        cboVolatilityPeriods.ShowUpDown = true;
        cboVolatilityPeriods.Value = 2;
        // 
        // panelEx
        // 
        panelEx.CanvasColor = System.Drawing.Color.Empty;
        panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        panelEx.Controls.Add(tableLayout);
        panelEx.DisabledBackColor = System.Drawing.Color.Empty;
        resources.ApplyResources(panelEx, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(1, 15, 1119915239, 1));
        panelEx.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(14, 25, 1119915239, 1);
        panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
        panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        panelEx.Style.GradientAngle = 90;
        // 
        // FrmPortfolioHistorySettings
        // 
        resources.ApplyResources(this, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(23, 4, 1119915154, 0));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(panelEx);
        DoubleBuffered = true;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685908, 1);
        tableLayout.ResumeLayout(false);
        tableLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericIV).EndInit();
        ((System.ComponentModel.ISupportInitialize)numerichvIV).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboVolatilityPeriods).EndInit();
        panelEx.ResumeLayout(false);
        ResumeLayout(false);
      }
      #endregion

      private void NumerichvIV_ValueChanged(object sender, EventArgs e)
      {
       // Called on each value change of the period editor.
       IxroLio.UI.Controls.CtlStrategyGreeksChart.ResetVisualControl<DevComponents.Editors.VisualControlBase>(numerichvIV, 'ɭ', 'ɓ');
      }

      private void CboVolatilityPeriods_ValueChanged(object sender, EventArgs e) {
       IxroLio.UI.Controls.CtlStrategyGreeksChart.ResetVisualControl<DevComponents.Editors.VisualControlBase>(cboVolatilityPeriods, '̚', '̤');
      }
   }
}
