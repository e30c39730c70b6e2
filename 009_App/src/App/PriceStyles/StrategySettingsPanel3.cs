/*
 * Builds a WinForms user control for a settings panel and also carries a set of static one-line
 * helpers that set or read a property on a chart, style, timer, gauge or connection. The
 * constructor runs InitializeComponent first, then recolours the group panel and layouts it
 * created. In InitializeComponent, the outer panel holds the primary table layout, which holds the
 * group panel. The group panel holds the nested layout with the labels, the enable check box and
 * the apply button. Most helpers ignore their trailing key arguments; SetElementBorders uses them
 * to pick a border side.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.PriceStyles
{
    internal sealed class StrategySettingsPanel3 : UserControl
    {
        /// <summary>
        /// Holds Heikin-Ashi parameters, a component container and editor controls; its constructor
        /// assigns nothing, so every field starts null until a caller sets it.
        /// </summary>
        internal sealed class ControlSet
        {
            internal StockChartDX.HeikinAshiParameters HeikinAshiParameters;

            internal IContainer components;

            internal DevComponents.DotNetBar.PanelEx PreviewPanel;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal Label UnitLabel;

            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;

            internal DevComponents.Editors.IntegerInput PeriodInput;

            internal DevComponents.DotNetBar.ColorPickerButton UpColorButton;

            internal DevComponents.DotNetBar.ColorPickerButton DownColorButton;

            internal ControlSet()
            {
            }
        }

        public Label DescriptionLabel;

        public Label NameLabel;

        public Label CaptionLabel;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel;

        internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;

        private DevComponents.DotNetBar.PanelEx mainPanel;

        internal DevComponents.DotNetBar.ButtonX ApplyButton;

        private KagiStyleSettingsForm.ControlHolder controlHolder;

        static StrategySettingsPanel3()
        {
            miraFen.Resources.frmSelectChart.Ⴐ();
        }

        /// <summary>
        /// InitializeComponent must run first because the colour calls below use the group panel
        /// and layouts it creates. The nested layout is made transparent so the group panel's
        /// background shows through it.
        /// </summary>
        public StrategySettingsPanel3()
        {
            this.InitializeComponent();
            PriceStyleSettingsForm3.SetControlColor<Control>(this.groupPanel, miraFen.Resources.frmStrategySettings.Ⴄ(65, 106), 197, 225);
            this.controlHolder.PrimaryLayout.BackColor = miraFen.Resources.frmStrategySettings.Ⴄ(646, 685);
            this.controlHolder.PanelLayout.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Only the managed path (disposing true) releases the holder's component container, and
        /// only when one exists; base disposal always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.controlHolder.Components != null)
            {
                this.controlHolder.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and names largely come from ComponentResourceManager.ApplyResources, which
        /// loads the resource values stored for this type. Each container's layout is resumed at
        /// the end, and only the nested layout forces an immediate PerformLayout.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StrategySettingsPanel3));
            this.controlHolder.PrimaryLayout = new beeTableLayoutPanel();
            this.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.controlHolder.PanelLayout = new beeTableLayoutPanel();
            this.controlHolder.TitleLabel = new Label();
            this.NameLabel = new Label();
            this.CaptionLabel = new Label();
            this.DescriptionLabel = new Label();
            this.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            FootprintSettingsForm.ShowControl<Control>(this.controlHolder.PrimaryLayout, 'Ǣ', 449);
            FootprintSettingsForm.ShowControl<Control>(this.groupPanel, '#', 0);
            FootprintSettingsForm.ShowControl<Control>(this.controlHolder.PanelLayout, '\u0313', 816);
            FootprintSettingsForm.ShowControl<Control>(this.mainPanel, '\u0369', 842);
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 856, 799);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(componentResourceManager, this.controlHolder.PrimaryLayout, miraFen.Resources.ctlChartRibbon.Ⴐ(17, 1049562668, 3), 21, 104);
            PriceStyleSettingsForm3.SetControlColor<Control>(this.controlHolder.PrimaryLayout, miraFen.Resources.frmStrategySettings.Ⴄ(240, 219), 281, 317);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PrimaryLayout, 476, 'Ǐ'), this.groupPanel, 1, 1, 'ſ', 312);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.controlHolder.PrimaryLayout, miraFen.Resources.ctlChartRibbon.Ⴐ(28, 1049562665, 6), 318, 330);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(componentResourceManager, this.groupPanel, miraFen.Resources.Images.Ⴗ(9L, 1376436802, 2), 392, 501);
            PriceStyleSettingsForm3.SetControlColor<Control>(this.groupPanel, ImbalanceSettingsPanel.ResolveSystemColor(810, 789), 518, 546);
            ObjectPropertiesForm.SetCanvasColor<DevComponents.DotNetBar.PanelControl>(this.groupPanel, ImbalanceSettingsPanel.ResolveSystemColor(379, 315), 147, 136);
            PriceStyleSettingsForm2.SetColorSchemeStyle<DevComponents.DotNetBar.PanelControl>(this.groupPanel, eDotNetBarStyle.Office2007, 77, 'f');
            ComboCell.Ⴄ<TableLayoutPanel, Control>(this.controlHolder.PrimaryLayout, this.groupPanel, 2, '#', '\'');
            ObjectPropertiesPanel.GetControlCollection<Control>(this.groupPanel, 377, 'ż').Add(this.controlHolder.PanelLayout);
            HeatmapSettingsPanel.SetDisabledBackColor<DevComponents.DotNetBar.Controls.GroupPanel>(this.groupPanel, Color.Empty, 448, 478);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.groupPanel, miraFen.Resources.Images.Ⴗ(9L, 1376436806, 6), 153, 237);
            ScriptHost.ႰႰ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ʙ', 679), eColorSchemePart.PanelBackground2, 469, 'ƴ');
            miraFen.Resources.ctlSidebarAlerts.ႤႳ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ŭ', 339), 90, 584, 'ɦ');
            ScriptHost.ႰႰ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, '\u0341', 895), eColorSchemePart.PanelBackground, 643, 'ˡ');
            SetElementBorders<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ĭ', 275), eStyleBorderType.Solid, '\u0316', 842);
            ImbalanceSettingsPanel.SetBorderBottomWidth<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'Ǜ', 485), 1, 'ώ', 921);
            ArgsHelpers.ႭႭ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'Ȳ', 524), eColorSchemePart.PanelBorder, 'Ɓ', 439);
            SetElementBorders<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'Ǭ', 466), eStyleBorderType.Solid, 'Ŀ', 354);
            BinaryExtensions.ApplyStyleBorder<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'Ȗ', 552), 1, 209, 'é');
            miraFen.Properties.Resources.ႠႠ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ƫ', 405), eStyleBorderType.Solid, 'v', 61);
            VolumeOverlayOptionsPanel.SetBorderRightWidth<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ā', 319), 1, 314, 'ŷ');
            ChartStyleSnapshot.SetBorderTop<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ɤ', 602), eStyleBorderType.Solid, 850, 'ͱ');
            miraFen.Resources.ctlSidebarStrategy.ႤႥ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'â', 220), 1, 21, 12);
            BinaryExtensions.ApplyStyleBorder<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'Β', 940), 4, 92, 'e');
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ɚ', 612), eCornerType.Rounded, 'ǳ', 508);
            StyleTextAligner.ႭႣ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, '\u0006', 56), eStyleTextAlignment.Center, 424, 'Ǵ');
            AlertEditorForm.SetTextColorPart<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 'ƒ', 428), eColorSchemePart.PanelText, 105, 116);
            miraFen.Resources.Images.ႷႭ<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlChart.ႷႠ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, '\u0338', 774), eStyleTextAlignment.Near, 'ɶ', 589);
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(TradingState.GetStyleMouseDown<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 815, 797), eCornerType.Square, 'υ', 970);
            ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(miraFen.Resources.ctlSidebarBacktest.ႠႥ<DevComponents.DotNetBar.PanelControl>(this.groupPanel, 329, 'Ĥ'), eCornerType.Square, 'ȗ', 536);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(componentResourceManager, this.controlHolder.PanelLayout, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101980), 94, 35);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 488, 'ǻ'), this.controlHolder.TitleLabel, 0, 0, 'ˬ', 683);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 180, '§'), this.NameLabel, 0, 1, '˸', 703);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 521, 'Ț'), this.CaptionLabel, 0, 2, 'ˆ', 641);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 117, 'f'), this.DescriptionLabel, 1, 2, 'ɔ', 531);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 634, 'ɩ'), this.EnableCheckBox, 1, 0, 'J', 13);
            miraFen.Resources.ctlSidebarExpert.Ⴗ<TableLayoutControlCollection, Control>(ControlLayoutHelper.Ⴜ<TableLayoutPanel>(this.controlHolder.PanelLayout, 239, 'ü'), this.ApplyButton, 1, 1, 'ʰ', 759);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.controlHolder.PanelLayout, miraFen.Properties.Resources.Ⴄ(null, 6, 1934101970), 130, 246);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(componentResourceManager, this.controlHolder.TitleLabel, TypeHelpers.ႭႤ(4, 1553595111, typeof(FootprintSettingsForm), 10), 176, 205);
            PriceStyleOptionsPanel.SetControlName<Control, string>(this.controlHolder.TitleLabel, TypeHelpers.ႭႤ(1, 1553595106, typeof(miraFen.ctlChart.OnGetActiveChartDelegate), 0), 701, 713);
            VolumeOverlayOptionsPanel.ApplyResourceText<string, ComponentResourceManager, object>(componentResourceManager, this.NameLabel, TypeHelpers.ႭႤ(8, 1553595105, typeof(CancelOrderForm.SortHelper), 10), 867, 798);
            this.NameLabel.Name = TypeHelpers.ႭႤ(0, 1553595113, typeof(OrderChartHost), 1);
            componentResourceManager.ApplyResources(this.CaptionLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 1, 736734930, 0L));
            this.CaptionLabel.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 6, 736734933, 5L);
            componentResourceManager.ApplyResources(this.DescriptionLabel, miraFen.Properties.Resources.Ⴄ(null, 7, 1934101975));
            this.DescriptionLabel.Name = miraFen.Properties.Resources.Ⴄ(null, 2, 1934101970);
            componentResourceManager.ApplyResources(this.EnableCheckBox, ResourceLookup.Ⴓ(7, null, null, 2009569442));
            this.EnableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.EnableCheckBox.Name = ResourceLookup.Ⴓ(6, null, null, 2009569443);
            this.EnableCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this.ApplyButton, miraFen.Forms.FormOpenPositionSettings.ႠႥ(0L, 1112379506, 5));
            this.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            this.ApplyButton.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(0L, 1112379511, 0);
            this.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this.mainPanel, miraFen.Resources.ctlChart.Ⴅ(5, 1009522252, null, null));
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.controlHolder.PrimaryLayout);
            this.mainPanel.DisabledBackColor = Color.Empty;
            this.mainPanel.Name = miraFen.Resources.ctlChart.Ⴅ(7, 1009522254, null, null);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, ResourceLookup.Ⴓ(2, null, null, 2009569455));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            base.Name = miraFen.Resources.ctlChart.Ⴅ(6, 1009521915, null, null);
            this.controlHolder.PrimaryLayout.ResumeLayout(false);
            this.groupPanel.ResumeLayout(false);
            this.controlHolder.PanelLayout.ResumeLayout(false);
            this.controlHolder.PanelLayout.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The as-cast yields null when the close box is not a SuperTabCloseBox.
        /// </summary>
        internal static SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, short key1, char key2) where T0 : SuperTabControlBox
        {
            return controlBox.CloseBox as SuperTabCloseBox;
        }

        internal static void SetBoxSizeMode<T0>(T0 parameters, StockChartDX.PointAndFigureParameters.BoxSizeMode mode, int key1, short key2) where T0 : StockChartDX.PointAndFigureParameters
        {
            parameters.SizeMode = mode;
        }

        internal static string GetName<T0>(T0 area, short key1, int key2) where T0 : StockChartDX.ColoredAreaData
        {
            return area.Name;
        }

        internal static int GetObjectCount2<T0>(T0 chart, StockChartDX.ObjectType objectType, short key1, short key2) where T0 : StockChartDX.StockChartControl
        {
            return chart.GetObjectCount(objectType);
        }

        internal static void SetVolumeOverlay<T0>(T0 chart, StockChartDX.VolumeOverlay overlay, char key1, short key2) where T0 : StockChartDX.StockChartControl
        {
            chart.VolumeOverlay = overlay;
        }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, char key1, short key2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        /// <summary>
        /// Reads the system metric for the vertical scroll bar width in pixels.
        /// </summary>
        internal static int GetScrollBarWidth(short key1, int key2)
        {
            return SystemInformation.VerticalScrollBarWidth;
        }

        /// <summary>
        /// Passing by ref avoids copying the DateTime; the result is 1 to 12.
        /// </summary>
        internal static int GetMonth(ref DateTime date, char key1, short key2)
        {
            return date.Month;
        }

        /// <summary>
        /// If format is not a string, the as-cast passes null and string.Format throws
        /// ArgumentNullException.
        /// </summary>
        internal static string FormatString<T0>(T0 format, object[] args, char key1, int key2) where T0 : class
        {
            return string.Format(format as string, args);
        }

        internal static void OpenConnection<T0>(T0 connection, int key1, int key2) where T0 : System.Data.Common.DbConnection
        {
            connection.Open();
        }

        internal static void SetElementBorders<T0>(T0 style, eStyleBorderType borderType, char side, int key) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            switch ((side ^ key) - 92)
            {
                case 0:
                    style.BorderBottom = borderType;
                    break;
                case 1:
                    style.BorderLeft = borderType;
                    break;
            }
        }

        internal static void SetBackground<T0, T1>(T1 colorTable, T0 background, char key1, short key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable where T1 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            colorTable.Background = background;
        }

        /// <summary>
        /// Returns the default timeframe that the price-style extension gives for the style.
        /// </summary>
        internal static PeriodicityPair GetPeriodicityPair(StockChartDX.PriceStyleEnum priceStyle, char key1, int key2)
        {
            return StockChartDX.PriceStyleEnumExtensions.GetDefaultTimeframe(priceStyle);
        }

        internal static void SetGaugeValue<T0>(T0 label, double value, int key1, char key2) where T0 : DevComponents.Instrumentation.GaugeCustomLabel
        {
            label.Value = value;
        }

        internal static void SetFrameBackColor<T0, T1>(T1 frame, T0 color, int key1, short key2) where T0 : DevComponents.Instrumentation.GradientFillColor where T1 : DevComponents.Instrumentation.GaugeFrame
        {
            frame.BackColor = color;
        }
    }
}
