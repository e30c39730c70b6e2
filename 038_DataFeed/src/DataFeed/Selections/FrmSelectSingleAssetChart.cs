/*
 * A fixed-size dialog that hosts a SingleAssetSettingsControl for one IChartSource. The
 * constructor builds the controls, sizes the form around the settings control and wires its
 * continue and cancel events to FrmOk and FrmCancel. It then posts the form a window message,
 * which WndProc handles once the message loop runs. Both exit paths set DialogResult before
 * closing, and OnClosing can veto any close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Charting;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace DataFeed.Selections
{
    public class FrmSelectSingleAssetChart : MetroForm
    {
        private readonly HandleRef handleRef;
        private beeTableLayoutPanel tblMain;
        private ButtonX btnCancel;
        private SingleAssetSettingsControl assetsSettings;
        private RealMarketOrderForm.ControlBag controlBag;

        public FrmSelectSingleAssetChart(IChartSource source = null)
        {
            controlBag = new RealMarketOrderForm.ControlBag();
            InitializeComponent();

            DataFeed.Resources.CtlBaseBook.InitializeControl<Control>(this, 178, 192);

            if (!ChartSourceAssetElement.IsControlAvailable<Control>(this, 462, 'Ʋ'))
            {
                CreateHandle();
            }

            // The handle must exist here because the PostMessage at the end of the constructor
            // targets it.
            handleRef = new HandleRef(this, Handle);

            string res = ChartOrderParameters.CombinePaths<string, string, string>(
                SecurityTypeConverter.GetBaseDirectory<AppDomain>(FrmSelectDatafeedMultiple.GetCurrentDomain(347, 335), 'â', '·'),
                OpenInterestByExpiry.ChartDataItem.ResolveString(18, 1632378512, null, 0),
                OpenInterestExport.ChartDataItem.LookupString(3, 241597972, 29),
                118,
                '\u0019');
            // The icon is set only when the built path names an existing file.
            if (FrmConfirmCancelOrders.FileExists<string>(res, 320, 'ń'))
            {
                DataFeed.Resources.Forms.Book.SetFormIcon<OfficeForm, Icon>(this, new Icon(res), 74, 39);
            }

            SingleAssetChartSource.AddFormClosingHandler<Form, FormClosingEventHandler>(this, new FormClosingEventHandler(OnClosing), 209, 'ý');
            // The target size is the settings control's ideal size plus a fixed margin, so an
            // ideal 400 by 300 gives 422 by 372.
            var clientSize = new Size(22 + assetsSettings.IdealWidth, 72 + assetsSettings.IdealHeight);

            var currentSize = OpenInterestByStrike.GetFormSize<Form>(this, 'ˌ', 'ʤ');
            bool sizeMatches = OptionChainFilters.GetSizeWidth(ref currentSize, 'ͳ', 'ͦ') == clientSize.Width;
            // Height is compared only when the width already matches, and the new size is applied
            // if either dimension differs.
            if (sizeMatches)
            {
                currentSize = OpenInterestByStrike.GetFormSize<Form>(this, 'ü', '\u0094');
                sizeMatches = FrmOrderConfirmation.GetHeight(ref currentSize, 797, 862) == clientSize.Height;
            }

            if (!sizeMatches)
            {
                QuantityAmountSelection.ApplyFormSize<Form>(this, clientSize, 314, 'ō');
            }

            controlBag.ChartSource = source;
            assetsSettings.Initialize(source);
            assetsSettings.OnCancel += FrmCancelBtnClick;
            assetsSettings.OnContinue += FrmOkBtnClick;
            controlBag.CloseButton.KeyUp += OnKeyDown;
            btnCancel.KeyUp += OnCancelKeyDown;

            // 1025 is WM_USER + 1. Posting it defers the call on assetsSettings until the message
            // loop processes it, after construction.
            UIExtensions.PostMessage(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            if (IChartSourceAssetsSettingsControl.GetMessageId(ref m, 'ʭ', 700) == 1025)
            {
                IChartSourceSerializationSupport.IsControlFocusable<Control>(assetsSettings, 3, 17);
                return;
            }
            base.WndProc(ref m);
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // A close is cancelled whenever the settings control reports it cannot cancel, and
            // this includes the close in FrmCancel.
            IChartSource.SetCancelFlag<CancelEventArgs>(e, !assetsSettings.CanCancel, 'Ν', 918);
        }

        private void FrmOk(object sender, EventArgs e)
        {
            // Each failed check returns silently and leaves the dialog open with no DialogResult
            // set. ApplyTo must also report success.
            if (!assetsSettings.CanSubmit)
            {
                return;
            }
            if (controlBag.ChartSource == null)
            {
                return;
            }
            if (!assetsSettings.ApplyTo(controlBag.ChartSource))
            {
                return;
            }

            // DialogResult is set before Close so that a ShowDialog caller reads OK.
            AccountsDetailsControl.SetDialogResult<Form>(this, DialogResult.OK, 434, 482);
            Close();
        }

        private void FrmCancel()
        {
            AccountsDetailsControl.SetDialogResult<Form>(this, DialogResult.Cancel, 872, 824);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controlBag.Components != null)
                {
                    controlBag.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layouts stay suspended while building. The settings control spans three columns at cell
        /// 0,0, the buttons sit at cells 1,1 and 2,1, and the confirm button's click runs FrmOk.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmSelectSingleAssetChart));
            this.tblMain = new beeUI.beeTableLayoutPanel();
            this.controlBag.CloseButton = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.assetsSettings = new SingleAssetSettingsControl();
            this.controlBag.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            OrderSideStringConverter.SuspendControlLayout<Control>(this.tblMain, 62, '\u000F');
            OrderSideStringConverter.SuspendControlLayout<Control>(this.controlBag.ContentPanel, 282, 'ī');
            ChartTrailingStop.PrepareControlLayout<Control>(this, '\u0086', '\u0095');
            // 
            // tblMain
            // 
            FrmSelectDatafeedMultiple.ApplyLocalizedText<string, ComponentResourceManager, object>(resources, this.tblMain, FrmSelectDatafeedMultiple.ResolveString(2139519051, typeof(MultiLegSymbol), 4, null), 777, 849);
            FrmSymbolsCreation.AddToLayout<Control, TableLayoutControlCollection>(IChartSourceAssetsSettingsControl.GetLayoutControls<TableLayoutPanel>(this.tblMain, 'Ȣ', 565), this.controlBag.CloseButton, 1, 1, '˭', 762);
            FrmSymbolsCreation.AddToLayout<Control, TableLayoutControlCollection>(IChartSourceAssetsSettingsControl.GetLayoutControls<TableLayoutPanel>(this.tblMain, '\u0344', 851), this.btnCancel, 2, 1, '\u0007', 16);
            FrmSymbolsCreation.AddToLayout<Control, TableLayoutControlCollection>(IChartSourceAssetsSettingsControl.GetLayoutControls<TableLayoutPanel>(this.tblMain, 'ţ', 372), this.assetsSettings, 0, 0, 'ú', 237);
            HistoryContextEvents.SetControlName<Control, string>(this.tblMain, FrmSelectDatafeedMultiple.ResolveString(2139519049, typeof(OptionChain.DelegateCache), 6, null), 'Ǫ', 'Ɔ');
            // 
            // CloseButton
            // 
            AssetChartSelectionForm.SetAccessibleRole<Control>(this.controlBag.CloseButton, AccessibleRole.PushButton, 544, 517);
            FrmSelectDatafeedMultiple.ApplyLocalizedText<string, ComponentResourceManager, object>(resources, this.controlBag.CloseButton, SingleAssetSettingsControl.DecodeString(1176216046, 6, '\u0019', 11), 362, 306);
            HistoryContextEvents.SetControlName<Control, string>(this.controlBag.CloseButton, SingleAssetSettingsControl.DecodeString(1176216046, 6, '\t', 6), 'ʡ', 'ˍ');
            DataFeed.Resources.ctlOrderManager.ApplyPopupStyle<PopupItemControl>(this.controlBag.CloseButton, eDotNetBarStyle.StyleManagerControlled, 970, 966);
            DataFeed.Properties.Resources.AddClickHandler<Control, EventHandler>(this.controlBag.CloseButton, new EventHandler(FrmOk), 322, 256);
            // 
            // btnCancel
            // 
            AssetChartSelectionForm.SetAccessibleRole<Control>(this.btnCancel, AccessibleRole.PushButton, 609, 580);
            FrmOrderConfirmation.SetDialogResult<ButtonX>(this.btnCancel, DialogResult.Cancel, '\u0083', '¶');
            FrmSelectDatafeedMultiple.ApplyLocalizedText<string, ComponentResourceManager, object>(resources, this.btnCancel, SingleAssetChartSource.DecodeString(5, 495257746, null), 537, 577);
            HistoryContextEvents.SetControlName<Control, string>(this.btnCancel, SingleAssetChartSource.DecodeString(8, 495257759, null), 'ͤ', '̈');
            DataFeed.Resources.ctlOrderManager.ApplyPopupStyle<PopupItemControl>(this.btnCancel, eDotNetBarStyle.StyleManagerControlled, 953, 949);
            // 
            // assetsSettings
            // 
            FrmCancelOrderConfirmation.SetColumnSpanOf<TableLayoutPanel, Control>(this.tblMain, this.assetsSettings, 3, 848, 856);
            FrmSelectDatafeedMultiple.ApplyLocalizedText<string, ComponentResourceManager, object>(resources, this.assetsSettings, ChartPriceEditor.ResolveResourceString(13, 989108598, 2), 977, 905);
            HistoryContextEvents.SetControlName<Control, string>(this.assetsSettings, ChartPriceEditor.ResolveResourceString(30, 989108596, 0), 'ƃ', 'ǯ');
            // 
            // ContentPanel
            // 
            OpenInterestOptionPain.ChartDataItem.ApplyPanelColors<PanelEx>(this.controlBag.ContentPanel, Color.Empty, 'ś', 'ă');
            OpenInterestByExpiry.ChartDataItem.SetColorScheme<PanelEx>(this.controlBag.ContentPanel, eDotNetBarStyle.StyleManagerControlled, 596, 'ɤ');
            MultiLegOrderRequest.GetControls<Control>(this.controlBag.ContentPanel, '̊', 829).Add(this.tblMain);
            OpenInterestOptionPain.ChartDataItem.ApplyPanelColors<PanelEx>(this.controlBag.ContentPanel, Color.Empty, 'Ƕ', 'Ư');
            FrmSelectDatafeedMultiple.ApplyLocalizedText<string, ComponentResourceManager, object>(resources, this.controlBag.ContentPanel, OpenInterestExport.ChartDataItem.LookupString(4, 241598157, 21), 478, 390);
            HistoryContextEvents.SetControlName<Control, string>(this.controlBag.ContentPanel, OpenInterestExport.ChartDataItem.LookupString(5, 241598156, 2), 'Ȏ', 'ɢ');
            ctlInfoFutureBlock.GetPanelItemStyle<PanelEx>(this.controlBag.ContentPanel, '9', 101).Alignment = StringAlignment.Center;
            this.controlBag.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controlBag.ContentPanel.Style.Border = eBorderType.SingleLine;
            this.controlBag.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controlBag.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controlBag.ContentPanel.Style.GradientAngle = 90;
            // 
            // FrmSelectSingleAssetChart
            // 
            resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107645));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controlBag.ContentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ChartPriceEditor.ResolveResourceString(20, 989108484, 1);
            this.tblMain.ResumeLayout(false);
            this.controlBag.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void FrmCancelBtnClick(object sender, EventArgs e)
        {
            FrmCancel();
        }

        private void FrmOkBtnClick(object sender, EventArgs e)
        {
            FrmOk(this, EventArgs.Empty);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is acted on, and releasing it on the confirm button cancels the dialog.
            if (OpenInterestOptionPain.ChartDataItem.GetKeyCode<KeyEventArgs>(e, 1015, 'ϼ') != Keys.Escape)
            {
                return;
            }

            FrmCancel();
        }

        private void OnCancelKeyDown(object sender, KeyEventArgs e)
        {
            if (OpenInterestOptionPain.ChartDataItem.GetKeyCode<KeyEventArgs>(e, 196, 'Ï') != Keys.Escape)
            {
                return;
            }

            FrmCancel();
        }
    }
}
