using unvell.D2DLib;
using StockChartDX;
using beeUI;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.ChartSettings
{
    internal sealed class VolumeOverlayPanel : VolumeOverlayPanel2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary> 
        private System.ComponentModel.IContainer components = null;
        private beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboGroupingTimeFrame;
        private System.Windows.Forms.Label label2;
        private IntrabarsVolumeParameters ChartGroupParams;

        public VolumeOverlayPanel() : base()
        {
            InitializeComponent();

            this.Overlay = VolumeOverlay.IntrabarsVolume;

            // COMBO BOX
            this.cboGroupingTimeFrame.ComboBoxItems().Clear();
            foreach (var k in
                IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GetAvailableTimeFrames())
            {
                this.cboGroupingTimeFrame.ComboBoxItems().Add(text: IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.AsText(k), tag: (int)k);
            }
        }

        public override VolumeOverlayParameters OverlayParameters
        {
            get => this.GetParameters();

            set
            {
                IntrabarsVolumeParameters P = value as IntrabarsVolumeParameters;
                if (P != null)
                {
                    this.ChartGroupParams = P;
                    this.ApplyParameters(P);
                }
            }
        }

        private IntrabarsVolumeParameters GetParameters()
        {
            if (this.ChartGroupParams is null)
                return null;

            this.ChartGroupParams.GroupingTimeFrame =
                (IntrabarsVolumeParameters.GroupingTimeFrameEnum)
                    this.cboGroupingTimeFrame.GetSelectedItemTag();

            this.ChartGroupParams.VolumeColor = D2DColor.FromGDIColor(this.btnUpVolumeColor.SelectedColor);

            this.ChartGroupParams.MaxVolumeColor = D2DColor.FromGDIColor(this.btnMaxVolumeColor.SelectedColor);

            this.ChartGroupParams.PriceRangeATRFactor = this.ThresholdInput.Value;

            return this.ChartGroupParams;
        }

        public override void ApplyParameters(VolumeOverlayParameters P)
        {
            IntrabarsVolumeParameters _P = P as IntrabarsVolumeParameters;
            if (!(_P is IntrabarsVolumeParameters))
                return;

            this.cboGroupingTimeFrame.SelectItemWithTag((int)_P.GroupingTimeFrame);

            this.btnUpVolumeColor.SelectedColor = _P.VolumeColor.ToGDIColor();

            this.btnMaxVolumeColor.SelectedColor = _P.MaxVolumeColor.ToGDIColor();

            this.ThresholdInput.Value = _P.PriceRangeATRFactor;
            this.ThresholdInput.SetDisplayFormat();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeOverlayPanel));
            this.ColorPanel = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboGroupingTimeFrame = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnUpVolumeColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnMaxVolumeColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.ColorLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ThresholdInput = new beeUI.beeDoubleInput();
            this.ColorPanel.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.ColorPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ColorPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2015;
            this.ColorPanel.Controls.Add(this.tlpMain);
            this.ColorPanel.DisabledBackColor = System.Drawing.Color.Empty;
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.ColorPanel, "panel1");
            this.ColorPanel.Name = "panel1";
            this.ColorPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ColorPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ColorPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ColorPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ColorPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ColorPanel.Style.GradientAngle = 90;
            // 
            // tlpMain
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.label1, 0, 0);
            this.tlpMain.Controls.Add(this.label2, 0, 1);
            this.tlpMain.Controls.Add(this.cboGroupingTimeFrame, 1, 0);
            this.tlpMain.Controls.Add(this.btnUpVolumeColor, 1, 1);
            this.tlpMain.Controls.Add(this.btnMaxVolumeColor, 1, 2);
            this.tlpMain.Controls.Add(this.ColorLabel, 0, 2);
            this.tlpMain.Controls.Add(this.label4, 0, 3);
            this.tlpMain.Controls.Add(this.ThresholdInput, 1, 3);
            this.tlpMain.Name = "tlpMain";
            // 
            // label1
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboGroupingTimeFrame
            // 
            this.tlpMain.SetColumnSpan(this.cboGroupingTimeFrame, 2);
            this.cboGroupingTimeFrame.DisplayMember = "Text";
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.cboGroupingTimeFrame, "cboGroupingTimeFrame");
            this.cboGroupingTimeFrame.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGroupingTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupingTimeFrame.FormattingEnabled = true;
            this.cboGroupingTimeFrame.Name = "cboGroupingTimeFrame";
            this.cboGroupingTimeFrame.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2015;
            // 
            // btnUpVolumeColor
            // 
            this.btnUpVolumeColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpVolumeColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.btnUpVolumeColor, "btnUpVolumeColor");
            this.btnUpVolumeColor.Image = ((System.Drawing.Image)(resources.GetObject("btnUpVolumeColor.Image")));
            this.btnUpVolumeColor.Name = "btnUpVolumeColor";
            this.btnUpVolumeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnUpVolumeColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2015;
            // 
            // btnMaxVolumeColor
            // 
            this.btnMaxVolumeColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMaxVolumeColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.btnMaxVolumeColor, "btnMaxVolumeColor");
            this.btnMaxVolumeColor.Image = ((System.Drawing.Image)(resources.GetObject("btnMaxVolumeColor.Image")));
            this.btnMaxVolumeColor.Name = "btnMaxVolumeColor";
            this.btnMaxVolumeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnMaxVolumeColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2015;
            // 
            // label3
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.ColorLabel, "label3");
            this.ColorLabel.Name = "label3";
            // 
            // label4
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nudPriceRangeATRFactor
            // 
            this.ThresholdInput.AllowEmptyState = false;
            this.ThresholdInput.AutoSetDisplayFormat = true;
            this.ThresholdInput.AutoSetIncrement = false;
            this.ThresholdInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ThresholdInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ThresholdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tlpMain.SetColumnSpan(this.ThresholdInput, 2);
            this.ThresholdInput.DisplayFormat = "N4";
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this.ThresholdInput, "nudPriceRangeATRFactor");
            this.ThresholdInput.Increment = 1D;
            this.ThresholdInput.MinValue = 1E-08D;
            this.ThresholdInput.Name = "nudPriceRangeATRFactor";
            this.ThresholdInput.ShowUpDown = true;
            this.ThresholdInput.Value = 1D;
            this.ThresholdInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // chartStrategyVolumeOverlayPanel
            // 
            (resources as System.ComponentModel.ComponentResourceManager).ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ColorPanel);
            this.Name = "chartStrategyVolumeOverlayPanel";
            this.ColorPanel.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ColorPickerButton btnUpVolumeColor;
        private DevComponents.DotNetBar.ColorPickerButton btnMaxVolumeColor;
        private System.Windows.Forms.Label label4;
    }
}
