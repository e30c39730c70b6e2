/*
 * Provides a small WinForms order ticket shown over a chart. The constructor builds the controls,
 * fills the order-type and bracket-mode lists and forces a window handle. Initialize must then be
 * called with the symbol, side and prices before the panel is used. The overridden properties read
 * the current input values back for the base class. The confirm button validates price, quantity,
 * order type and brackets, looks up a last price from the tick cache, builds an order through the
 * session and hands it to SubmitOrder; expanding or collapsing the details panel resizes the
 * ticket and keeps it inside its parent.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;

namespace AccountTabs
{
    /// <summary>
    /// Overrides the base order parameters so each value is read live from the input controls held
    /// in the controls field rather than from stored copies.
    /// </summary>
    internal sealed class ChartOrderPanel : DataFeed.ChartOrderParameters
    {
        private System.Drawing.Color m_BuyColor;
        private System.Drawing.Color m_SellColor;
        /// <summary>
        /// Set only by Initialize; until then it is null, and the confirm and quantity-validation
        /// handlers return early.
        /// </summary>
        private DataFeed.SymbolSelection m_Symbol;
        /// <summary>
        /// Set by Initialize and used in btnConfirm_Click to choose the bracket checks and the sign
        /// of the quantity.
        /// </summary>
        private DataFeed.Side m_Side;
        internal System.Windows.Forms.Label bracketLabel;
        internal System.Windows.Forms.Label quantityLabel;
        private beeUI.beeTableLayoutPanel table;
        private beeUI.beeTableLayoutPanel table1;
        private DevComponents.DotNetBar.ButtonX btnConfirm;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        /// <summary>
        /// Holds the session and most child controls, so it must be created before
        /// InitializeComponent, which assigns its members.
        /// </summary>
        private ResourceLoader.OrderControls controls;

        /// <summary>
        /// Builds the layout. The outer Panel holds table (five rows, two columns); DetailsPanel
        /// spans both columns and holds table1 with the bracket-mode combo and the stop-loss and
        /// take-profit inputs. Captions follow the Text values set here: ExpiryLabel says Quantity
        /// beside TrailInput, and QuantityLabel and StatusLabel caption LimitInput and StopInput.
        /// The change, click and expand handlers are wired here, so setting
        /// SideComboBox.SelectedIndex later runs cmbBracketMode_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.bracketLabel = new System.Windows.Forms.Label();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.table = new beeUI.beeTableLayoutPanel();
            this.controls.PriceInput = new beeUI.beeDoubleInput();
            this.controls.DetailsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.table1 = new beeUI.beeTableLayoutPanel();
            this.controls.QuantityLabel = new System.Windows.Forms.Label();
            this.controls.StatusLabel = new System.Windows.Forms.Label();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.controls.SideComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.LimitInput = new beeUI.beeDoubleInput();
            this.controls.StopInput = new beeUI.beeDoubleInput();
            this.btnConfirm = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.controls.TrailInput = new beeUI.beeDoubleInput();
            this.controls.ExpiryLabel = new System.Windows.Forms.Label();
            this.controls.TypeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.Panel = new DevComponents.DotNetBar.PanelEx();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.PriceInput)).BeginInit();
            this.controls.DetailsPanel.SuspendLayout();
            this.table1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.LimitInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.StopInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.TrailInput)).BeginInit();
            this.controls.Panel.SuspendLayout();
            this.SuspendLayout();
            this.bracketLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bracketLabel.Location = new System.Drawing.Point(131, 75);
            this.bracketLabel.Name = "lblInsertTime";
            this.bracketLabel.Size = new System.Drawing.Size(52, 16);
            this.bracketLabel.TabIndex = 38;
            this.bracketLabel.Text = "10:45:28";
            this.bracketLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.quantityLabel.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point);
            this.quantityLabel.Location = new System.Drawing.Point(20, 2);
            this.quantityLabel.Name = "lblAmount";
            this.quantityLabel.Size = new System.Drawing.Size(252, 69);
            this.quantityLabel.TabIndex = 39;
            this.quantityLabel.Text = "BUY: 1\r\nSELL: 1\r\nilLiquidabile SP 5\r\nEUR 1.145";
            this.quantityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.52941F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.47059F));
            this.table.Controls.Add(this.quantityLabel, 0, 0);
            this.table.Controls.Add(this.bracketLabel, 0, 1);
            this.table.Controls.Add(this.controls.PriceInput, 1, 0);
            this.table.Controls.Add(this.controls.DetailsPanel, 0, 3);
            this.table.Controls.Add(this.btnConfirm, 0, 4);
            this.table.Controls.Add(this.btnCancel, 1, 4);
            this.table.Controls.Add(this.controls.TrailInput, 1, 1);
            this.table.Controls.Add(this.controls.ExpiryLabel, 0, 2);
            this.table.Controls.Add(this.controls.TypeComboBox, 1, 2);
            this.table.Location = new System.Drawing.Point(10, 153);
            this.table.Name = "table";
            this.table.RowCount = 5;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.Size = new System.Drawing.Size(284, 196);
            this.table.TabIndex = 51;
            this.controls.PriceInput.AutoSetDisplayFormat = true;
            this.controls.PriceInput.AutoSetIncrement = false;
            this.controls.PriceInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.PriceInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.PriceInput.Increment = 1D;
            this.controls.PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.controls.PriceInput.Location = new System.Drawing.Point(67, 3);
            this.controls.PriceInput.Name = "txtPrice";
            this.controls.PriceInput.ShowUpDown = true;
            this.controls.PriceInput.Size = new System.Drawing.Size(214, 22);
            this.controls.PriceInput.TabIndex = 29;
            this.controls.PriceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            this.controls.DetailsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.DetailsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.table.SetColumnSpan(this.controls.DetailsPanel, 2);
            this.controls.DetailsPanel.Controls.Add(this.table1);
            this.controls.DetailsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.controls.DetailsPanel.ExpandButtonVisible = false;
            this.controls.DetailsPanel.ExpandedBounds = new System.Drawing.Rectangle(7, 137, 306, 192);
            this.controls.DetailsPanel.ExpandOnTitleClick = true;
            this.controls.DetailsPanel.HideControlsWhenCollapsed = true;
            this.controls.DetailsPanel.Location = new System.Drawing.Point(3, 91);
            this.controls.DetailsPanel.Name = "Panel";
            this.controls.DetailsPanel.Size = new System.Drawing.Size(58, 96);
            this.controls.DetailsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.DetailsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.DetailsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.DetailsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.controls.DetailsPanel.Style.GradientAngle = 90;
            this.controls.DetailsPanel.TabIndex = 49;
            this.controls.DetailsPanel.Text = "Prevvati";
            this.controls.DetailsPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.DetailsPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.DetailsPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.controls.DetailsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.DetailsPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.DetailsPanel.TitleStyle.GradientAngle = 90;
            this.controls.DetailsPanel.ExpandedChange += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.ExpandablePanel_ExpandedChange);
            this.table1.Controls.Add(this.controls.TitleLabel, 0, 0);
            this.table1.Controls.Add(this.controls.QuantityLabel, 0, 1);
            this.table1.Controls.Add(this.controls.StatusLabel, 0, 2);
            this.table1.Controls.Add(this.controls.SideComboBox, 1, 0);
            this.table1.Controls.Add(this.controls.LimitInput, 1, 1);
            this.table1.Controls.Add(this.controls.StopInput, 1, 2);
            this.table1.Name = "table1";
            this.controls.QuantityLabel.AutoSize = true;
            this.controls.QuantityLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.controls.QuantityLabel.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.controls.QuantityLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.controls.QuantityLabel.Location = new System.Drawing.Point(3, 0);
            this.controls.QuantityLabel.Name = "lblStopLoss";
            this.controls.QuantityLabel.Size = new System.Drawing.Size(83, 25);
            this.controls.QuantityLabel.TabIndex = 71;
            this.controls.QuantityLabel.Text = "Stop Loss";
            this.controls.QuantityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.controls.StatusLabel.AutoSize = true;
            this.controls.StatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.controls.StatusLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.controls.StatusLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.controls.StatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.controls.StatusLabel.Location = new System.Drawing.Point(3, 25);
            this.controls.StatusLabel.Name = "lblTakeProfit";
            this.controls.StatusLabel.Size = new System.Drawing.Size(85, 28);
            this.controls.StatusLabel.TabIndex = 72;
            this.controls.StatusLabel.Text = "Take Profit";
            this.controls.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.controls.TitleLabel.AutoSize = true;
            this.controls.TitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.controls.TitleLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.controls.TitleLabel.Font = new System.Drawing.Font("Segoe UI", 10.5F);
            this.controls.TitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.controls.TitleLabel.Location = new System.Drawing.Point(3, 53);
            this.controls.TitleLabel.Name = "lblBracket";
            this.controls.TitleLabel.Size = new System.Drawing.Size(116, 31);
            this.controls.TitleLabel.TabIndex = 73;
            this.controls.TitleLabel.Text = "Gestione ordine";
            this.controls.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.controls.SideComboBox.DisplayMember = "Text";
            this.table1.SetColumnSpan(this.controls.SideComboBox, 3);
            this.controls.SideComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.SideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.SideComboBox.FormattingEnabled = true;
            this.controls.SideComboBox.Location = new System.Drawing.Point(168, 55);
            this.controls.SideComboBox.Name = "cmbBracketMode";
            this.controls.SideComboBox.Size = new System.Drawing.Size(163, 18);
            this.controls.SideComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.controls.SideComboBox.TabIndex = 28;
            this.controls.SideComboBox.SelectedIndexChanged += new System.EventHandler(this.cmbBracketMode_SelectedIndexChanged);
            this.controls.LimitInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.controls.LimitInput.AutoSetDisplayFormat = true;
            this.controls.LimitInput.AutoSetIncrement = false;
            this.controls.LimitInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LimitInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.LimitInput.Increment = 1D;
            this.controls.LimitInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.controls.LimitInput.Location = new System.Drawing.Point(169, 2);
            this.controls.LimitInput.MinValue = 0D;
            this.controls.LimitInput.Name = "txtStopLoss";
            this.controls.LimitInput.ShowUpDown = true;
            this.controls.LimitInput.Size = new System.Drawing.Size(129, 22);
            this.controls.LimitInput.TabIndex = 77;
            this.controls.LimitInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            this.controls.StopInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.controls.StopInput.AutoSetDisplayFormat = true;
            this.controls.StopInput.AutoSetIncrement = false;
            this.controls.StopInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.StopInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.StopInput.Increment = 1D;
            this.controls.StopInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.controls.StopInput.Location = new System.Drawing.Point(167, 26);
            this.controls.StopInput.MinValue = 0D;
            this.controls.StopInput.Name = "txtTakeProfit";
            this.controls.StopInput.ShowUpDown = true;
            this.controls.StopInput.Size = new System.Drawing.Size(131, 22);
            this.controls.StopInput.TabIndex = 77;
            this.controls.StopInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            this.btnConfirm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConfirm.Location = new System.Drawing.Point(4, 195);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(56, 22);
            this.btnConfirm.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnConfirm.TabIndex = 48;
            this.btnConfirm.Text = "Read order";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Location = new System.Drawing.Point(67, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(214, 22);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.controls.TrailInput.AllowEmptyState = false;
            this.controls.TrailInput.AutoSetDisplayFormat = true;
            this.controls.TrailInput.AutoSetIncrement = false;
            this.controls.TrailInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.TrailInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.TrailInput.Increment = 1D;
            this.controls.TrailInput.Location = new System.Drawing.Point(73, 30);
            this.controls.TrailInput.MinValue = 0D;
            this.controls.TrailInput.Name = "txtQuantity";
            this.controls.TrailInput.ShowUpDown = true;
            this.controls.TrailInput.Size = new System.Drawing.Size(109, 22);
            this.controls.TrailInput.TabIndex = 28;
            this.controls.TrailInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            this.controls.ExpiryLabel.AutoSize = true;
            this.controls.ExpiryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.controls.ExpiryLabel.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.controls.ExpiryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.controls.ExpiryLabel.Location = new System.Drawing.Point(3, 53);
            this.controls.ExpiryLabel.Name = "lblQuantity";
            this.controls.ExpiryLabel.Size = new System.Drawing.Size(64, 38);
            this.controls.ExpiryLabel.TabIndex = 70;
            this.controls.ExpiryLabel.Text = "Quantity";
            this.controls.ExpiryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.controls.TypeComboBox.DisplayMember = "Text";
            this.controls.TypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.TypeComboBox.FormattingEnabled = true;
            this.controls.TypeComboBox.Location = new System.Drawing.Point(67, 57);
            this.controls.TypeComboBox.Name = "cmbOrderType";
            this.controls.TypeComboBox.Size = new System.Drawing.Size(214, 18);
            this.controls.TypeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.controls.TypeComboBox.TabIndex = 28;
            this.controls.Panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.controls.Panel.Controls.Add(this.table);
            this.controls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.controls.Panel.Location = new System.Drawing.Point(0, 2);
            this.controls.Panel.Name = "panel1";
            this.controls.Panel.Size = new System.Drawing.Size(300, 357);
            this.controls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.Panel.Style.GradientAngle = 90;
            this.controls.Panel.TabIndex = 52;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.controls.Panel);
            this.Name = "ChartOrder";
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.PriceInput)).EndInit();
            this.controls.DetailsPanel.ResumeLayout(false);
            this.table1.ResumeLayout(false);
            this.table1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.LimitInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.StopInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.TrailInput)).EndInit();
            this.controls.Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Uses the typed price only when it is above double.Epsilon; zero or a negative value
        /// falls back to base.Price.
        /// </summary>
        public override double Price 
        {
            get 
            { 
                var price = controls.PriceInput.Value;
                if (price > double.Epsilon)
                {
                    return price;
                }

                return base.Price;
            }
        }

        /// <summary>
        /// TrailInput is the box captioned Quantity in the layout.
        /// </summary>
        public override double Quantity
        {
            get { return controls.TrailInput.Value; }
        }

        /// <summary>
        /// LimitInput is the box under the stop-loss caption, and StopInput the one under the
        /// take-profit caption.
        /// </summary>
        public override double BracketStopLossPriceAmount
        {
            get { return controls.LimitInput.Value; }
        }

        public override double BracketTakeProfitPriceAmount
        {
            get { return controls.StopInput.Value; }
        }

        /// <summary>
        /// Follows the same rule btnConfirm_Click uses: None while the details panel is collapsed;
        /// otherwise item 0 of SideComboBox maps to the purely-stop-loss mode and any other index
        /// to the standard bracket. This matches the order in which the constructor adds the two
        /// items.
        /// </summary>
        public override DataFeed.BracketMode BracketMode 
        { 
            get
            {
                if (controls.DetailsPanel.Expanded == false)
                    return DataFeed.BracketMode.None;

                if (controls.SideComboBox.SelectedIndex == 0)
                    return DataFeed.BracketMode.InternalBracketPurelyStopLoss;

                return DataFeed.BracketMode.InternalBracket;
            }
        }

        /// <summary>
        /// Forcing the handle here lets the BeginInvoke in ExpandablePanel_ExpandedChange, which
        /// Initialize reaches, post its refresh; BeginInvoke needs a window handle.
        /// </summary>
        public ChartOrderPanel(Evdalor.Evdalor broker)
        {
            // Must come before InitializeComponent, which writes into this object's members.
            controls = new ResourceLoader.OrderControls();
            m_BuyColor = Color.FromArgb(204, 102, 0);
            m_SellColor = System.Drawing.Color.Coral;
            InitializeComponent();
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;
            // A canvas luminance above 127 counts as a light canvas and switches the stored buy
            // and sell colours.
            var isLightCanvas = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
                .Luminance() > 127;
            if (isLightCanvas)
            {
                m_BuyColor = System.Drawing.Color.Chocolate;
                m_SellColor = System.Drawing.Color.Maroon;
            }

            controls.Session = broker;
            controls.TypeComboBox.Items.Clear();
            // Lists every value of OrderType in enum order; Initialize later picks Stop or Limit
            // from it.
            foreach (DataFeed.OrderType aOrderType in Enum.GetValues(typeof(DataFeed.OrderType)))
            {
                controls.TypeComboBox.Items.Add(aOrderType);
            }

            // Guards against an enum with no values; otherwise the first order type is selected.
            if(controls.TypeComboBox.Items.Count > 0)
                controls.TypeComboBox.SelectedIndex = 0;

            controls.SideComboBox.Items.Clear();
            // Item order matters: BracketMode and btnConfirm_Click treat index 0 as purely
            // stop-loss and any other index as the standard bracket.
            controls.SideComboBox.Items.Add(new beeUI.ComboItem(Evdalor.Resources.Evdalor.ChartOrder_ConvertOrderToMarket, DataFeed.BracketMode.InternalBracketPurelyStopLoss));
            controls.SideComboBox.Items.Add(new beeUI.ComboItem(Evdalor.Resources.Evdalor.ChartOrder_StandardBracket, DataFeed.BracketMode.InternalBracket));
            // Starts on the standard bracket. Selecting it runs
            // cmbBracketMode_SelectedIndexChanged, which sets the points captions and zeroes both
            // bracket inputs.
            controls.SideComboBox.SelectedIndex = 1;

            controls.DetailsPanel.ExpandButtonVisible = false;

            controls.TrailInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            controls.TrailInput.ValueChanged += txtQuantity_ValueChanged;
            controls.TrailInput.Validating += txtQuantity_CancelEventHandler;

            // Passes the ticket's labels to SetupDrag together with the two fixed labels outside
            // controls.
            SetupDrag(new Control[] { quantityLabel, bracketLabel, controls.ExpiryLabel, controls.TitleLabel, controls.QuantityLabel, controls.StatusLabel });

            controls.PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            controls.TrailInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            controls.LimitInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            controls.StopInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            SetQuantityShortcutsToControls(new beeUI.beeDoubleInput[] { controls.TrailInput });
        }

        /// <summary>
        /// Fills the ticket for one order: block size, price format, tick increments, quantity,
        /// button colours and default order type, then the expanded state. The panel's size is
        /// applied at the end.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection symbol, DataFeed.Side side, double basePrice, double quantity, bool expanded, double lastPrice)
        {
            m_Symbol = symbol;
            m_Side = side;
            // The raw base price is kept here; only its display format is derived from it below.
            controls.PriceInput.Value = basePrice;

            if (m_Symbol != null)
            {
                var blockSize = m_Symbol.OrdersQuantityBlockSize;

                // With a valid block size, the quantity box starts at one block, cannot go below
                // it and steps by it. For example, a block of 0.5 gives a minimum of 0.5 and steps
                // of 0.5.
                if (blockSize.IsValidPrice())
                {
                    controls.TrailInput.Value = blockSize;
                    controls.TrailInput.MinValue = blockSize;
                    controls.TrailInput.Increment = blockSize;
                    controls.TrailInput.AutoSetIncrement = false;
                    controls.TrailInput.AutoSetDisplayFormat = false;

                    var quantityDecimals = PropertyHelpers.CountDecimalDigits(blockSize, 670, 731);
                    controls.TrailInput.DisplayFormat = quantityDecimals > 0 ? "" + new string('0', quantityDecimals) : "";
                }

                // For amount-based symbols the lower label shows the block and currency, or only
                // the currency when no valid block size exists.
                if (m_Symbol.UseAmountAsQuantity)
                {
                    if (blockSize.IsValidPrice())
                        bracketLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartOrder_QuantityAmount, blockSize.ToString(CultureInfo.InvariantCulture), m_Symbol.Currency);
                    else
                        bracketLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartOrder_Product, m_Symbol.Currency);
                }
            }

            var priceDecimals = PropertyHelpers.CountDecimalDigits(basePrice, 282, 351);
            if (priceDecimals > 0)
                controls.PriceInput.DisplayFormat = "" + new string('0', priceDecimals);
            else
                controls.PriceInput.DisplayFormat = "";

            // The session's minimum tick becomes the step for price, stop loss and take profit. A
            // tick at or below double.Epsilon leaves the steps at their designer value of 1.
            if(controls.Session != null)
            {
                var minTick = controls.Session.GetMinTick(m_Symbol, basePrice);

                if(minTick > double.Epsilon)
                {
                    controls.PriceInput.Increment = minTick;
                    controls.LimitInput.Increment = minTick;
                    controls.StopInput.Increment = minTick;
                }
            }

            // This overwrites the block size value set above with the caller's quantity as it is,
            // keeping any fraction. MinValue and Increment keep the block size.
            controls.TrailInput.Value = quantity;

            // Each side group sets the button colour for the canvas brightness and hooks the
            // matching pair of hover handlers.
            btnConfirm.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

            switch (m_Side)
            {
                case DataFeed.Side.Buy:
                case DataFeed.Side.CloseSell:
                case DataFeed.Side.CloseSellShort:
                    {
                        if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                        {
                            btnConfirm.BackColor = System.Drawing.Color.Chocolate;
                            btnConfirm.TextColor = System.Drawing.Color.White;
                            btnConfirm.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                            btnConfirm.MouseEnter += BuyButtonDark_MouseEnter;
                            btnConfirm.MouseLeave += BuyButtonDark_MouseLeave;
                        }
                        else
                        {
                            btnConfirm.BackColor = Color.FromArgb(204, 102, 0);
                            btnConfirm.TextColor = System.Drawing.Color.Black;
                            btnConfirm.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                            btnConfirm.MouseEnter += BuyButtonLight_MouseEnter;
                            btnConfirm.MouseLeave += BuyButtonLight_MouseLeave;
                        }

                        // For either side, a base price above the last price selects Stop and any
                        // other case Limit. With base 101 and last 100 that gives Stop; with base
                        // 99 it gives Limit.
                        SetOrderTypeCombo(controls.TypeComboBox, (basePrice > lastPrice ? DataFeed.OrderType.Stop : DataFeed.OrderType.Limit));
                        btnConfirm.Text = Evdalor.Resources.Evdalor.ChartOrder_Buy;
                        break;
                    }
                case DataFeed.Side.Sell:
                case DataFeed.Side.CloseBuy:
                case DataFeed.Side.SellShort:
                    {
                        if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                        {
                            btnConfirm.BackColor = System.Drawing.Color.Maroon;
                            btnConfirm.TextColor = System.Drawing.Color.White;
                            btnConfirm.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                            btnConfirm.MouseEnter += SellButtonDark_MouseEnter;
                            btnConfirm.MouseLeave += SellButtonDark_MouseLeave;
                        }
                        else
                        {
                            btnConfirm.BackColor = System.Drawing.Color.Coral;
                            btnConfirm.TextColor = System.Drawing.Color.Black;
                            btnConfirm.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                            btnConfirm.MouseEnter += SellButtonLight_MouseEnter;
                            btnConfirm.MouseLeave += SellButtonLight_MouseLeave;
                        }

                        SetOrderTypeCombo(controls.TypeComboBox, (basePrice > lastPrice ? DataFeed.OrderType.Stop : DataFeed.OrderType.Limit));
                        btnConfirm.Text = Evdalor.Resources.Evdalor.ChartOrder_Sell;
                        break;
                    }
            }

            controls.DetailsPanel.Expanded = expanded;
            // Calls the resize directly with null arguments so the size and position always follow
            // expanded, whether or not the assignment raised ExpandedChange.
            ExpandablePanel_ExpandedChange(null, null);
        }

        /// <summary>
        /// Each failed check moves focus to the offending control and stops without submitting. A
        /// missing session or symbol returns silently.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (controls.Session == null)
                return;
            if (m_Symbol == null)
                return;

            // Copies into the base class fields, so later reads of those fields see the values
            // from this attempt even when validation fails.
            m_Price = controls.PriceInput.Value;
            m_Quantity = controls.TrailInput.Value;

            if (m_Price.IsValidPrice() == false)
            {
                controls.PriceInput.Focus();
                return;
            }

            if (m_Quantity.IsValidPrice() == false)
            {
                controls.TrailInput.Focus();
                return;
            }

            // An empty or non-OrderType selection blocks submission; the cast further down relies
            // on this check.
            if (!(controls.TypeComboBox.SelectedItem is DataFeed.OrderType))
            {
                controls.TypeComboBox.Focus();
                return;
            }

            var bracketMode = DataFeed.BracketMode.None;
            var stopLoss = 0.0;
            var takeProfit = 0.0;

            // Bracket values are read only while the details panel is expanded; collapsed orders
            // go out with mode None and zero stop loss and take profit.
            if (controls.DetailsPanel.Expanded == true)
            {
                bracketMode = (controls.SideComboBox.SelectedIndex == 0 ? DataFeed.BracketMode.InternalBracketPurelyStopLoss : DataFeed.BracketMode.InternalBracket);
                stopLoss = BracketStopLossPriceAmount;
                takeProfit = BracketTakeProfitPriceAmount;

                // In the standard bracket, equal stop-loss and take-profit values are rejected
                // before the side checks.
                if (bracketMode == DataFeed.BracketMode.InternalBracket && Math.Abs(stopLoss - takeProfit) < double.Epsilon)
                {
                    controls.LimitInput.Focus();
                    Evdalor.Resources.Evdalor.ShowMessage(Evdalor.Resources.Evdalor.ChartOrder_InvalidBrackets, Evdalor.Resources.Evdalor.ChartOrder_InvalidBracketsTitle, false, null);
                    return;
                }

                // Buy-side orders need the stop loss strictly below and the take profit strictly
                // above the price. Buying at 100 accepts 98 and 105 but rejects a stop loss of
                // 100.
                if (m_Side == DataFeed.Side.Buy || m_Side == DataFeed.Side.CloseSell || m_Side == DataFeed.Side.CloseSellShort)
                {
                    if (stopLoss >= m_Price)
                    {
                        controls.LimitInput.Focus();
                        Evdalor.Resources.Evdalor.ShowMessage(Evdalor.Resources.Evdalor.ChartOrder_InvalidBrackets, Evdalor.Resources.Evdalor.ChartOrder_InvalidBracketsTitle, false, null);
                        return;
                    }

                    if (takeProfit <= m_Price)
                    {
                        controls.StopInput.Focus();
                        Evdalor.Resources.Evdalor.ShowMessage(Evdalor.Resources.Evdalor.ChartOrder_InvalidBrackets, Evdalor.Resources.Evdalor.ChartOrder_InvalidBracketsTitle, false, null);
                        return;
                    }
                }
                else
                {
                    // Sell-side orders need the reverse: stop loss strictly above and take profit
                    // strictly below the price.
                    if (stopLoss <= m_Price)
                    {
                        controls.LimitInput.Focus();
                        Evdalor.Resources.Evdalor.ShowMessage(Evdalor.Resources.Evdalor.ChartOrder_InvalidBrackets, Evdalor.Resources.Evdalor.ChartOrder_InvalidBracketsTitle, false, null);
                        return;
                    }

                    if (takeProfit >= m_Price)
                    {
                        controls.StopInput.Focus();
                        Evdalor.Resources.Evdalor.ShowMessage(Evdalor.Resources.Evdalor.ChartOrder_InvalidBrackets, Evdalor.Resources.Evdalor.ChartOrder_InvalidBracketsTitle, false, null);
                        return;
                    }
                }
            }

            // Prefers the last trade, then the bid/ask average, and uses 0.0 when neither is a
            // valid price or no cached tick exists.
            var last = double.NaN;
            var ticker = Point3D.LookupCachedTick(OrderDetailsPanel.GetIdentifier(m_Symbol, 650, 729), 872, '\u0350') as DataFeed.Tick;
            if (ticker != null)
            {
                last = ticker.TryGetLast();
                if (last.IsValidPrice() == false)
                    last = ticker.TryGetBidAskAverage();
                if (last.IsValidPrice() == false)
                    last = 0.0;
            }
            else
            {
                last = 0.0;
            }

            // Buy, CloseSell and CloseSellShort give a positive signed quantity and every other
            // side a negative one, so selling 2 sends -2.
            var direction = -1.0;
            if (m_Side == DataFeed.Side.Buy || m_Side == DataFeed.Side.CloseSell || m_Side == DataFeed.Side.CloseSellShort)
                direction = 1.0;

            var quantityToExecute = direction * m_Quantity;
            var orderType = (DataFeed.OrderType)controls.TypeComboBox.SelectedItem;

            var order = controls.Session.GetDefaultOrder(m_Symbol, quantityToExecute, m_Price, last, orderType);
            var orderToUse = order as DataFeed.OrderRequest;

            // A default order that is not an OrderRequest ends the click without any message.
            if(orderToUse == null)
                return;

            orderToUse.Brackets = new DataFeed.OrderBracketsInfo()
            {
                Mode = bracketMode,
                StopLoss = stopLoss,
                TakeProfit = takeProfit,
            };

            // Brackets are attached only after the session has built the order, so they replace
            // whatever brackets GetDefaultOrder set.
            SubmitOrder(orderToUse);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelOrder();
        }

        /// <summary>
        /// Switching mode always zeroes both bracket inputs, so values typed under one mode never
        /// carry into the other.
        /// </summary>
        private void cmbBracketMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 0 formats its captions with the symbol's currency, using an empty string when
            // no symbol or currency is set; the other mode uses the points captions.
            if (controls.SideComboBox.SelectedIndex == 0)
            {
                var currency = string.Empty;
                if (m_Symbol != null)
                    currency = m_Symbol.Currency;

                if (string.IsNullOrWhiteSpace(currency))
                    currency = string.Empty;

                controls.QuantityLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartOrder_StopLoss, currency);
                controls.StatusLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartOrder_TakeProfit, currency);
            }
            else
            {
                controls.QuantityLabel.Text = Evdalor.Resources.Evdalor.ChartOrder_StopLossPoints;
                controls.StatusLabel.Text = Evdalor.Resources.Evdalor.ChartOrder_TakeProfitPoints;
            }

            controls.LimitInput.Value = 0;
            controls.StopInput.Value = 0;
        }

        /// <summary>
        /// Expanded gives a 320x236 client area and collapsed gives 320x152.
        /// </summary>
        private void ExpandablePanel_ExpandedChange(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            if (controls.DetailsPanel.Expanded == true)
            {
                ClientSize = new Size(320, 236);

                if(Parent != null)
                {
                    // Keeps an 8-pixel gap above the parent's bottom edge. With parent height 500,
                    // Top 300 and Height 236, delta is -44, so the ticket moves up to Top 256.
                    var delta = Parent.Height - Top - Height - 8;

                    if (delta < 0)
                    {
                        Location = new Point(Left, Top + delta);
                    }
                }

                // Posted rather than called, so table1 repaints after the current resize has been
                // processed.
                BeginInvoke((System.Windows.Forms.MethodInvoker)RefreshBracketTable);
            }
            else
            {
                ClientSize = new Size(320, 152);
            }
        }

        /// <summary>
        /// Disposes the component container held in controls before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing == true)
            {
                if(controls.Components != null)
                    controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With the Immediate trigger, this runs on each value change and reselects the whole
        /// quantity text.
        /// </summary>
        private void txtQuantity_ValueChanged(object sender, EventArgs e)
        {
            controls.TrailInput.SelectAll();
        }

        /// <summary>
        /// On leaving the quantity box, the value is snapped to the symbol's block size. Nothing
        /// happens without a symbol or a valid block size.
        /// </summary>
        private void txtQuantity_CancelEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_Symbol == null)
                return;
            if (m_Symbol.OrdersQuantityBlockSize.IsValidPrice() == false)
                return;

            var quantity = AccountTabsControl.GetRoundedTick(controls.TrailInput.Value, m_Symbol.OrdersQuantityBlockSize, 997, '\u03C8');
            quantity = AccountTabsControl.GetRoundedTick(quantity, m_Symbol.OrdersQuantityBlockSize, 889, '\u0357');

            // Writes back only when the rounded value differs by more than double.Epsilon, leaving
            // an unchanged value untouched.
            if (Math.Abs(quantity - controls.TrailInput.Value) > double.Epsilon)
                controls.TrailInput.Value = quantity;
        }

        /// <summary>
        /// The four hover pairs swap the button between the same two colour sets; each enter
        /// handler shows the colours the other canvas variant uses at rest, and each leave handler
        /// restores the resting colours set in Initialize.
        /// </summary>
        private void BuyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.FromArgb(204, 102, 0);
            btnConfirm.TextColor = Color.Black;
        }

        private void BuyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Chocolate;
            btnConfirm.TextColor = Color.White;
        }

        private void BuyButtonLight_MouseEnter(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Chocolate;
            btnConfirm.TextColor = Color.White;
        }

        private void BuyButtonLight_MouseLeave(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.FromArgb(204, 102, 0);
            btnConfirm.TextColor = Color.Black;
        }

        private void SellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Coral;
            btnConfirm.TextColor = Color.Black;
        }

        private void SellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Maroon;
            btnConfirm.TextColor = Color.White;
        }

        private void SellButtonLight_MouseEnter(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Maroon;
            btnConfirm.TextColor = Color.White;
        }

        private void SellButtonLight_MouseLeave(object sender, EventArgs e)
        {
            btnConfirm.BackColor = Color.Coral;
            btnConfirm.TextColor = Color.Black;
        }

        /// <summary>
        /// Runs through BeginInvoke from ExpandablePanel_ExpandedChange once the details panel has
        /// expanded.
        /// </summary>
        private void RefreshBracketTable()
        {
            table1.Refresh();
        }
    }
}
