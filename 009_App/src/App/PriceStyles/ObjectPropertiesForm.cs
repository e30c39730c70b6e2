/*
 * Shows a `VolumeOverlayPanel` inside a fixed-size dialog with Apply, OK and close buttons, and
 * resizes the dialog to fit the panel. The constructor builds the controls through
 * `InitializeComponent`, puts the given panel in the top row of the table, and grows or shrinks
 * the form by how much the panel's size changed. Apply reads the overlay's current parameters and
 * applies them to the panel. The static generic helpers at the end each read or set a single
 * member of their argument.
 */
namespace App.PriceStyles
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using calneVo;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.Instrumentation;
    using StockChartDX;
    using unvell.D2DLib;

    internal sealed class ObjectPropertiesForm : MetroForm
    {
        private IContainer components;
        /// <summary>
        /// Shared by the constructor, `InitializeComponent` and the Apply handler: it holds the
        /// outer panel, the close button and the hosted overlay panel.
        /// </summary>
        private miraFen.Resources.frmObjectProperties.ControlSet controls;
        private beeTableLayoutPanel layoutPanel;
        private ButtonX applyButton;
        private ButtonX okButton;

        public ObjectPropertiesForm(VolumeOverlayPanel dlg)
        {
            this.InitializeComponent();
            FootprintSettingsForm.SuspendAndRefresh(this, 1014, 944);
            if (!CandlesVolumeStyleForm.IsControlReady(this, 753, 'ˏ'))
            {
                this.CreateHandle();
            }
            IntPtr handle = base.Handle;
            string iconPath = ParameterRangeDialog.CombinePath(
                ChartGroupForm.GetBaseDirectory(ResourceLookup.GetCurrentDomain('ȱ', 553), 376, 260),
                miraFen.Resources.beeAnalyzerDialogManager.DecodeString(null, 5, 736735216, 15L),
                RenkoSettingsControl.DecodeString(8, 6L, 1868265506),
                '\u0086', 237) as string;
            // The icon is set only when the combined path names an existing file, so a missing
            // icon leaves the default one in place.
            if (ChartSelectionPanel.IsExistingFile(iconPath, 386, 421))
            {
                miraFen.Resources.Images.SetFormIcon(this, new Icon(iconPath), 'ȑ', 580);
            }
            if (dlg != null)
            {
                this.controls.Overlay = dlg;
                StampedText.ApplyControlLayout(dlg, 10, 212, 215);
                // The size is captured before docking and adding to the cell, so it can be
                // compared with the size read after placement.
                Size size2 = GetControlSize(dlg, 264, 315);
                KagiStyleSettingsForm.SetControlDock(dlg, DockStyle.Fill, 813, '̱');
                miraFen.Resources.ctlSidebarExpert.AddToCell(ControlLayoutHelper.GetControls(layoutPanel, 84, 'G'), dlg, 0, 0, 'Ŏ', 265);
                // Row 0 holds the overlay across all four columns, while row 1 holds the buttons.
                layoutPanel.SetColumnSpan(dlg, 4);
                Size size = dlg.Size;
                // The form changes size by the same amount as the panel did: 400x300 before and
                // 250x200 after gives num=150 and num2=100, so the form grows by 150x100.
                int num = size2.Width - size.Width;
                int num2 = size2.Height - size.Height;
                Size size3 = new Size(base.Width + num, base.Height + num2);
                base.Size = size3;
                dlg.BringToFront();
                dlg.Focus();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Does nothing when the constructor was given a null panel.
        /// </summary>
        private void OnApplyClick(object a, EventArgs c)
        {
            if (this.controls.Overlay != null)
            {
                this.controls.Overlay.ApplyParameters(AlertEditorForm.GetOverlayParameters(this.controls.Overlay.GetOverlay(), 124, '@'));
            }
        }

        private void OnOkClick(object a, EventArgs c)
        {
            // Only sets the result to OK; the overlay's parameters are not applied here.
            miraFen.Properties.Resources.SetFormResult(this, DialogResult.OK, 'ƾ', 'ǅ');
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ObjectPropertiesForm));
            this.controls.Panel = new PanelEx();
            this.layoutPanel = new beeTableLayoutPanel();
            this.applyButton = new ButtonX();
            this.okButton = new ButtonX();
            this.controls.CloseButton = new ButtonX();
            FootprintSettingsForm.ShowControl(this.controls.Panel, 'ϓ', 1008);
            FootprintSettingsForm.ShowControl(this.layoutPanel, 'Ƌ', 424);
            FootprintSettingsForm.SuspendAndRefresh(this, 854, 785);

            VolumeOverlayOptionsPanel.ApplyResourceText(manager, this.controls.Panel, TypeHelpers.DecodeString(1, 1553595106, typeof(miraFen.beeOptimizationDialogManager), 8), 5, 120);
            CollectionHelpers.SetPanelColor(this.controls.Panel, Color.Empty, 922, 995);
            miraFen.Resources.ctlSidebarAlerts.SetColorSchemeStyle(this.controls.Panel, eDotNetBarStyle.StyleManagerControlled, 695, 663);
            ObjectPropertiesPanel.GetControlCollection(this.controls.Panel, 825, '̼').Add(this.layoutPanel);
            CollectionHelpers.SetPanelColor(this.controls.Panel, Color.Empty, 633, 515);
            PriceStyleOptionsPanel.SetControlName(this.controls.Panel, TypeHelpers.DecodeString(3, 1553595104, typeof(ChartSettingsForm), 7), 854, 802);
            ParameterRangeDialog.SetAlignment(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 340, 378), StringAlignment.Center, 983, 'έ');
            AreaSettingsForm.ApplyColorScheme(miraFen.Resources.chartBacktest.GetBackColor1(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 376, 342), 476, 'Ƿ'), eColorSchemePart.PanelBackground, 'Ȗ', 'Ȩ');
            RealTimeVolumePanel.SetBorderType(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 852, 890), eBorderType.SingleLine, 57, 3);
            AreaSettingsForm.ApplyColorScheme(LineOnCloseSettingsForm.GetBorderColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 35, 13), 576, 'Ƀ'), eColorSchemePart.PanelBorder, 'ͷ', '͉');
            AreaSettingsForm.ApplyColorScheme(VolumeOverlayOptionsPanel.GetItemForeColor(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 379, 341), 919, 1007), eColorSchemePart.PanelText, 'ƅ', 'ƻ');
            CollectionHelpers.SetGradientAngle(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle(this.controls.Panel, 584, 614), 90, 303, 305);

            VolumeOverlayOptionsPanel.ApplyResourceText(manager, this.layoutPanel, miraFen.Resources.Images.DecodeString(15L, 1376436801, 1), 473, 420);
            miraFen.Resources.ctlSidebarExpert.AddToCell(ControlLayoutHelper.GetControls(this.layoutPanel, 534, 'ȅ'), this.applyButton, 0, 1, 'ʛ', 732);
            miraFen.Resources.ctlSidebarExpert.AddToCell(ControlLayoutHelper.GetControls(this.layoutPanel, 740, '˷'), this.okButton, 2, 1, 'Ɯ', 475);
            miraFen.Resources.ctlSidebarExpert.AddToCell(ControlLayoutHelper.GetControls(this.layoutPanel, 130, '\u0091'), this.controls.CloseButton, 3, 1, 'l', 43);
            PriceStyleOptionsPanel.SetControlName(this.layoutPanel, miraFen.Resources.Images.DecodeString(13L, 1376436806, 6), 534, 610);

            VolumeOverlayOptionsPanel.ApplyResourceText(manager, this.applyButton, miraFen.Resources.ctlChartRibbon.DecodeString(28, 1049562669, 2), 607, 546);
            StrategySettingsForm.SetAccessibleRole(this.applyButton, AccessibleRole.PushButton, 622, 'ɫ');
            PriceStyleOptionsPanel.SetControlName(this.applyButton, miraFen.Resources.ctlChartRibbon.DecodeString(20, 1049562670, 1), 353, 277);
            miraFen.Resources.FrmColoredAreas.SetButtonStyle(this.applyButton, eDotNetBarStyle.StyleManagerControlled, '>', 'f');
            PriceStyleOptionsPanel.AddClickHandler(this.applyButton, new EventHandler(this.OnApplyClick), 909, 920);

            VolumeOverlayOptionsPanel.ApplyResourceText(manager, this.okButton, TypeHelpers.DecodeString(6, 1553595119, typeof(GridExtensions), 8), 11, 118);
            this.okButton.AccessibleRole = AccessibleRole.PushButton;
            this.okButton.Name = TypeHelpers.DecodeString(2, 1553595115, typeof(StrategySettingsControl), 25);
            this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new EventHandler(this.OnOkClick);

            manager.ApplyResources(this.controls.CloseButton, miraFen.Resources.beeAnalyzerDialogManager.DecodeString(null, 1, 736734930, 12L));
            this.controls.CloseButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.CloseButton.DialogResult = DialogResult.Cancel;
            this.controls.CloseButton.Name = miraFen.Resources.beeAnalyzerDialogManager.DecodeString(null, 5, 736734934, 12L);
            this.controls.CloseButton.Style = eDotNetBarStyle.StyleManagerControlled;

            manager.ApplyResources(this, ResourceLookup.DecodeString(3, null, null, 2009569454));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.controls.Panel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = miraFen.Properties.Resources.DecodeString(null, 8, 1934101680);
            this.controls.Panel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        internal static D2DColor GetOutlineColor<T>(T candles, int code1, char code2) where T : CandlesParameters
        {
            return candles.DownOutlineColor;
        }

        internal static void SaveBarHistory<T>(T selection, ref List<DataFeed.Bar> bars, short code1, char code2) where T : ChartSelection
        {
            selection.SaveHistory(ref bars);
        }

        internal static Size GetControlSize<T>(T control, short code1, short code2) where T : Control
        {
            return control.Size;
        }

        internal static void SetBarOpen<T>(T bar, double open, char code1, char code2) where T : BarInterface
        {
            bar.Open = open;
        }

        internal static PriceStyleParameters GetPriceStyleParameters<T>(PriceStyleEnum style, T chart, char code1, char code2) where T : StockChartControl
        {
            // The `as` cast yields null when `GetDefault` returns an object of another type.
            return PriceStyleParameters.GetDefault(style, chart) as PriceStyleParameters;
        }

        internal static GaugeCircularScaleCollection GetCircularScales<T>(T gauge, short code1, short code2) where T : GaugeControl
        {
            // The result is null if `CircularScales` is not a `GaugeCircularScaleCollection`.
            return gauge.CircularScales as GaugeCircularScaleCollection;
        }

        internal static void SetCanvasColor<T>(T panel, Color color, short code1, short code2) where T : PanelControl
        {
            panel.CanvasColor = color;
        }

        internal static void SetBrokerMin<T>(T costs, double min, char code1, char code2) where T : BrokerCosts
        {
            costs.Min = min;
        }

        internal static void SetColumnName<TName, TColumn>(TColumn column, TName name, short code1, int code2) where TName : class where TColumn : DataGridViewColumn
        {
            // Going through `object` lets any reference type compile, but a non-null name that is
            // not a string throws `InvalidCastException`; null passes through as null.
            column.Name = (string)(object)name;
        }
    }
}
