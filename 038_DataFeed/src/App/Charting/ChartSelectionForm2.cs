/*
 * Provides a modal dialog that lets the user pick a data symbol, an orders symbol and a time
 * window for a chart, and returns them as a ChartSourceAssetElement. The constructor builds the
 * controls, loads an optional icon, wires events, and posts a private window message so that
 * WndProc can hand focus to the selection control once the message loop runs. OK, Cancel, Escape
 * and the selection control's own events all converge on OnOkClick or OnCancelClick. While the
 * selection control reports it is not available, any attempt to close the form is refused.
 */
namespace App.Charting
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal sealed class ChartSelectionForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Window message one above WM_USER, the start of the range that applications may define
        /// for their own use; it is posted by the constructor and consumed in WndProc.
        /// </summary>
        private const int WmDeferredInit = 0x0401;

        private DataFeed.ChartSourceAssetElement AssetSelection;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private SymbolSelectionControl symbolSelection;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private HandleRef windowHandle;
        private IContainer components = null;

        /// <summary>
        /// Returns null until OnOkClick has succeeded.
        /// </summary>
        public DataFeed.ChartSourceAssetElement SelectedAsset()
        {
            return AssetSelection;
        }

        public ChartSelectionForm2()
        {
            InitializeComponent();
            DataFeed.Resources.CtlBaseBook.Ⴄ<Control>(this, 808, 840);
            // PostMessage needs a real window handle, so the handle is forced into existence here
            // rather than waiting for the form to be shown.
            if (!IsHandleCreated) CreateHandle();
            windowHandle = new HandleRef(this, Handle);
            object iconFile = DataFeed.Resources.BaseOrderManager.Combine<string, string, string>(DataFeed.Resources.ctlOrderManager.GetBaseDirectory<AppDomain>(DataFeed.OpenInterestByStrike.ChartDataItem.GetCurrentDomain(1016, 920), 93, 107), DataFeed.OrderBracketsInfo.Ⴅ(1672802695, 4, '\u009F'), DataFeed.OptionChainFilters.Ⴄ(null, 2029676503, 1, null), 180, 193);
            // The icon is only set when the path check passes, so a missing file leaves the
            // default icon.
            if (OrderConfirmationForm.PathExists<string>(iconFile as string, 'ɝ', 539))
            {
                DataFeed.Resources.BaseOrderManager.SetIcon<DevComponents.DotNetBar.OfficeForm, System.Drawing.Icon>(this, new System.Drawing.Icon(iconFile as string), 1, 'u');
            }
            FormClosing += HandleFormClosing;
            symbolSelection.StatusChanged += OnSymbolStatusChanged;
            symbolSelection.SettingsChanged += OnSymbolSettingsChanged;
            okButton.KeyUp += OnOkButtonKeyUp;
            cancelButton.KeyUp += OnCancelButtonKeyUp;
            // Posted rather than sent, so it is handled after construction, once a message loop
            // (for example ShowDialog) pumps it.
            beeUI.UIExtensions.PostMessage(windowHandle, WmDeferredInit, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            // The custom message is swallowed and never reaches base.WndProc.
            if (m.Msg == WmDeferredInit)
            {
                DataFeed.ChartTrailingStop.Focus<Control>(symbolSelection, 712, 695);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Forwards the preselected symbols and the time range to the selection control.
        /// </summary>
        public void ApplySelection(DataFeed.SymbolSelection preSelector, DataFeed.SymbolSelection ordersPreSelector, TimeSpan from, TimeSpan to)
        {
            symbolSelection.LoadSelection(preSelector, ordersPreSelector, from, to);
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // This blocks every kind of close, including the title-bar button, until IsAvailable
            // becomes true.
            e.Cancel = !symbolSelection.IsAvailable;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (!symbolSelection.IsAvailable)
            {
                return;
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Does nothing unless the control holds a symbol. DataSymbol comes from PendingSymbol and
        /// OrdersSymbol from SelectedSymbol, so the two can differ.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (!symbolSelection.HasSymbol)
            {
                return;
            }
            AssetSelection = new DataFeed.ChartSourceAssetElement
            {
                DataSymbol = symbolSelection.PendingSymbol,
                OrdersSymbol = symbolSelection.SelectedSymbol,
                FromTime = symbolSelection.StartTime,
                ToTime = symbolSelection.EndTime
            };
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Lets the selection control end the dialog as Cancel through the same IsAvailable check.
        /// </summary>
        private void OnSymbolStatusChanged(object sender, EventArgs e)
        {
            OnCancelClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lets the selection control confirm the dialog as if OK were clicked.
        /// </summary>
        private void OnSymbolSettingsChanged(object sender, EventArgs e)
        {
            OnOkClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Escape cancels even while focus is on OK.
        /// </summary>
        private void OnOkButtonKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OnCancelClick(this, EventArgs.Empty);
            }
        }

        private void OnCancelButtonKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OnCancelClick(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// symbolSelection fills row 0 across all three columns, and OK and Cancel sit in columns 1
        /// and 2 of row 1. Layout is suspended first and resumed without an immediate pass at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSelectionForm2));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            symbolSelection = new SymbolSelectionControl();
            okButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            panelEx = new DevComponents.DotNetBar.PanelEx();
            DataFeed.OrderBracketsInfo.SuspendLayout<Control>(tableLayoutPanel, 'Ò', '\u0082');
            DataFeed.OrderBracketsInfo.SuspendLayout<Control>(panelEx, 'Ȅ', 'ɔ');
            DataFeed.Resources.CtlBaseBook.Ⴄ<Control>(this, 47, 78);
            // tableLayoutPanel
            resources.ApplyResources(tableLayoutPanel, DataFeed.OrderBracketsInfo.Ⴅ(1672802599, 7, '\u001E'));
            tableLayoutPanel.Controls.Add(symbolSelection, 0, 0);
            tableLayoutPanel.Controls.Add(okButton, 1, 1);
            tableLayoutPanel.Controls.Add(cancelButton, 2, 1);
            tableLayoutPanel.Name = DataFeed.OrderBracketsInfo.Ⴅ(1672802594, 2, 'ò');
            // symbolSelection
            symbolSelection.IsEnabled = true;
            tableLayoutPanel.SetColumnSpan(symbolSelection, 3);
            resources.ApplyResources(symbolSelection, DataFeed.ComboRealMarketOrder.Ⴃ(849891846, 4, 25));
            symbolSelection.Name = DataFeed.ComboRealMarketOrder.Ⴃ(849891841, 3, 5);
            // okButton
            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, DataFeed.OpenInterestOptionPain.Ⴐ(6, 1488752651, 8, typeof(DataFeed.ChartSources.SingleAsset)));
            okButton.Name = DataFeed.OpenInterestOptionPain.Ⴐ(3, 1488752654, 3, typeof(DataFeed.SecurityType));
            okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += OnOkClick;
            // cancelButton
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cancelButton, DataFeed.OpenInterestOptionPain.Ⴐ(1, 1488752640, 15, typeof(DataFeed.ctlOrderManager.ႳႰႭႤ)));
            cancelButton.Name = DataFeed.OpenInterestOptionPain.Ⴐ(0, 1488752641, 9, typeof(DataFeed.OptionChain.ac));
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cancelButton.Click += OnCancelClick;
            // panelEx
            panelEx.CanvasColor = System.Drawing.Color.Empty;
            panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelEx, DataFeed.FrmGenericEditOrder.Ⴈ(340659002, 4, 11, null));
            panelEx.Name = DataFeed.FrmGenericEditOrder.Ⴈ(340658998, 8, 1, null);
            panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // form
            resources.ApplyResources(this, DataFeed.IChartSourceAssetsSettingsControl.Ⴐ(1533700689, 5, '¥'));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = DataFeed.IChartSourceAssetsSettingsControl.Ⴐ(1533700927, 5, 'X');
            tableLayoutPanel.ResumeLayout(false);
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each of these helpers performs a single property assignment or read. Their callKey and
        /// callCheck arguments take no part in the result.
        /// </summary>
        internal static void SetContextMenu<T0, T1>(T1 control, T0 menu, short callKey, short callCheck) where T0 : ContextMenu where T1 : Control
        {
            control.ContextMenu = menu;
        }

        internal static void SetAllowDrop<T0>(T0 control, bool allowDrop, short callKey, char callCheck) where T0 : Control
        {
            control.AllowDrop = allowDrop;
        }

        internal static void SetControlName<T0, T1>(T1 control, T0 name, short callKey, short callCheck) where T0 : class where T1 : Control
        {
            // The cast throws InvalidCastException when name is not a string.
            control.Name = (string)(object)name;
        }

        internal static void SetDialogResult<T0>(T0 button, DialogResult result, int callKey, short callCheck) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.DialogResult = result;
        }

        internal static void SetColumnName<T0, T1>(T1 column, T0 name, short callKey, short callCheck) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.Name = (string)(object)name;
        }

        internal static object GetItemTag<T0>(T0 item, short callKey, char callCheck) where T0 : ToolStripItem
        {
            return item.Tag;
        }

        internal static void SetFileName<T0, T1>(T0 dialog, T1 fileName, char callKey, short callCheck) where T0 : FileDialog where T1 : class
        {
            dialog.FileName = (string)(object)fileName;
        }

        internal static void SetRowHeight<T0>(T0 rowStyle, float height, int callKey, short callCheck) where T0 : RowStyle
        {
            rowStyle.Height = height;
        }

        /// <summary>
        /// Passes exactly two format arguments; format must be a string or the cast throws.
        /// </summary>
        internal static void LogWarning<T0, T1, T2, T3>(T2 logger, T1 format, T3 firstArg, T0 secondArg, short callKey, char callCheck) where T1 : class where T2 : zalneBex.Logger
        {
            logger.WarnFormat((string)(object)format, firstArg, secondArg);
        }

        /// <summary>
        /// Has no constructor or methods, so all of its fields stay null until something assigns
        /// them.
        /// </summary>
        internal sealed class ChartSelectionLayout
        {
            internal IContainer components;

            internal beeUI.beeTableLayoutPanel layoutPanel;

            internal Label captionLabel;

            internal Label titleLabel;

            internal Label subtitleLabel;

            internal Label hintLabel;

            internal DevComponents.DotNetBar.LabelX infoLabel;

            internal DevComponents.DotNetBar.ButtonX cancelButton;
        }
    }
}
