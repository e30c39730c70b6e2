namespace SymbolSearch
{
    internal sealed class SymbolEntryDialog : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components;

        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label symbolLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX symbolTextBox;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        private AccountBalanceControl.PanelHolder panelHolder;

        public string SelectedSymbol
        {
            get { return symbolTextBox.Text; }
        }

        public SymbolEntryDialog()
        {
            InitializeComponent();

            string iconPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                ProgressForm.DecryptString(7, null, 1614966307), SymbolGridControl.DecodeString(5, 6, 1528628851));
            if (System.IO.File.Exists(iconPath))
            {
                Icon = new System.Drawing.Icon(iconPath);
            }

            DialogResult = System.Windows.Forms.DialogResult.None;
            okButton.Click += OkButtonClick;
        }

        private void SymbolTextBoxKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var keyPressed = e.KeyCode;
            if (keyPressed == System.Windows.Forms.Keys.Enter)
            {
                e.Handled = true;
                okButton.Focus();
                return;
            }

            if (keyPressed == System.Windows.Forms.Keys.Escape)
            {
                e.Handled = true;
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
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

        private void InitializeComponent()
        {
            panelHolder.Panel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            symbolLabel = new System.Windows.Forms.Label();
            symbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            okButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            panelHolder.Panel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();

            panelHolder.Panel.CanvasColor = System.Drawing.Color.Empty;
            panelHolder.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelHolder.Panel.Controls.Add(layoutPanel);
            panelHolder.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            panelHolder.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panelHolder.Panel.Location = new System.Drawing.Point(0, 0);
            panelHolder.Panel.Name = SymbolGridControl.DecodeStringWithType(6, typeof(AccountDetailsPanel), 1587017311, '\u0018');
            panelHolder.Panel.Size = new System.Drawing.Size(364, 70);
            panelHolder.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelHolder.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelHolder.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelHolder.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelHolder.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelHolder.Panel.Style.GradientAngle = 90;
            panelHolder.Panel.TabIndex = 0;

            layoutPanel.ColumnCount = 4;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            layoutPanel.Controls.Add(symbolLabel, 0, 1);
            layoutPanel.Controls.Add(symbolTextBox, 1, 1);
            layoutPanel.Controls.Add(okButton, 2, 3);
            layoutPanel.Controls.Add(cancelButton, 3, 3);
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = AccountSelectionParameters.LookupCachedText(1, 459480402, null);
            layoutPanel.RowCount = 4;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            layoutPanel.Size = new System.Drawing.Size(364, 70);
            layoutPanel.TabIndex = 0;

            symbolLabel.AutoSize = true;
            symbolLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            symbolLabel.Location = new System.Drawing.Point(3, 8);
            symbolLabel.Name = OrderTicketPanel.DecodeString(815835976, null, 8);
            symbolLabel.Size = new System.Drawing.Size(94, 28);
            symbolLabel.TabIndex = 0;
            symbolLabel.Text = SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(3, typeof(SaxoBank.SaxoBank), 781018978);
            symbolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            symbolTextBox.Border.Class = SymbolGridControl.DecodeStringWithType(8, typeof(SaxoBank.SubscriptionActivityRequest), 1587016643, '~');
            symbolTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(symbolTextBox, 3);
            symbolTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            symbolTextBox.Location = new System.Drawing.Point(103, 11);
            symbolTextBox.Name = AccountSelectionParameters.LookupCachedText(7, 459480400, null);
            symbolTextBox.PreventEnterBeep = true;
            symbolTextBox.Size = new System.Drawing.Size(258, 22);
            symbolTextBox.TabIndex = 10;
            symbolTextBox.KeyUp += SymbolTextBoxKeyUp;

            okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            okButton.Dock = System.Windows.Forms.DockStyle.Fill;
            okButton.Location = new System.Drawing.Point(167, 45);
            okButton.Name = ControlAccess.DecodeString('»', 2, 8, 865480804);
            okButton.Size = new System.Drawing.Size(94, 22);
            okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            okButton.TabIndex = 20;
            okButton.Text = SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(2, typeof(SaxoBank.TradeMessagesSubscriptionRequest), 781018974);

            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            cancelButton.Location = new System.Drawing.Point(267, 45);
            cancelButton.Name = SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(6, typeof(SaxoBank.PriceSubscriptionStreamingMessage), 781020426);
            cancelButton.Size = new System.Drawing.Size(94, 22);
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cancelButton.TabIndex = 30;
            cancelButton.Text = TickSource.DecodeString(96995981, 8, null);

            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(364, 70);
            Controls.Add(panelHolder.Panel);
            DoubleBuffered = true;
            Font = new System.Drawing.Font(ControlCleanup.DecodeString(1, 189744828, null), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = TickSource.DecodeString(96996024, 2, null);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = ControlCleanup.DecodeString(6, 189745438, null);

            panelHolder.Panel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        private void OkButtonClick(object sender, System.EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(symbolTextBox.Text))
            {
                symbolTextBox.Focus();
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
