/*
 * A settings editor for a SearchStrategy: the Strategy setter copies the strategy's name, expiry
 * range and strike count into input controls, and the apply button writes them back into that same
 * object. After writing, it raises the settings-applied event, while the cancel button raises the
 * canceled event. Listeners subscribe through the Add/Remove method pairs, which update the two
 * handler fields.
 */
namespace SearchPanels
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using IxroLio.Search.Engine;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed class SearchSettingsPanel : UserControl
    {
        /// <summary>
        /// The strategy being edited; the apply button changes it in place, so whoever set Strategy
        /// sees the changes without a copy.
        /// </summary>
        private SearchStrategy strategy;
        private EventHandler settingsApplied;
        private EventHandler canceled;
        private IContainer components;
        private beeTableLayoutPanel layoutPanel;
        private Label minExpiryLabel;
        private Label maxExpiryLabel;
        private Label strikesLabel;
        private Label nameLabel;
        private PanelEx panel;
        private TextBoxX nameTextBox;
        private IntegerInput minExpiryInput;
        private IntegerInput maxExpiryInput;
        private IntegerInput strikesInput;
        private ButtonX applyButton;
        private ButtonX cancelButton;

        public SearchSettingsPanel()
        {
            this.strategy = new SearchStrategy();
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the handler without a lock. It builds a combined delegate from a snapshot and
        /// stores it only if the field still holds that snapshot. Otherwise it retries with the
        /// value another thread stored.
        /// </summary>
        public void AddCanceled(EventHandler value)
        {
            EventHandler current = this.canceled;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler) Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.canceled, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same compare-and-retry loop as AddCanceled, but removes the handler; removing one that
        /// was never added leaves the list unchanged.
        /// </summary>
        public void RemoveCanceled(EventHandler value)
        {
            EventHandler current = this.canceled;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler) Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.canceled, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same lock-free pattern as AddCanceled, applied to the settings-applied handlers.
        /// </summary>
        public void AddSettingsApplied(EventHandler value)
        {
            EventHandler current = this.settingsApplied;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler) Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.settingsApplied, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveSettingsApplied(EventHandler value)
        {
            EventHandler current = this.settingsApplied;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler) Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.settingsApplied, remaining, previous);
            }
            while (current != previous);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchStrategy Strategy
        {
            get
            {
                return this.strategy;
            }
            // Accepts null; the controls then keep whatever they showed before.
            set
            {
                this.strategy = value;
                this.LoadFromStrategy();
            }
        }

        /// <summary>
        /// The expiry days are rounded to whole numbers for the integer inputs using Math.Round's
        /// default round-half-to-even, so 2.5 shows as 2 and 3.5 as 4.
        /// </summary>
        private void LoadFromStrategy()
        {
            if (this.strategy != null)
            {
                this.nameTextBox.Text = this.strategy.Name;
                this.minExpiryInput.Value = (int) Math.Round(this.strategy.MinExpiryDays);
                this.maxExpiryInput.Value = (int) Math.Round(this.strategy.MaxExpiryDays);
                this.strikesInput.Value = this.strategy.NumStrikes;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Reading the field into a local means a handler removed on another thread cannot null
            // it between the check and the call.
            EventHandler handler = this.canceled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With no strategy there is nothing to save, so the click is reported as a cancel instead.
        /// </summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            int minExpiry;
            int maxExpiry;
            if (this.strategy == null)
            {
                EventHandler cancelHandler = this.canceled;
                if (cancelHandler != null)
                {
                    cancelHandler(this, EventArgs.Empty);
                }
                return;
            }
            string text = this.nameTextBox.Text;
            // The name is stored before the range check, so a rejected range still leaves the new
            // name on the strategy while the days stay unchanged.
            this.strategy.Name = text;
            minExpiry = this.minExpiryInput.Value;
            maxExpiry = this.maxExpiryInput.Value;
            // Equal values are rejected as well: min 30 and max 30 returns here with focus on the
            // minimum input, and no event is raised.
            if (minExpiry >= maxExpiry)
            {
                this.minExpiryInput.Focus();
                return;
            }
            this.strategy.MinExpiryDays = minExpiry;
            this.strategy.MaxExpiryDays = maxExpiry;
            this.strategy.NumStrikes = this.strikesInput.Value;
            EventHandler handler = this.settingsApplied;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 4-column, 6-row grid where the 100%-height fifth row pushes the buttons to
        /// the bottom. The button captioned "Add" is wired to OnApplyClick and the one captioned
        /// "OK" to OnCancelClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new beeTableLayoutPanel();
            this.minExpiryLabel = new Label();
            this.maxExpiryLabel = new Label();
            this.strikesLabel = new Label();
            this.nameLabel = new Label();
            this.panel = new PanelEx();
            this.nameTextBox = new TextBoxX();
            this.minExpiryInput = new IntegerInput();
            this.maxExpiryInput = new IntegerInput();
            this.strikesInput = new IntegerInput();
            this.applyButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.layoutPanel.SuspendLayout();
            this.panel.SuspendLayout();
            ((ISupportInitialize) this.minExpiryInput).BeginInit();
            ((ISupportInitialize) this.maxExpiryInput).BeginInit();
            ((ISupportInitialize) this.strikesInput).BeginInit();
            this.SuspendLayout();
            this.layoutPanel.BackColor = Color.Transparent;
            this.layoutPanel.ColumnCount = 4;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.layoutPanel.Controls.Add(this.minExpiryLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.maxExpiryLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.strikesLabel, 0, 3);
            this.layoutPanel.Controls.Add(this.nameLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.nameTextBox, 1, 0);
            this.layoutPanel.Controls.Add(this.minExpiryInput, 1, 1);
            this.layoutPanel.Controls.Add(this.maxExpiryInput, 1, 2);
            this.layoutPanel.Controls.Add(this.strikesInput, 1, 3);
            this.layoutPanel.Controls.Add(this.applyButton, 0, 5);
            this.layoutPanel.Controls.Add(this.cancelButton, 2, 5);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Name = "tableLayoutPanel1";
            this.layoutPanel.RowCount = 6;
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.Size = new Size(320, 150);
            this.layoutPanel.TabIndex = 0;
            this.minExpiryLabel.AutoSize = true;
            this.minExpiryLabel.Dock = DockStyle.Fill;
            this.minExpiryLabel.Location = new Point(3, 28);
            this.minExpiryLabel.Name = "expiryMinLbl";
            this.minExpiryLabel.Size = new Size(94, 28);
            this.minExpiryLabel.TabIndex = 0;
            this.minExpiryLabel.Text = "Min/Max Expiry";
            this.minExpiryLabel.TextAlign = ContentAlignment.MiddleRight;
            this.maxExpiryLabel.AutoSize = true;
            this.maxExpiryLabel.Dock = DockStyle.Fill;
            this.maxExpiryLabel.Location = new Point(3, 56);
            this.maxExpiryLabel.Name = "expiryMaxLbl";
            this.maxExpiryLabel.Size = new Size(94, 28);
            this.maxExpiryLabel.TabIndex = 1;
            this.maxExpiryLabel.Text = "Max Expiry";
            this.maxExpiryLabel.TextAlign = ContentAlignment.MiddleRight;
            this.strikesLabel.AutoSize = true;
            this.strikesLabel.Dock = DockStyle.Fill;
            this.strikesLabel.Location = new Point(3, 84);
            this.strikesLabel.Name = "strikesLbl";
            this.strikesLabel.Size = new Size(94, 28);
            this.strikesLabel.TabIndex = 2;
            this.strikesLabel.Text = "Strikes";
            this.strikesLabel.TextAlign = ContentAlignment.MiddleRight;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Dock = DockStyle.Fill;
            this.nameLabel.Location = new Point(3, 0);
            this.nameLabel.Name = "nameLbl";
            this.nameLabel.Size = new Size(94, 28);
            this.nameLabel.TabIndex = 8;
            this.nameLabel.Text = "Name";
            this.nameLabel.TextAlign = ContentAlignment.MiddleRight;
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.layoutPanel);
            this.panel.DisabledBackColor = Color.Empty;
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panelEx1";
            this.panel.Size = new Size(320, 150);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 61;
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.nameTextBox, 3);
            this.nameTextBox.Dock = DockStyle.Fill;
            this.nameTextBox.Location = new Point(103, 3);
            this.nameTextBox.Name = "nameTxt";
            this.nameTextBox.PreventEnterBeep = true;
            this.nameTextBox.Size = new Size(214, 22);
            this.nameTextBox.TabIndex = 61;
            this.minExpiryInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.minExpiryInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.minExpiryInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.minExpiryInput, 3);
            this.minExpiryInput.Dock = DockStyle.Fill;
            this.minExpiryInput.Location = new Point(103, 31);
            this.minExpiryInput.MinValue = 1;
            this.minExpiryInput.Name = "expiry1Txt";
            this.minExpiryInput.ShowUpDown = true;
            this.minExpiryInput.Size = new Size(214, 22);
            this.minExpiryInput.TabIndex = 62;
            this.minExpiryInput.Value = 1;
            this.maxExpiryInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxExpiryInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.maxExpiryInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.maxExpiryInput, 3);
            this.maxExpiryInput.Dock = DockStyle.Fill;
            this.maxExpiryInput.Location = new Point(103, 59);
            this.maxExpiryInput.MinValue = 1;
            this.maxExpiryInput.Name = "expiry2Hits";
            this.maxExpiryInput.ShowUpDown = true;
            this.maxExpiryInput.Size = new Size(214, 22);
            this.maxExpiryInput.TabIndex = 63;
            this.maxExpiryInput.Value = 1;
            this.strikesInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.strikesInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.strikesInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.strikesInput, 3);
            this.strikesInput.Dock = DockStyle.Fill;
            this.strikesInput.Location = new Point(103, 87);
            this.strikesInput.MinValue = 1;
            this.strikesInput.Name = "strikesTxt";
            this.strikesInput.ShowUpDown = true;
            this.strikesInput.Size = new Size(214, 22);
            this.strikesInput.TabIndex = 64;
            this.strikesInput.Value = 1;
            this.applyButton.AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.applyButton, 2);
            this.applyButton.Dock = DockStyle.Fill;
            this.applyButton.Location = new Point(3, 125);
            this.applyButton.Name = "btnAdd";
            this.applyButton.Size = new Size(154, 22);
            this.applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.applyButton.TabIndex = 65;
            this.applyButton.Text = "Add";
            this.applyButton.Click += new EventHandler(this.OnApplyClick);
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.cancelButton, 2);
            this.cancelButton.Dock = DockStyle.Fill;
            this.cancelButton.Location = new Point(163, 125);
            this.cancelButton.Name = "btnOK";
            this.cancelButton.Size = new Size(154, 22);
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.TabIndex = 66;
            this.cancelButton.Text = "OK";
            this.cancelButton.Click += new EventHandler(this.OnCancelClick);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "StrategyControl";
            base.Size = new Size(320, 150);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            ((ISupportInitialize) this.minExpiryInput).EndInit();
            ((ISupportInitialize) this.maxExpiryInput).EndInit();
            ((ISupportInitialize) this.strikesInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
