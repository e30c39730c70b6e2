/*
 * Runs a fixed-size dialog around a chart-source asset settings panel with submit and cancel
 * buttons, sized to the panel's ideal size. The constructor builds the controls, gives the panel
 * the chart source and wires its events and the Escape key to submit or cancel. It then posts
 * itself a custom message so the panel gets focus once the message loop runs. A submit reports OK
 * only when the panel applies its settings to the source. Any close is blocked while the panel
 * reports that it cannot cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace DataFeed.Selections
{
    public partial class FrmSelectMultiAssetChart : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Custom message id, WM_USER + 1, that the form posts to its own window and handles in
        /// WndProc.
        /// </summary>
        private const int WmFocusPanel = 0x0401;

        private beeUI.beeTableLayoutPanel _table;
        private GridColumn _assetColumn;
        private GridColumn _valueColumn;
        private ButtonX _cancelButton;
        private SecurityTypeConverter.ControlSet _controls;

        public FrmSelectMultiAssetChart(IChartSource source = null)
        {
            InitializeComponent();
            this.SetSizeToActive();
            // The native window must exist before it is wrapped in a HandleRef and used as the
            // target of the posted message.
            if (!IsHandleCreated)
                CreateHandle();
            _controls.Handle = new HandleRef(this, Handle);
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                OpenInterestByExpiry.ChartDataItem.ResolveString(28, 1632378512, null, 0),
                OpenInterestExport.ChartDataItem.LookupString(3, 241597972, 20));
            if (File.Exists(iconPath))
                this.Icon = new System.Drawing.Icon(iconPath);
            // This also stops closes started by HandleCancel or a successful submit whenever
            // CanCancel is false.
            FormClosing += (sender, e) => e.Cancel = !_controls.Data.CanCancel;

            // Fixed margins are added to the panel's ideal size. For example, an ideal size of
            // 400x300 gives a form of 422x372.
            int requiredWidth = 22 + _controls.Data.IdealWidth;
            int requiredHeight = 72 + _controls.Data.IdealHeight;

            if (this.Size.Width != requiredWidth || this.Size.Height != requiredHeight)
                this.Size = new System.Drawing.Size(requiredWidth, requiredHeight);

            _controls.ChartSource = source;

            _controls.Data.Initialize(source);
            _controls.Data.OnCancel += (o, e) => HandleCancel();
            // The panel's continue event runs the same checks as a click on the submit button.
            _controls.Data.OnContinue += (o, _) => HndleSubmit(this, EventArgs.Empty);
            _controls.Button.KeyUp += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    HandleCancel();
            };
            _cancelButton.KeyUp += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    HandleCancel();
            };
            // The message is posted, not sent, so it is handled after the constructor returns and
            // the message loop is running.
            beeUI.UIExtensions.PostMessage(_controls.Handle, WmFocusPanel, IntPtr.Zero, IntPtr.Zero);
        }
        protected override void WndProc(ref Message m)
        {
            // The focus message is consumed here and never reaches the base handler.
            if (m.Msg == WmFocusPanel)
                _controls.Data.Focus();
            else
                base.WndProc(ref m);
        }
        private void HndleSubmit(object sender, EventArgs e)
        {
            // A missing source, a panel that cannot submit or a failed apply each leave the dialog
            // open with no result set.
            if (_controls.ChartSource == null)
                return;

            if (!_controls.Data.CanSubmit)
                return;

            if (!_controls.Data.ApplyTo(_controls.ChartSource))
                return;

            DialogResult = DialogResult.OK;
            Close();
        }
        private void HandleCancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            // The container in _controls.Components is disposed only on an explicit dispose.
            if (disposing && _controls.Components != null)
                _controls.Components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSelectMultiAssetChart));
            _controls.Panel = new PanelEx();
            _table = new beeUI.beeTableLayoutPanel();
            _assetColumn = new GridColumn();
            _valueColumn = new GridColumn();
            _controls.Button = new ButtonX();
            _cancelButton = new ButtonX();
            _controls.Data = new ChartSourceAssetsSettingsPanel();
            _controls.Panel.SuspendLayout();
            _table.SuspendLayout();
            SuspendLayout();

            _controls.Panel.CanvasColor = Color.Empty;
            _controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _controls.Panel.Controls.Add(_table);
            _controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_controls.Panel, ChartPriceEditor.ResolveAssemblyString(8, null, null, 1947107598));
            _controls.Panel.Name = ChartPriceEditor.ResolveAssemblyString(8, null, null, 1947107598);
            _controls.Panel.Style.Alignment = StringAlignment.Center;
            _controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _controls.Panel.Style.Border = eBorderType.SingleLine;
            _controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _controls.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(_table, FrmSelectDatafeedMultiple.ResolveString(2139519060, typeof(ChainDownloadProgressDelegate), 6, null));
            _table.Controls.Add(_controls.Button, 1, 1);
            _table.Controls.Add(_cancelButton, 2, 1);
            _table.Controls.Add(_controls.Data, 0, 0);
            _table.Name = FrmSelectDatafeedMultiple.ResolveString(2139519059, typeof(PortfolioChangedDelegate), 1, null);

            _assetColumn.AllowEdit = false;
            _assetColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            _assetColumn.EnableHeaderMarkup = true;
            resources.ApplyResources(_assetColumn, SingleAssetSettingsControl.DecodeString(1176216045, 5, 'î', 12));
            _assetColumn.Name = SingleAssetChartSource.DecodeString(8, 495257612, null);
            _assetColumn.ReadOnly = true;

            _valueColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            _valueColumn.EditorType = typeof(GridIntegerInputEditControl);
            _valueColumn.EnableHeaderMarkup = true;
            resources.ApplyResources(_valueColumn, SingleAssetChartSource.DecodeString(3, 495257748, null));
            _valueColumn.Name = SingleAssetChartSource.DecodeString(0, 495257619, null);

            _controls.Button.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_controls.Button, ChartPriceEditor.ResolveResourceString(14, 989108559, 2));
            _controls.Button.Name = ChartPriceEditor.ResolveResourceString(24, 989108559, 2);
            _controls.Button.Style = eDotNetBarStyle.StyleManagerControlled;
            _controls.Button.Click += HndleSubmit;

            _cancelButton.AccessibleRole = AccessibleRole.PushButton;
            _cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(_cancelButton, SingleAssetSettingsControl.DecodeString(1176216046, 2, '´', 3));
            _cancelButton.Name = SingleAssetSettingsControl.DecodeString(1176216047, 3, '\u001C', 8);
            _cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;

            _controls.Data.SetBarsCount(250);
            _table.SetColumnSpan(_controls.Data, 3);
            resources.ApplyResources(_controls.Data, ChartPriceEditor.ResolveAssemblyString(8, null, null, 1947107434));
            _controls.Data.Name = ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107425);

            resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(1, null, null, 1947107647));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_controls.Panel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = OpenInterestByExpiry.ChartDataItem.ResolveString(13, 1632378399, null, 3);
            _controls.Panel.ResumeLayout(false);
            _table.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds six label references and has no behavior of its own.
        /// </summary>
        internal sealed class LabelGroup
        {
            internal Label TitleLabel;
            internal Label HintLabel;
            internal Label ValueLabel;
            internal Label CaptionLabel;
            internal Label StatusLabel;
            internal Label DetailLabel;

            internal LabelGroup()
            {
            }
        }
    }
}
