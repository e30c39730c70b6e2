/*
 * Shows a 5-by-4 grid of buttons and reports the user's choice through two events. Clicking a
 * button parses its text as an integer, stores it as the selected index and raises Confirmed,
 * while Escape or a click on the control's own surface raises Cancelled. Callers subscribe with
 * AddConfirmed or AddCancelled and read the value with GetSelectedIndex inside their Confirmed
 * handler. The helper object _fields owns the container panel, five of the buttons and the
 * components container that Dispose releases.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Charting
{
    internal sealed class OrderButtonPanel : UserControl
    {
        /// <summary>
        /// Raised only after a button's text has parsed and been stored, so GetSelectedIndex is
        /// already current inside the handler.
        /// </summary>
        public event EventHandler Confirmed;
        public event EventHandler Cancelled;

        internal void AddConfirmed(EventHandler handler) => Confirmed += handler;

        internal void AddCancelled(EventHandler handler) => Cancelled += handler;
        /// <summary>
        /// Stays 0 until a button whose text parses as an integer is clicked, and then keeps the
        /// last such value.
        /// </summary>
        private int _orderSelection;

        private TableLayoutPanel tblMain;

        private ButtonX btnQty00;
        private ButtonX btnQty02;
        private ButtonX btnQty04;

        private ButtonX btnQty10;
        private ButtonX btnQty12;
        private ButtonX btnQty13;

        private ButtonX btnQty20;
        private ButtonX btnQty21;
        private ButtonX btnQty22;
        private ButtonX btnQty23;
        private ButtonX btnQty24;

        private ButtonX btnQty31;
        private ButtonX btnQty32;
        private ButtonX btnQty33;
        private ButtonX btnQty34;

        private OrderControls _fields;

        #region Constructor - Initialise Components
        public OrderButtonPanel()
        {
            _fields = new OrderControls();
            InitializeComponent();

            // Only clicks that land on the control itself arrive here, not clicks on its child
            // buttons.
            Click += CloseWindow_Click;
            KeyUp += OrderButtonPanel_KeyUp;
        }
        #endregion

        public int GetSelectedIndex()
        {
            return _orderSelection;
        }

        private void SetSelectedIndex(int value)
        {
            _orderSelection = value;
        }

        #region Click Handlers
        private void CloseWindow_Click(object sender, EventArgs e)
        {
            var value = Cancelled;
            if (value == null)
            {
                return;
            }
            value(this, EventArgs.Empty);
        }
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            // Components is set to null after disposal, so a second Dispose call skips this block.
            if (disposing && _fields.Components != null)
            {
                _fields.Components.Dispose();
                _fields.Components = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Every grid button is wired here. For example, text "5" stores 5 and raises Confirmed,
        /// while text that does not parse changes nothing and raises no event.
        /// </summary>
        private void QuantityAndPriceOrder_Click(object sender, EventArgs e)
        {
            var butXOrder = sender as ButtonX;

            if (butXOrder is null)
            { return; }

            var value = 0;

            if (int.TryParse(butXOrder.Text, out value))
            {
                SetSelectedIndex(value);

                var handler = Confirmed;
                if (handler == null)
                {
                    return;
                }
                handler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Return goes through the click handler, so the same parse rule applies. In
        /// InitializeComponent, only btnQty00 is wired to this handler.
        /// </summary>
        private void QuantityButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is ButtonX))
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        var value = Cancelled;
                        if (value == null)
                        {
                            return;
                        }
                        value.Invoke(this, EventArgs.Empty);
                        break;
                    }
                case Keys.Return:
                    QuantityAndPriceOrder_Click(sender, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Handles Escape at panel level. Other keys are ignored.
        /// </summary>
        private void OrderButtonPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }
            var value = Cancelled;
            if (value == null)
            {
                return;
            }
            value.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each column takes 20% of the width and each row 25% of the height. Button names and
        /// texts come from lookup calls at run time, so what a click does depends on whether that
        /// text parses as an integer.
        /// </summary>
        private void InitializeComponent()
        {
            _fields.ButtonPanel = new PanelEx();
            tblMain = new TableLayoutPanel();
            btnQty00 = new ButtonX();
            _fields.OkButton = new ButtonX();
            btnQty02 = new ButtonX();
            _fields.CancelButton = new ButtonX();
            btnQty04 = new ButtonX();
            btnQty10 = new ButtonX();
            _fields.ApplyButton = new ButtonX();
            btnQty12 = new ButtonX();
            btnQty13 = new ButtonX();
            _fields.HelpButton = new ButtonX();
            btnQty20 = new ButtonX();
            btnQty21 = new ButtonX();
            btnQty22 = new ButtonX();
            btnQty23 = new ButtonX();
            btnQty24 = new ButtonX();
            _fields.CloseButton = new ButtonX();
            btnQty31 = new ButtonX();
            btnQty32 = new ButtonX();
            btnQty33 = new ButtonX();
            btnQty34 = new ButtonX();
            _fields.ButtonPanel.SuspendLayout();
            tblMain.SuspendLayout();
            SuspendLayout();
            //
            // ButtonPanel
            //
            _fields.ButtonPanel.CanvasColor = Color.Empty;
            _fields.ButtonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _fields.ButtonPanel.Controls.Add(tblMain);
            _fields.ButtonPanel.DisabledBackColor = Color.Empty;
            _fields.ButtonPanel.Dock = DockStyle.Fill;
            _fields.ButtonPanel.Location = new Point(0, 0);
            _fields.ButtonPanel.Margin = new Padding(0);
            _fields.ButtonPanel.Name = OpenInterestExport.ChartDataItem.LookupString(1, 241598152, 8);
            _fields.ButtonPanel.Size = new Size(300, 110);
            _fields.ButtonPanel.Style.Alignment = StringAlignment.Center;
            _fields.ButtonPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _fields.ButtonPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            _fields.ButtonPanel.Style.Border = eBorderType.SingleLine;
            _fields.ButtonPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _fields.ButtonPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _fields.ButtonPanel.Style.GradientAngle = 90;
            _fields.ButtonPanel.TabIndex = 0;
            //
            // tblMain
            //
            tblMain.ColumnCount = 5;
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tblMain.Controls.Add(btnQty00, 0, 0);
            tblMain.Controls.Add(_fields.OkButton, 1, 0);
            tblMain.Controls.Add(btnQty02, 2, 0);
            tblMain.Controls.Add(_fields.CancelButton, 3, 0);
            tblMain.Controls.Add(btnQty04, 4, 0);
            tblMain.Controls.Add(btnQty10, 0, 1);
            tblMain.Controls.Add(_fields.ApplyButton, 1, 1);
            tblMain.Controls.Add(btnQty12, 2, 1);
            tblMain.Controls.Add(btnQty13, 3, 1);
            tblMain.Controls.Add(_fields.HelpButton, 4, 1);
            tblMain.Controls.Add(btnQty20, 0, 2);
            tblMain.Controls.Add(btnQty21, 1, 2);
            tblMain.Controls.Add(btnQty22, 2, 2);
            tblMain.Controls.Add(btnQty23, 3, 2);
            tblMain.Controls.Add(btnQty24, 4, 2);
            tblMain.Controls.Add(_fields.CloseButton, 0, 3);
            tblMain.Controls.Add(btnQty31, 1, 3);
            tblMain.Controls.Add(btnQty32, 2, 3);
            tblMain.Controls.Add(btnQty33, 3, 3);
            tblMain.Controls.Add(btnQty34, 4, 3);
            tblMain.Dock = DockStyle.Fill;
            tblMain.Location = new Point(0, 0);
            tblMain.Name = ChartPriceEditor.ResolveResourceString(6, 989108595, 7);
            tblMain.RowCount = 4;
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            tblMain.Size = new Size(300, 110);
            tblMain.TabIndex = 0;
            //
            // btnQty00
            //
            btnQty00.AccessibleRole = AccessibleRole.PushButton;
            btnQty00.Dock = DockStyle.Fill;
            btnQty00.Location = new Point(3, 3);
            btnQty00.Name = FrmSelectDatafeedMultiple.ResolveString(2139519061, typeof(FrmOrderConfirmation.FormSizeState), 7, null);
            btnQty00.Size = new Size(54, 21);
            btnQty00.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty00.TabIndex = 0;
            btnQty00.Text = OpenInterestByExpiry.ChartDataItem.ResolveString(30, 1632377513, null, 4);
            btnQty00.Click += QuantityAndPriceOrder_Click;
            btnQty00.KeyUp += QuantityButton_KeyUp;
            //
            // OkButton
            //
            _fields.OkButton.AccessibleRole = AccessibleRole.PushButton;
            _fields.OkButton.Dock = DockStyle.Fill;
            _fields.OkButton.Location = new Point(63, 3);
            _fields.OkButton.Name = SingleAssetSettingsControl.DecodeString(1176216043, 7, '\u0099', 5);
            _fields.OkButton.Size = new Size(54, 21);
            _fields.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _fields.OkButton.TabIndex = 1;
            _fields.OkButton.Text = ChartPriceEditor.ResolveAssemblyString(6, null, null, 1947108080);
            _fields.OkButton.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty02
            //
            btnQty02.AccessibleRole = AccessibleRole.PushButton;
            btnQty02.Dock = DockStyle.Fill;
            btnQty02.Location = new Point(123, 3);
            btnQty02.Name = FrmSelectDatafeedMultiple.ResolveString(2139519056, typeof(ctlOrderManager.FilterSort), 8, null);
            btnQty02.Size = new Size(54, 21);
            btnQty02.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty02.TabIndex = 2;
            btnQty02.Text = OpenInterestExport.ChartDataItem.LookupString(2, 241596626, 10);
            btnQty02.Click += QuantityAndPriceOrder_Click;
            //
            // CancelButton
            //
            _fields.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            _fields.CancelButton.Dock = DockStyle.Fill;
            _fields.CancelButton.Location = new Point(183, 3);
            _fields.CancelButton.Name = FrmSelectDatafeedMultiple.ResolveString(2139519042, typeof(DataFeed.ChartSources.CompositeAsset.DateRangeClosure), 1, null);
            _fields.CancelButton.Size = new Size(54, 21);
            _fields.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _fields.CancelButton.TabIndex = 3;
            _fields.CancelButton.Text = OrderSideStringConverter.LookupString(7, 1357626464, 7, typeof(ctlOrderManager.PortfolioRefreshState));
            _fields.CancelButton.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty04
            //
            btnQty04.AccessibleRole = AccessibleRole.PushButton;
            btnQty04.Dock = DockStyle.Fill;
            btnQty04.Location = new Point(243, 3);
            btnQty04.Name = SingleAssetSettingsControl.DecodeString(1176216049, 4, '\u008D', 0);
            btnQty04.Size = new Size(54, 21);
            btnQty04.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty04.TabIndex = 4;
            btnQty04.Text = SingleAssetChartSource.DecodeString(5, 495259279, null);
            btnQty04.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty10
            //
            btnQty10.AccessibleRole = AccessibleRole.PushButton;
            btnQty10.Dock = DockStyle.Fill;
            btnQty10.Location = new Point(3, 30);
            btnQty10.Name = SingleAssetSettingsControl.DecodeString(1176216048, 0, 'Ð', 6);
            btnQty10.Size = new Size(54, 21);
            btnQty10.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty10.TabIndex = 5;
            btnQty10.Text = OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 0, 2081051168, 8);
            btnQty10.Click += QuantityAndPriceOrder_Click;
            //
            // ApplyButton
            //
            _fields.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            _fields.ApplyButton.Dock = DockStyle.Fill;
            _fields.ApplyButton.Location = new Point(63, 30);
            _fields.ApplyButton.Name = FrmSelectDatafeedMultiple.ResolveString(2139519067, typeof(OptionChainElement), 6, null);
            _fields.ApplyButton.Size = new Size(54, 21);
            _fields.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _fields.ApplyButton.TabIndex = 6;
            _fields.ApplyButton.Text = SingleAssetChartSource.DecodeString(5, 495259274, null);
            _fields.ApplyButton.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty12
            //
            btnQty12.AccessibleRole = AccessibleRole.PushButton;
            btnQty12.Dock = DockStyle.Fill;
            btnQty12.Location = new Point(123, 30);
            btnQty12.Name = SingleAssetChartSource.DecodeString(8, 495257827, null);
            btnQty12.Size = new Size(54, 21);
            btnQty12.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty12.TabIndex = 7;
            btnQty12.Text = ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947108089);
            btnQty12.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty13
            //
            btnQty13.AccessibleRole = AccessibleRole.PushButton;
            btnQty13.Dock = DockStyle.Fill;
            btnQty13.Location = new Point(183, 30);
            btnQty13.Name = OpenInterestExport.ChartDataItem.LookupString(2, 241598151, 20);
            btnQty13.Size = new Size(54, 21);
            btnQty13.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty13.TabIndex = 8;
            btnQty13.Text = FrmSelectDatafeedMultiple.ResolveString(2139520457, typeof(MarketDepth.BidOrderUpdater), 6, null);
            btnQty13.Click += QuantityAndPriceOrder_Click;
            //
            // HelpButton
            //
            _fields.HelpButton.AccessibleRole = AccessibleRole.PushButton;
            _fields.HelpButton.Dock = DockStyle.Fill;
            _fields.HelpButton.Location = new Point(243, 30);
            _fields.HelpButton.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 13, 2081051050, 2);
            _fields.HelpButton.Size = new Size(54, 21);
            _fields.HelpButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _fields.HelpButton.TabIndex = 9;
            _fields.HelpButton.Text = ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947108088);
            _fields.HelpButton.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty20
            //
            btnQty20.AccessibleRole = AccessibleRole.PushButton;
            btnQty20.Dock = DockStyle.Fill;
            btnQty20.Location = new Point(3, 57);
            btnQty20.Name = ChartPriceEditor.ResolveResourceString(30, 989108593, 1);
            btnQty20.Size = new Size(54, 21);
            btnQty20.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty20.TabIndex = 10;
            btnQty20.Text = OpenInterestExport.ChartDataItem.LookupString(5, 241596618, 26);
            btnQty20.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty21
            //
            btnQty21.AccessibleRole = AccessibleRole.PushButton;
            btnQty21.Dock = DockStyle.Fill;
            btnQty21.Location = new Point(63, 57);
            btnQty21.Name = OpenInterestByExpiry.ChartDataItem.ResolveString(12, 1632378533, null, 1);
            btnQty21.Size = new Size(54, 21);
            btnQty21.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty21.TabIndex = 11;
            btnQty21.Text = ctlInfoFutureBlock.DecryptString(null, 5, 9L, 594685104);
            btnQty21.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty22
            //
            btnQty22.AccessibleRole = AccessibleRole.PushButton;
            btnQty22.Dock = DockStyle.Fill;
            btnQty22.Location = new Point(123, 57);
            btnQty22.Name = SingleAssetSettingsControl.DecodeString(1176216162, 6, '\u008F', 2);
            btnQty22.Size = new Size(54, 21);
            btnQty22.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty22.TabIndex = 12;
            btnQty22.Text = SingleAssetSettingsControl.DecodeString(1176216888, 6, '·', 11);
            btnQty22.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty23
            //
            btnQty23.AccessibleRole = AccessibleRole.PushButton;
            btnQty23.Dock = DockStyle.Fill;
            btnQty23.Location = new Point(183, 57);
            btnQty23.Name = ctlInfoFutureBlock.DecryptString(null, 5, 13L, 594685015);
            btnQty23.Size = new Size(54, 21);
            btnQty23.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty23.TabIndex = 13;
            btnQty23.Text = ChartPriceEditor.ResolveAssemblyString(5, null, null, 1947108036);
            btnQty23.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty24
            //
            btnQty24.AccessibleRole = AccessibleRole.PushButton;
            btnQty24.Dock = DockStyle.Fill;
            btnQty24.Location = new Point(243, 57);
            btnQty24.Name = SingleAssetChartSource.DecodeString(1, 495258750, null);
            btnQty24.Size = new Size(54, 21);
            btnQty24.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty24.TabIndex = 14;
            btnQty24.Text = FrmSelectDatafeedMultiple.ResolveString(2139520451, typeof(SymbolSelectionPanel.DelegateCache), 6, null);
            btnQty24.Click += QuantityAndPriceOrder_Click;
            //
            // CloseButton
            //
            _fields.CloseButton.AccessibleRole = AccessibleRole.PushButton;
            _fields.CloseButton.Dock = DockStyle.Fill;
            _fields.CloseButton.Location = new Point(3, 84);
            _fields.CloseButton.Name = SingleAssetSettingsControl.DecodeString(1176216129, 0, '\u009F', 1);
            _fields.CloseButton.Size = new Size(54, 23);
            _fields.CloseButton.Style = eDotNetBarStyle.StyleManagerControlled;
            _fields.CloseButton.TabIndex = 15;
            _fields.CloseButton.Text = ChartPriceEditor.ResolveAssemblyString(2, null, null, 1947108044);
            _fields.CloseButton.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty31
            //
            btnQty31.AccessibleRole = AccessibleRole.PushButton;
            btnQty31.Dock = DockStyle.Fill;
            btnQty31.Location = new Point(63, 84);
            btnQty31.Name = ctlInfoFutureBlock.DecryptString(null, 1, 12L, 594685014);
            btnQty31.Size = new Size(54, 23);
            btnQty31.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty31.TabIndex = 16;
            btnQty31.Text = OpenInterestExport.ChartDataItem.LookupString(0, 241596612, 16);
            btnQty31.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty32
            //
            btnQty32.AccessibleRole = AccessibleRole.PushButton;
            btnQty32.Dock = DockStyle.Fill;
            btnQty32.Location = new Point(123, 84);
            btnQty32.Name = OpenInterestExport.ChartDataItem.LookupString(2, 241597391, 5);
            btnQty32.Size = new Size(54, 23);
            btnQty32.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty32.TabIndex = 17;
            btnQty32.Text = ctlInfoFutureBlock.DecryptString(null, 2, 4L, 594685118);
            btnQty32.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty33
            //
            btnQty33.AccessibleRole = AccessibleRole.PushButton;
            btnQty33.Dock = DockStyle.Fill;
            btnQty33.Location = new Point(183, 84);
            btnQty33.Name = ChartPriceEditor.ResolveResourceString(6, 989108771, 2);
            btnQty33.Size = new Size(54, 23);
            btnQty33.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty33.TabIndex = 18;
            btnQty33.Text = SingleAssetSettingsControl.DecodeString(1176216770, 7, '¤', 6);
            btnQty33.Click += QuantityAndPriceOrder_Click;
            //
            // btnQty34
            //
            btnQty34.AccessibleRole = AccessibleRole.PushButton;
            btnQty34.Dock = DockStyle.Fill;
            btnQty34.Location = new Point(243, 84);
            btnQty34.Name = ctlInfoFutureBlock.DecryptString(null, 8, 4L, 594685391);
            btnQty34.Size = new Size(54, 23);
            btnQty34.Style = eDotNetBarStyle.StyleManagerControlled;
            btnQty34.TabIndex = 19;
            btnQty34.Text = ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947108049);
            btnQty34.Click += QuantityAndPriceOrder_Click;
            //
            // OrderButtonPanel
            //
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_fields.ButtonPanel);
            DoubleBuffered = true;
            Font = new Font(ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947108124), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = OpenInterestByExpiry.ChartDataItem.ResolveString(30, 1632377512, null, 8);
            Size = new Size(300, 110);
            _fields.ButtonPanel.ResumeLayout(false);
            tblMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
