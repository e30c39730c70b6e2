/*
 * A docked user control builds a bordered panel holding a table of labels, a check box and a
 * button, styled from the resource manager and the DotNetBar colour scheme. Alongside it sit
 * static helpers that each read, write or call one member only when the XOR of their last two
 * arguments, minus a fixed constant, equals a given value; otherwise they do nothing or return a
 * default. The static constructor runs `TpoPriceStyleSettings.RegisterResourceResolve` before any
 * member of the class is used.
 */
namespace ChartDialogs
{
    using System;
    using System.ComponentModel;
    using StockChartDX;
    using System.Drawing;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;

    using beeUI;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Instrumentation;

    internal sealed class SidebarPanel : System.Windows.Forms.UserControl
    {
        //
        // Required designer variable.
        //
        private System.ComponentModel.IContainer components;

        public Label titleLabel;
        public Label headerLabel;
        public Label valueLabel;
        internal CheckBoxX enabledCheckBox;
        private PanelEx containerPanel;
        internal ButtonX applyButton;
        /// <summary>
        /// Holds the nested layout controls; `InitializeComponent` fills its members, so the
        /// constructor may touch them only after that call.
        /// </summary>
        private PointAndFigureSettingsForm.FormLayoutPanels gb;

        public SidebarPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after `InitializeComponent`; before that call the `gb` members are still unset.
            miraFen.Forms.SubViews.ctlObjectPropertiesAlert.ႷႥ<Control>(gb.Ⴀ, miraFen.Resources.ctlSidebarStrategy.Ⴄ(537, 612), 474, 'Ǒ');

			gb.Ⴐ.BackColor = miraFen.Resources.ctlSidebarStrategy.Ⴄ(853, 808);
            // A transparent back colour lets whatever lies behind this table show through instead
            // of painting its own background.
            gb.Ⴄ.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always reached, so the base control and its child controls are released even when
            // `components` is null.
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager cs = new ComponentResourceManager(typeof(SidebarPanel));
            this.gb.Ⴐ = new beeTableLayoutPanel();
            this.gb.Ⴀ = new GroupPanel();
            this.gb.Ⴄ = new beeTableLayoutPanel();
            this.gb.Ⴓ = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.containerPanel = new DevComponents.DotNetBar.PanelEx();
            ObjectStyleEditor.PrepareControl<Control>(this.gb.Ⴐ, 524, 612);
            ObjectStyleEditor.PrepareControl<Control>(this.gb.Ⴀ, 915, 1019);
            ObjectStyleEditor.PrepareControl<Control>(this.gb.Ⴄ, 165, 205);
            ObjectStyleEditor.PrepareControl<Control>(this.containerPanel, 465, 441);
            ControlHelper.SuspendLayout<Control>(this, 780, 877);

            ResourceApplier.ApplyResources<object, ComponentResourceManager, string>(cs, this.gb.Ⴐ, VolumeOverlayForm.ResolveResourceString(11, null, 7, 914841614), 424, 441);
            miraFen.Forms.SubViews.ctlObjectPropertiesAlert.ႷႥ<Control>(this.gb.Ⴐ, miraFen.Resources.ctlSidebarStrategy.Ⴄ(241, 140), 586, 'Ɂ');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴐ, 390, 397), this.gb.Ⴀ, 1, 1, 543, 'Ɋ');
            miraFen.Resources.frmObjectProperties.SetName<Control, string>(this.gb.Ⴐ, VolumeOverlayForm.ResolveResourceString(15, null, 2, 914841611), 376, 'ć');

            ResourceApplier.ApplyResources<object, ComponentResourceManager, string>(cs, this.gb.Ⴀ, miraFen.frmSelectChartGroup.ႭႥ(838267268, null, 1), 13, 28);
            miraFen.Forms.SubViews.ctlObjectPropertiesAlert.ႷႥ<Control>(this.gb.Ⴀ, ChartStyleData.BuildColor('϶', 919), 125, 'v');
            TpoSettingsForm.SetCanvasColor<PanelControl>(this.gb.Ⴀ, ColorPickerPanel.PickDefaultColor(813, 839), 594, 605);
            ChartGroupForm.SetColorSchemeStyle<PanelControl>(this.gb.Ⴀ, DevComponents.DotNetBar.eDotNetBarStyle.Office2007, 98, 28);
            ProgressPanel.SetControlSpan<TableLayoutPanel, Control>(this.gb.Ⴐ, this.gb.Ⴀ, 2, 863, '͔');
            miraFen.Resources.chartSignal.GetControls<Control>(this.gb.Ⴀ, '̠', 883).Add(this.gb.Ⴄ);
            miraFen.Forms.FormOpenPositionSettings.SetDisabledBackColor<GroupPanel>(this.gb.Ⴀ, System.Drawing.Color.Empty, 'ͩ', 'ͷ');
            miraFen.Resources.frmObjectProperties.SetName<Control, string>(this.gb.Ⴀ, miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 0), 208, '¯');
            VolumeOverlayForm.SetBackColor2Part<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 646, 694), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 'Ɓ', 'Ʒ');
            miraFen.Resources.ctlOptimizationEstimate.SetBackColorGradientAngle<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 105, 89), 90, 'ǒ', 456);
            PriceStyleSettingsPanel.SetElementStyleColorPart<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 45, 29), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, '\u0080', 224);
            SignalStylePanel.SetBorderStyle<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 167, 151), DevComponents.DotNetBar.eStyleBorderType.Solid, 766, '˥');
            ChartStyleData.SetBorderBottomWidth<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 250, 202), 1, 'Ĥ', 'Č');
            ListControlHelper.SetBorderColorSchemePart<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 12, 60), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'T', 7);
            ColorPickerPanel.SetElementBorders<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 996, 980), DevComponents.DotNetBar.eStyleBorderType.Solid, 183, 144);
            miraFen.Resources.ctlChart.ႤႣ<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 314, 266), 1, 333, 278);
            ColorPickerPanel.SetElementBorders<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 566, 518), DevComponents.DotNetBar.eStyleBorderType.Solid, 794, 818);
            miraFen.Resources.FrmColoredAreas.SetBorderRightWidth<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 246, 198), 1, 781, 890);
            SignalStylePanel.SetBorderStyle<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 410, 426), DevComponents.DotNetBar.eStyleBorderType.Solid, 769, '̝');
            miraFen.Resources.ctlChart.ႤႣ<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 353, 337), 1, 806, 890);
            PriceStyleSettingsForm.SetCornerRadius<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 24, 40), 4, '¹', 173);
            miraFen.beeAnalyzerDialogManager.SetCornerType<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 789, 805), DevComponents.DotNetBar.eCornerType.Rounded, 'Ώ', 971);
            ChartGroupPickerForm.SetTextAlignment<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 987, 1003), DevComponents.DotNetBar.eStyleTextAlignment.Center, 'ě', 266);
            CandlePriceStyleEditor.SetTextColorSchemePart<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 57, 9), DevComponents.DotNetBar.eColorSchemePart.PanelText, 753, 684);
            ControlHelper.ႰႨႣ.SetTextLineAlignment<ElementStyle>(HeatmapSettingsForm.GetStyle<PanelControl>(this.gb.Ⴀ, 625, 577), DevComponents.DotNetBar.eStyleTextAlignment.Near, 632, 556);
            miraFen.beeAnalyzerDialogManager.SetCornerType<ElementStyle>(ColoredAreaEditor.GetPanelStyle<PanelControl>(this.gb.Ⴀ, 990, 1023), DevComponents.DotNetBar.eCornerType.Square, 'ȇ', 579);
            miraFen.beeAnalyzerDialogManager.SetCornerType<ElementStyle>(ColoredAreaEditor.GetPanelStyle<PanelControl>(this.gb.Ⴀ, 99, 65), DevComponents.DotNetBar.eCornerType.Square, 'δ', 1008);

            ResourceApplier.ApplyResources<object, ComponentResourceManager, string>(cs, this.gb.Ⴄ, MainForm.DecodeString(null, 8, 900949993, typeof(BacktestController.ႰႰႨ)), 718, 735);
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 312, 307), this.gb.Ⴓ, 0, 0, 945, 'Ϥ');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 868, 879), this.headerLabel, 0, 1, 217, '\u008C');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 317, 310), this.valueLabel, 0, 2, 174, 'û');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 21, 30), this.titleLabel, 1, 2, 71, '\u0012');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 966, 973), this.enabledCheckBox, 1, 0, 423, 'ǲ');
            ChartDescriptor.AddControlToLayout<TableLayoutControlCollection, Control>(ObjectStyleEditor.GetControls<TableLayoutPanel>(this.gb.Ⴄ, 315, 304), this.applyButton, 1, 1, 633, 'Ȭ');
            miraFen.Resources.frmObjectProperties.SetName<Control, string>(this.gb.Ⴄ, MainForm.DecodeString(null, 5, 900949988, typeof(miraFen.ctlChart.ႰႣႷ)), 70, '9');

            ResourceApplier.ApplyResources<object, ComponentResourceManager, string>(cs, this.gb.Ⴓ, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632148, 5, null), 620, 637);
            miraFen.Resources.frmObjectProperties.SetName<Control, string>(this.gb.Ⴓ, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632149, 4, null), 913, 'Ϯ');

            ResourceApplier.ApplyResources<object, ComponentResourceManager, string>(cs, this.headerLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763317, 'Æ', null, 6), 772, 789);
            this.headerLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763313, 'x', null, 2);

            cs.ApplyResources(this.valueLabel, miraFen.frmSelectChartGroup.ႭႥ(838267281, null, 8));
            this.valueLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267293, null, 4);

            cs.ApplyResources(this.titleLabel, miraFen.frmSelectChartGroup.ႭႥ(838267275, null, 6));
            this.titleLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267277, null, 0);

            cs.ApplyResources(this.enabledCheckBox, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632157, 8, null));
            this.enabledCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enabledCheckBox.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632148, 1, null);
            this.enabledCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            cs.ApplyResources(this.applyButton, MainForm.DecodeString(null, 8, 900949957, typeof(miraFen.ctlChart.ႰႠႳ)));
            this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.applyButton.Name = MainForm.DecodeString(null, 0, 900949965, typeof(miraFen.ctlChart.ႰႣႠ));
            this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            cs.ApplyResources(this.containerPanel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632145, 8, null));
            this.containerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.containerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.containerPanel.Controls.Add(this.gb.Ⴐ);
            this.containerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.containerPanel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632159, 6, null);
            this.containerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.containerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.containerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.containerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.containerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.containerPanel.Style.GradientAngle = 90;

            cs.ApplyResources(this, MainForm.DecodeString(null, 4, 900949997, typeof(ControlHelper.TypeRef2)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerPanel);
            this.DoubleBuffered = true;
            this.Name = miraFen.frmSelectChartGroup.ႭႥ(838267415, null, 7);
            this.gb.Ⴐ.ResumeLayout(false);
            this.gb.Ⴀ.ResumeLayout(false);
            this.gb.Ⴄ.ResumeLayout(false);
            this.gb.Ⴄ.PerformLayout();
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        [SecuritySafeCritical]
        static SidebarPanel()
        {
            TpoPriceStyleSettings.RegisterResourceResolve();
        }

        [SecuritySafeCritical]
        internal static int GetTpoStartValue<T0>(T0 parameters, char key, short salt) where T0 : TPOParameters
        {
            int p;
            // Only a key/salt pair whose XOR is 98 or 99 reads a parameter. For example, key 0x60
            // with salt 0x02 gives 98, which selects case 0.
            switch ((key ^ salt) - 98)
            {
                case 0:
                    p = parameters.FirstLetterStartAt;
                    break;
                case 1:
                    p = parameters.InitialBalance1Percent;
                    break;
                default:
                    // Any other pair yields the fixed value 9 rather than a parameter.
                    p = 9;
                    break;
            }
            return p;
        }

        [SecuritySafeCritical]
        internal static void SetRenkoPriceSource<T0>(T0 parameters, RenkoParameters.PriceSourceEnum source, short key, int salt) where T0 : RenkoParameters
        {
            // Only an XOR of exactly 113 assigns the source; any other pair leaves `parameters`
            // unchanged.
            switch ((key ^ salt) - 113)
            {
                case 0:
                    parameters.PriceSource = source;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, int key, char salt)
        {
            switch ((salt ^ key) - 104)
            {
                case 0:
                    // `lockTaken` must be false on entry, or `Monitor.Enter` throws. When it comes
                    // back true, the caller must release the lock with `Monitor.Exit`. A
                    // mismatched key leaves `lockTaken` untouched and takes no lock.
                    Monitor.Enter(target, ref lockTaken);
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static double GetTimeSpanValue(ref TimeSpan span, int key, char salt)
        {
            // An XOR of 117 returns minutes and 118 returns seconds. For example, a 90-second span
            // gives 1.5 or 90.
            switch ((key ^ salt) - 117)
            {
                case 0:
                    return span.TotalMinutes;
                case 1:
                    return span.TotalSeconds;
                default:
                    // Returned for every other key/salt pair, whatever the span holds.
                    return 0.06557923641373002;
            }
        }

        [SecuritySafeCritical]
        internal static void SetItemName<T0, T1>(T1 item, T0 name, char key, char salt) where T0 : class where T1 : ToolStripItem
        {
            switch ((key ^ salt) - 41)
            {
                case 0:
                    // The cast throws `InvalidCastException` unless `name` is null or a string at
                    // run time.
                    item.Name = (string)(object)name;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static VolumeOverlayParameters GetVolumeOverlay<T0>(T0 chart, VolumeOverlay overlay, int key, short salt) where T0 : StockChartControl
        {
            switch ((key ^ salt) - 19)
            {
                case 0:
                    return chart.GetVolumeOverlayParameters(overlay); // GetVolumeOverlayParams: held as GetVolumeOverlayParameters
                default:
                    // A mismatched key returns null without touching the chart, so callers must
                    // handle null.
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetScaleOffset<T0>(T0 pointer, float offset, char key, short salt) where T0 : GaugePointer
        {
            switch ((key ^ salt) - 53)
            {
                // Only an XOR of 53 writes the offset; otherwise the pointer keeps its value.
                case 0:
                    ((GaugePointer)pointer).ScaleOffset = offset;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static object GetControlTag<T0>(T0 control, short key, int salt) where T0 : Control
        {
            switch ((key ^ salt) - 14)
            {
                case 0:
                    return control.Tag;
                default:
                    // Null here is indistinguishable from a control whose `Tag` is itself null.
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 calendar, short key, short salt) where T0 : DevComponents.Editors.DateTimeAdv.CalendarBase
        {
            switch ((key ^ salt) - 77)
            {
                case 0:
                    return ((DevComponents.Editors.DateTimeAdv.CalendarBase)calendar).BackgroundStyle;
                default:
                    // Callers cannot tell a rejected key from a calendar without a style, since
                    // both return null.
                    return null;
            }
        }

        /// <summary>
        /// Groups related control references; the empty constructor leaves every field null until
        /// something assigns them.
        /// </summary>
        internal sealed class SidebarControls
        {
            internal System.ComponentModel.IContainer components;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label captionLabel;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal DevComponents.DotNetBar.RibbonControl ribbon;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal DevComponents.DotNetBar.Controls.TextBoxX textBox;

            internal SidebarControls()
            {
            }
        }
    }
}
