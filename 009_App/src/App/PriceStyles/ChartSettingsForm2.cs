/*
 * A settings dialog that hosts a price-style options panel above a row of Accept, Cancel and Apply
 * buttons, followed by thin generic static wrappers that each read or set one property or make one
 * call. The constructor builds the controls, optionally loads an icon, docks the given panel into
 * the top cell and grows the form so the panel keeps its size. Apply passes parameters built from
 * the panel's price style and the chart to the panel, and a change raised by the panel closes the
 * dialog as Accept does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.PriceStyles
{
    internal sealed class ChartSettingsForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        private readonly miraFen.ctlChart chart;

        internal DevComponents.DotNetBar.ButtonX acceptButton;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.PanelEx backgroundPanel;

        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.ButtonX applyButton;
        private PriceStyleOptionsPanel optionsPanel;
        private IContainer components = null;

        public ChartSettingsForm2(miraFen.ctlChart chart, PriceStyleOptionsPanel panel, bool flag = false)
        {
            this.InitializeComponent();
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 545, 615);
            // Makes sure the window handle exists before the icon is set and before the handle is
            // read on the next line.
            if (!CandlesVolumeStyleForm.IsControlReady<Control>(this, 984, 'Ϧ'))
            {
                this.CreateHandle();
            }
            IntPtr handle = base.Handle;
            IComparable iconPath = ParameterRangeDialog.CombinePath<string, string, string>(ChartGroupForm.GetBaseDirectory<AppDomain>(ResourceLookup.GetCurrentDomain('Ί', 914), 782, 882), miraFen.Resources.beeAnalyzerDialogManager.GetText(null, 7, 736735218, 10L), RenkoSettingsControl.GetText(6, 2L, 1868265516), 'μ', 983);
            // The icon is loaded only when the combined path names an existing file; otherwise the
            // form keeps its default icon.
            if (ChartSelectionPanel.IsExistingFile<string>(iconPath as string, 296, 271))
            {
                miraFen.Resources.Images.SetIcon<Icon, DevComponents.DotNetBar.OfficeForm>(this, new Icon((string)(object)iconPath), '\u03A2', 1015);
            }

            this.chart = chart;
            // With no panel, layout is resumed and construction stops, so optionsPanel stays null
            // and Apply does nothing.
            if ((object)panel == null)
            {
                this.ResumeLayout();
                return;
            }
            Size panelSize;
            Size dockedSize;
            int widthDelta, heightDelta;
            Size newSize;
            this.optionsPanel = panel;
            StampedText.ApplyControlLayout<Control>(panel, 10, 915, 912);
            // The panel's size is captured before it is docked, because docking with Fill resizes
            // it to the cell.
            panelSize = ObjectPropertiesForm.GetControlSize<Control>(panel, 911, 956);
            KagiStyleSettingsForm.SetControlDock<Control>(panel, DockStyle.Fill, 1002, '϶');
            miraFen.Resources.ctlSidebarExpert.AddToCell<TableLayoutControlCollection, Control>(ControlLayoutHelper.GetTableControls<TableLayoutPanel>(this.layoutPanel, 10, '\u0019'), panel, 0, 0, 'ð', 183);
            ComboCell.SetColumnSpan<TableLayoutPanel, Control>(this.layoutPanel, panel, 4, 'Ʀ', 'Ƣ');
            dockedSize = ObjectPropertiesForm.GetControlSize<Control>(panel, 201, 250);
            // The form grows by however much docking shrank the panel; for example, 400x300 docked
            // to 350x260 gives deltas of 50 and 40, restoring the panel's own size.
            widthDelta = miraFen.Properties.Resources.GetSizeWidth(ref panelSize, 96, 37) - dockedSize.Width;
            heightDelta = panelSize.Height - dockedSize.Height;
            newSize = new System.Drawing.Size(base.Width + widthDelta, base.Height + heightDelta);
            base.Size = newSize;
            ((Control)panel).BringToFront();
            ((Control)panel).Focus();
            // A change raised by the panel is handled like a click on Accept, which ends the
            // dialog with OK.
            panel.AddChangedHandler(new EventHandler((sender, args) => this.OnAcceptButtonClick(this, EventArgs.Empty)));
            // Options are reset on Shown, after the form is on screen, not during construction.
            base.Shown += new EventHandler((sender, args) => panel.ResetOptions());
            this.ResumeLayout();
        }

        /// <summary>
        /// Ends the dialog with DialogResult.OK; it is wired both to the Accept button and to the
        /// panel's change event.
        /// </summary>
        private void OnAcceptButtonClick(Object sender, EventArgs e)
        {
            miraFen.Properties.Resources.SetFormDialogResult<Form>(this, DialogResult.OK, 'Ñ', 'ª');
        }

        private void OnApplyButtonClick(Object sender, EventArgs e)
        {
            if ((Object)this.optionsPanel == null)
            {
                return;
            }

            // The null-conditional passes null as the chart control when no chart was given, so
            // the parameters are still built from the panel's price style.
            this.optionsPanel.ApplyParameters(ObjectPropertiesForm.GetPriceStyleParameters<StockChartDX.StockChartControl>(this.optionsPanel.GetPriceStyle(), this.chart?.StockChartX1, '\u0095', 'Ê'));
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls: the options panel goes into row 0, and row 1 holds
        /// Apply in column 0, Accept in column 2 and Cancel in column 3. The layout panel sits
        /// inside the background panel, which is the form's only direct child. Layout is resumed
        /// without an immediate pass at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsForm2));
            this.acceptButton = new DevComponents.DotNetBar.ButtonX();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.backgroundPanel = new DevComponents.DotNetBar.PanelEx();
            FootprintSettingsForm.ShowControl<Control>(this.layoutPanel, 'Ȑ', 563);
            FootprintSettingsForm.ShowControl<Control>(this.backgroundPanel, 'ɥ', 582);
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 703, 760);
            StrategySettingsForm.SetAccessibleRole<Control>(this.acceptButton, AccessibleRole.PushButton, 749, '˨');
            VolumeOverlayOptionsPanel.ApplyResourceText<String, ComponentResourceManager, Object>(resources, this.acceptButton, RenkoSettingsControl.GetText(3, 10L, 1868265891), 274, 367);
            PriceStyleOptionsPanel.SetControlName<Control, String>(this.acceptButton, RenkoSettingsControl.GetText(2, 3L, 1868265890), 979, 935);
            miraFen.Resources.FrmColoredAreas.SetButtonStyle<PopupItemControl>(this.acceptButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ü', '¤');
            PriceStyleOptionsPanel.AddClickHandler<EventHandler, Control>(this.acceptButton, new EventHandler(this.OnAcceptButtonClick), 274, 263);
            PriceStyleSettingsForm3.SetControlColor<Control>(this.layoutPanel, miraFen.Resources.frmStrategySettings.GetPanelColor(305, 282), 950, 914);
            VolumeOverlayOptionsPanel.ApplyResourceText<String, ComponentResourceManager, Object>(resources, this.layoutPanel, miraFen.Resources.Images.GetText(11L, 1376436804, 4), 621, 528);
            miraFen.Resources.ctlSidebarExpert.AddToCell<TableLayoutControlCollection, Control>(ControlLayoutHelper.GetTableControls<TableLayoutPanel>(this.layoutPanel, 643, 'ʐ'), this.acceptButton, 2, 1, '̢', 869);
            miraFen.Resources.ctlSidebarExpert.AddToCell<TableLayoutControlCollection, Control>(ControlLayoutHelper.GetTableControls<TableLayoutPanel>(this.layoutPanel, 491, 'Ǹ'), this.cancelButton, 3, 1, 'I', 14);
            miraFen.Resources.ctlSidebarExpert.AddToCell<TableLayoutControlCollection, Control>(ControlLayoutHelper.GetTableControls<TableLayoutPanel>(this.layoutPanel, 915, '\u0380'), this.applyButton, 0, 1, '\u0013', 84);
            PriceStyleOptionsPanel.SetControlName<Control, String>(this.layoutPanel, miraFen.Resources.Images.GetText(2L, 1376436802, 2), 164, 208);
            StrategySettingsForm.SetAccessibleRole<Control>(this.cancelButton, AccessibleRole.PushButton, 186, '¿');
            CandlesVolumeStyleForm.SetDialogResult<ButtonX>(this.cancelButton, System.Windows.Forms.DialogResult.Cancel, 502, 465);
            VolumeOverlayOptionsPanel.ApplyResourceText<String, ComponentResourceManager, Object>(resources, this.cancelButton, ResourceLookup.GetText(0, null, null, 2009569445), 730, 679);
            PriceStyleOptionsPanel.SetControlName<Control, String>(this.cancelButton, ResourceLookup.GetText(6, null, null, 2009569443), 70, 50);
            miraFen.Resources.FrmColoredAreas.SetButtonStyle<PopupItemControl>(this.cancelButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ě', 'Ń');
            StrategySettingsForm.SetAccessibleRole<Control>(this.applyButton, AccessibleRole.PushButton, 337, 'Ŕ');
            VolumeOverlayOptionsPanel.ApplyResourceText<String, ComponentResourceManager, Object>(resources, this.applyButton, miraFen.Resources.ctlChartRibbon.GetText(29, 1049562663, 8), 453, 440);
            PriceStyleOptionsPanel.SetControlName<Control, String>(this.applyButton, miraFen.Resources.ctlChartRibbon.GetText(14, 1049562671, 0), 832, 820);
            miraFen.Resources.FrmColoredAreas.SetButtonStyle<PopupItemControl>(this.applyButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ı', 'ũ');
            PriceStyleOptionsPanel.AddClickHandler<EventHandler, Control>(this.applyButton, new EventHandler(this.OnApplyButtonClick), 910, 923);
            CollectionHelpers.SetPanelColor<PanelEx>(this.backgroundPanel, ImbalanceSettingsPanel.ResolveSystemColor(178, 242), 63, 70);
            miraFen.Resources.ctlSidebarAlerts.SetColorSchemeStyle<PanelEx>(this.backgroundPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 662, 694);
            ObjectPropertiesPanel.GetControlCollection<Control>(this.backgroundPanel, 619, 'ɮ').Add((Control)this.layoutPanel);
            CollectionHelpers.SetPanelColor<PanelEx>(this.backgroundPanel, Color.Empty, 678, 732);
            resources.ApplyResources(this.backgroundPanel, miraFen.Properties.Resources.GetText(null, 4, 1934101968));
            this.backgroundPanel.Name = miraFen.Properties.Resources.GetText(null, 8, 1934101980);
            this.backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.backgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.backgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.backgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.backgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.backgroundPanel.Style.GradientAngle = 90;
            base.AcceptButton = (IButtonControl)this.acceptButton;
            resources.ApplyResources(this, ResourceLookup.GetText(3, null, null, 2009569454));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add((Control)this.backgroundPanel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = RenkoSettingsControl.GetText(8, 10L, 1868266475);
            ((Control)this.layoutPanel).ResumeLayout(false);
            ((Control)this.backgroundPanel).ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns null when the tag's column is not a GridColumn, because the cast uses as.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn ResolveGridColumn<T0>(T0 tag, Char token1, Char token2) where T0 : beeUI.GenericColumnTag
        {
            return (Object)tag.GetColum() as DevComponents.DotNetBar.SuperGrid.GridColumn;
        }

        /// <summary>
        /// In this wrapper and each one below, the two trailing parameters are never read.
        /// </summary>
        internal static bool ReadDrawLastPriceLine<T0>(T0 parameters, Int16 token1, Char token2) where T0 : StockChartDX.OHLCParameters
        {
            return ((StockChartDX.OHLCParameters)parameters).DrawLastPriceLine;
        }

        internal static void SetDownColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, Int16 token1, Int32 token2) where T0 : StockChartDX.EquiVolumeParameters
        {
            ((StockChartDX.EquiVolumeParameters)parameters).DownColor = color;
        }

        internal static void SetThreadSafeValue<T0>(T0 target, Boolean value, Char token1, Char token2) where T0 : calneVo.ThreadSafeBool
        {
            target.Value = value;
        }

        /// <summary>
        /// The study name is cast to string and the value is boxed before the call.
        /// </summary>
        internal static void SetLineStudyParameter<T0, T1, T2>(T2 chart, T1 studyName, int index, T0 value, int token1, int token2) where T1 : class where T2 : StockChartDX.StockChartControl
        {
            ((StockChartDX.StockChartControl)chart).SetLineStudyParam((string)(object)studyName, index, (object)value);
        }

        internal static void SetScaleType<T0>(T0 chart, StockChartDX.YAxisScaleType scaleType, Int16 token1, Int16 token2) where T0 : StockChartDX.StockChartControl
        {
            ((StockChartDX.StockChartControl)chart).ScaleType = scaleType;
        }

        internal static int GetSlippageTicks<T0>(T0 settings, int token1, Char token2) where T0 : calneVo.StrategySettings
        {
            return settings.SlippageTicks;
        }

        internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, Char token1, Int16 token2) where T0 : class where T1 : class
        {
            // Uses the culture-sensitive StartsWith overload; a null text throws, because the cast
            // yields null.
            return ((string)(Object)text).StartsWith((string)(Object)prefix);
        }

        internal static void SetExtraTimePrecision<T0>(T0 chart, bool value, Int16 token1, Int16 token2) where T0 : StockChartDX.StockChartControl
        {
            ((StockChartDX.StockChartControl)chart).ExtraTimePrecision = value;
        }

        internal static void SetLabelTextAlign<T0>(T0 label, System.Drawing.ContentAlignment alignment, Char token1, Char token2) where T0 : System.Windows.Forms.Label
        {
            ((System.Windows.Forms.Label)label).TextAlign = alignment;
        }

        /// <summary>
        /// Writes the flag as a single byte through BinaryWriter.Write(bool).
        /// </summary>
        internal static void WriteFlag<T0>(T0 writer, bool value, Char token1, Int32 token2) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        internal static void SetDateTimeValue<T0>(T0 input, System.DateTime value, Char token1, Int32 token2) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            ((DevComponents.Editors.DateTimeAdv.DateTimeInput)input).Value = value;
        }

        internal static void SetMaximizeRibbonText<T0, T1>(T1 localization, T0 text, int token1, Int16 token2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            ((DevComponents.DotNetBar.RibbonLocalization)localization).MaximizeRibbonText = (string)(object)text;
        }

        internal static void SetTickMarkWidth<T0>(T0 layout, float width, int token1, Int16 token2) where T0 : DevComponents.Instrumentation.TickMarkLayout
        {
            ((DevComponents.Instrumentation.TickMarkLayout)layout).Width = width;
        }
    }
}
