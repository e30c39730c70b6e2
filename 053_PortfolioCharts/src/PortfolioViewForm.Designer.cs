#region

using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PortfolioView
    {
        #region Declarations

        private System.ComponentModel.IContainer components;
        private PanelEx panelEx1;
        private beeTableLayoutPanel _TableLayoutPanel;
        private System.Windows.Forms.Label _LB_MarginRequired;
        private System.Windows.Forms.Label _LB_MarginBaseline;
        private System.Windows.Forms.Label _LB_MarginPercent;
        private System.Windows.Forms.Label _LB_MarginBaselineValue;
        private System.Windows.Forms.Label _LB_Hint;
        private beeSuperGrid _gridControl;
        private beeDoubleInput _DIN_MarginPercent;
        private beeDoubleInput _DIN_MarginRequired;
        private StyleManagerAmbient styleManagerAmbient1;
        private System.Windows.Forms.Timer timerExposureUpdate;

        #endregion

        #region Method: Dispose()

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                _portfolio = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region private void InitializeComponent

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioView));
            panelEx1 = new PanelEx();
            _TableLayoutPanel = new beeTableLayoutPanel();
            _LB_MarginRequired = new System.Windows.Forms.Label();
            _LB_MarginBaseline = new System.Windows.Forms.Label();
            _LB_MarginPercent = new System.Windows.Forms.Label();
            _LB_MarginBaselineValue = new System.Windows.Forms.Label();
            _LB_Hint = new System.Windows.Forms.Label();
            _gridControl = new beeSuperGrid();
            _DIN_MarginPercent = new beeDoubleInput();
            _DIN_MarginRequired = new beeDoubleInput();
            styleManagerAmbient1 = new StyleManagerAmbient(components);
            timerExposureUpdate = new System.Windows.Forms.Timer(components);
            panelEx1.SuspendLayout();
            _TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_DIN_MarginPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_DIN_MarginRequired).BeginInit();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(_TableLayoutPanel);
            panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // _TableLayoutPanel
            // 
            _TableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(_TableLayoutPanel, "_TableLayoutPanel");
            _TableLayoutPanel.Controls.Add(_LB_MarginRequired, 1, 1);
            _TableLayoutPanel.Controls.Add(_LB_MarginBaseline, 1, 2);
            _TableLayoutPanel.Controls.Add(_LB_MarginPercent, 1, 3);
            _TableLayoutPanel.Controls.Add(_LB_MarginBaselineValue, 2, 2);
            _TableLayoutPanel.Controls.Add(_LB_Hint, 1, 6);
            _TableLayoutPanel.Controls.Add(_gridControl, 1, 5);
            _TableLayoutPanel.Controls.Add(_DIN_MarginPercent, 2, 3);
            _TableLayoutPanel.Controls.Add(_DIN_MarginRequired, 2, 1);
            _TableLayoutPanel.Name = "_TableLayoutPanel";
            // 
            // _LB_MarginRequired
            // 
            resources.ApplyResources(_LB_MarginRequired, "_LB_MarginRequired");
            _LB_MarginRequired.Name = "_LB_MarginRequired";
            // 
            // _LB_MarginBaseline
            // 
            resources.ApplyResources(_LB_MarginBaseline, "_LB_MarginBaseline");
            _LB_MarginBaseline.Name = "_LB_MarginBaseline";
            // 
            // _LB_MarginPercent
            // 
            resources.ApplyResources(_LB_MarginPercent, "_LB_MarginPercent");
            _LB_MarginPercent.Name = "_LB_MarginPercent";
            // 
            // _LB_MarginBaselineValue
            // 
            resources.ApplyResources(_LB_MarginBaselineValue, "_LB_MarginBaselineValue");
            _TableLayoutPanel.SetColumnSpan(_LB_MarginBaselineValue, 2);
            _LB_MarginBaselineValue.Name = "_LB_MarginBaselineValue";
            // 
            // _LB_Hint
            // 
            resources.ApplyResources(_LB_Hint, "_LB_Hint");
            _TableLayoutPanel.SetColumnSpan(_LB_Hint, 3);
            styleManagerAmbient1.SetEnableAmbientSettings(_LB_Hint, eAmbientSettings.BackColor | eAmbientSettings.ForeColor);
            _LB_Hint.Name = "_LB_Hint";
            // 
            // _gridControl
            // 
            _TableLayoutPanel.SetColumnSpan(_gridControl, 3);
            resources.ApplyResources(_gridControl, "_gridControl");
            _gridControl.Name = "_gridControl";
            _gridControl.PrimaryGrid.AllowRowDelete = false;
            _gridControl.PrimaryGrid.AllowRowHeaderResize = true;
            _gridControl.PrimaryGrid.AllowRowResize = true;
            _gridControl.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            _gridControl.PrimaryGrid.ColumnHeader.RowHeight = 40;
            _gridControl.PrimaryGrid.DefaultRowHeight = 24;
            _gridControl.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            _gridControl.PrimaryGrid.FilterLevel = FilterLevel.None;
            _gridControl.PrimaryGrid.MultiSelect = false;
            _gridControl.PrimaryGrid.ShowTreeLines = true;
            _gridControl.PrimaryGrid.RowHeaderIndexOffset = 1;
            _gridControl.PrimaryGrid.RowHeaderWidth = 40;
            _gridControl.PrimaryGrid.ShowCheckBox = false;
            _gridControl.PrimaryGrid.ShowDropShadow = false;
            _gridControl.PrimaryGrid.ShowRowGridIndex = true;
            _gridControl.PrimaryGrid.ShowTreeButton = false;
            _gridControl.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // _DIN_MarginPercent
            // 
            _DIN_MarginPercent.AutoSetDisplayFormat = false;
            _DIN_MarginPercent.AutoSetIncrement = false;
            _DIN_MarginPercent.BackgroundStyle.Class = "DateTimeInputBackground";
            _DIN_MarginPercent.BackgroundStyle.CornerType = eCornerType.Square;
            _DIN_MarginPercent.ButtonFreeText.Shortcut = eShortcut.F2;
            _TableLayoutPanel.SetColumnSpan(_DIN_MarginPercent, 2);
            _DIN_MarginPercent.DisplayFormat = "0.00 '%'";
            resources.ApplyResources(_DIN_MarginPercent, "_DIN_MarginPercent");
            _DIN_MarginPercent.Increment = 1D;
            _DIN_MarginPercent.Name = "_DIN_MarginPercent";
            _DIN_MarginPercent.ShowUpDown = true;
            _DIN_MarginPercent.ValueChangedTrigger = eTriggerType.Update;
            // 
            // _DIN_MarginRequired
            // 
            _DIN_MarginRequired.AutoSetDisplayFormat = false;
            _DIN_MarginRequired.AutoSetIncrement = false;
            _DIN_MarginRequired.BackgroundStyle.Class = "DateTimeInputBackground";
            _DIN_MarginRequired.BackgroundStyle.CornerType = eCornerType.Square;
            _DIN_MarginRequired.ButtonFreeText.Shortcut = eShortcut.F2;
            _TableLayoutPanel.SetColumnSpan(_DIN_MarginRequired, 2);
            _DIN_MarginRequired.DisplayFormat = "N2";
            resources.ApplyResources(_DIN_MarginRequired, "_DIN_MarginRequired");
            _DIN_MarginRequired.Increment = 1D;
            _DIN_MarginRequired.Name = "_DIN_MarginRequired";
            _DIN_MarginRequired.ShowUpDown = true;
            _DIN_MarginRequired.ValueChangedTrigger = eTriggerType.Update;
            // 
            // timerExposureUpdate
            // 
            timerExposureUpdate.Enabled = true;
            timerExposureUpdate.Interval = 1000;
            // 
            // PortfolioView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            Name = "PortfolioView";
            panelEx1.ResumeLayout(false);
            _TableLayoutPanel.ResumeLayout(false);
            _TableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_DIN_MarginPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)_DIN_MarginRequired).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
