/*
 * Provides a WinForms control for editing the settings of a SearchStrategy: a text field, minimum
 * and maximum expiry days, and a strike count. Setting Strategy copies its values into the inputs.
 * The apply button validates the day range, writes the inputs back to the strategy and raises the
 * applied handlers. The reset button only raises the changed handlers. Both handler lists live in
 * delegate fields that are updated by compare-and-swap loops.
 */
namespace Ui.Helpers
{
    using IxroLio.Search.Engine;
    using IxroLio.Search.UI.Controls;
    using IxroLio.Search.UI.SimpleDesign;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed class SearchSettingsControl : UserControl
    {
        /// <summary>
        /// May be null, because the setter accepts any value; while it is null, LoadFromStrategy
        /// leaves the inputs as they are and apply raises the changed handlers instead.
        /// </summary>
        private SearchStrategy strategy;
        private EventHandler changed;
        private EventHandler applied;
        private IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label maxDaysLabel;
        private Label nameLabel;
        private DevComponents.Editors.IntegerInput minDaysInput;
        private DevComponents.Editors.IntegerInput strikesInput;
        private DevComponents.DotNetBar.ButtonX applyButton;
        private DevComponents.DotNetBar.ButtonX resetButton;
        private SearchPanel.SearchFormControls formControls;

        static SearchSettingsControl()
        {
            SearchLegEditor.InitializeResources();
        }

        public SearchSettingsControl()
        {
            // Must come before InitializeComponent, which stores the shared labels, panel and
            // inputs into this object.
            this.formControls = new SearchPanel.SearchFormControls();
            this.strategy = new SearchStrategy();
            this.InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SearchStrategy Strategy
        {
            get =>
                this.strategy;
            // Reloads the inputs at once; assigning null keeps whatever the inputs showed before.
            set
            {
                this.strategy = value;
                this.LoadFromStrategy();
            }
        }

        private void LoadFromStrategy()
        {
            if (this.strategy != null)
            {
                this.formControls.InputBox.Text = SearchResultsPanel.GetStrategyName<SearchStrategy>(this.strategy, 0x3a, '0');
                this.minDaysInput.Value = (int) ControlHelpers.ႳႠ(SearchLegForm.GetMinExpiryDays<SearchStrategy>(this.strategy, 0x220, 0x272), 0x2c0, 0x2c0);
                // Math.Round uses banker's rounding here, so 2.5 days shows as 2 and 3.5 shows as
                // 4.
                this.formControls.CountInput.Value = (int) Math.Round(this.strategy.MaxExpiryDays);
                this.strikesInput.Value = this.strategy.NumStrikes;
            }
        }

        /// <summary>
        /// Reads the field, builds the combined list and swaps it in only if the field still holds
        /// the value read; otherwise it retries with the value CompareExchange returned, so
        /// concurrent adds don't drop handlers.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            EventHandler current = this.changed;
            EventHandler objB;
            do
            {
                objB = current;
                EventHandler combined = (EventHandler) Delegate.Combine(objB, handler);
                current = Interlocked.CompareExchange<EventHandler>(ref this.changed, combined, objB);
            }
            while (!ReferenceEquals(current, objB));
        }

        /// <summary>
        /// Uses the same retry loop as adding; removing a handler that is absent leaves the list
        /// unchanged, and removing the last one leaves null.
        /// </summary>
        public void RemoveChangedHandler(EventHandler handler)
        {
            EventHandler current = this.changed;
            EventHandler objB;
            do
            {
                objB = current;
                EventHandler remaining = (EventHandler) Delegate.Remove(objB, handler);
                current = Interlocked.CompareExchange<EventHandler>(ref this.changed, remaining, objB);
            }
            while (!ReferenceEquals(current, objB));
        }

        public void AddAppliedHandler(EventHandler handler)
        {
            EventHandler current = this.applied;
            EventHandler objB;
            do
            {
                objB = current;
                EventHandler combined = (EventHandler) Delegate.Combine(objB, handler);
                current = Interlocked.CompareExchange<EventHandler>(ref this.applied, combined, objB);
            }
            while (!ReferenceEquals(current, objB));
        }

        public void RemoveAppliedHandler(EventHandler handler)
        {
            EventHandler current = this.applied;
            EventHandler objB;
            do
            {
                objB = current;
                EventHandler remaining = (EventHandler) Delegate.Remove(objB, handler);
                current = Interlocked.CompareExchange<EventHandler>(ref this.applied, remaining, objB);
            }
            while (!ReferenceEquals(current, objB));
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Copying to a local first means a removal on another thread between the check and the
            // call can't cause a null invocation.
            EventHandler handler = this.changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (this.strategy == null)
            {
                EventHandler handler = this.changed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
                return;
            }
            // Runs before the day check, so the text is written to the strategy even when
            // validation rejects the days.
            SearchProgressFactory.ႰႣ<SearchStrategy, string>(this.strategy, this.formControls.InputBox.Text, 0x340, 0x317);
            int minDays = this.minDaysInput.Value;
            int maxDays = this.formControls.CountInput.Value;
            // Equal values are rejected too: min 30 with max 30 fails, while min 7 with max 30
            // passes. On failure no message is shown and applied is not raised.
            if (minDays >= maxDays)
            {
                this.minDaysInput.Focus();
                return;
            }
            CtlSearchResultsList.ႳႤ<SearchStrategy>(this.strategy, minDays, 160, 'ò');
            this.strategy.MaxExpiryDays = maxDays;
            this.strategy.NumStrikes = this.strikesInput.Value;
            EventHandler appliedHandler = this.applied;
            if (appliedHandler != null)
            {
                appliedHandler(this, EventArgs.Empty);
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
        /// Builds a 4-column, 6-row table. Column 0 holds the labels, and the inputs span columns
        /// 1–3 in rows 0–3. Row 4 absorbs any extra height, and the two buttons share row 5, each
        /// spanning two columns. Each SuspendLayout/BeginInit at the start is paired with a
        /// ResumeLayout/EndInit at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.formControls.TitleLabel = new Label();
            this.maxDaysLabel = new Label();
            this.formControls.DescriptionLabel = new Label();
            this.nameLabel = new Label();
            this.formControls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.formControls.InputBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.minDaysInput = new DevComponents.Editors.IntegerInput();
            this.formControls.CountInput = new DevComponents.Editors.IntegerInput();
            this.strikesInput = new DevComponents.Editors.IntegerInput();
            this.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.resetButton = new DevComponents.DotNetBar.ButtonX();
            this.layoutPanel.SuspendLayout();
            this.formControls.ContentPanel.SuspendLayout();
            ((ISupportInitialize) this.minDaysInput).BeginInit();
            ((ISupportInitialize) this.formControls.CountInput).BeginInit();
            ((ISupportInitialize) this.strikesInput).BeginInit();
            this.SuspendLayout();
            this.layoutPanel.BackColor = Color.Transparent;
            this.layoutPanel.ColumnCount = 4;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.layoutPanel.Controls.Add(this.formControls.TitleLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.maxDaysLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.formControls.DescriptionLabel, 0, 3);
            this.layoutPanel.Controls.Add(this.nameLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.formControls.InputBox, 1, 0);
            this.layoutPanel.Controls.Add(this.minDaysInput, 1, 1);
            this.layoutPanel.Controls.Add(this.formControls.CountInput, 1, 2);
            this.layoutPanel.Controls.Add(this.strikesInput, 1, 3);
            this.layoutPanel.Controls.Add(this.applyButton, 0, 5);
            this.layoutPanel.Controls.Add(this.resetButton, 2, 5);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Name = SearchOptionsControl.DecodeText(5L, 1704277576, 4L, 4);
            this.layoutPanel.RowCount = 6;
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.layoutPanel.Size = new Size(320, 150);
            this.layoutPanel.TabIndex = 0;
            this.formControls.TitleLabel.AutoSize = true;
            this.formControls.TitleLabel.Dock = DockStyle.Fill;
            this.formControls.TitleLabel.Location = new Point(3, 28);
            this.formControls.TitleLabel.Name = SearchOptionsControl.DecodeText(14L, 1704277661, 11L, 6);
            this.formControls.TitleLabel.Size = new Size(94, 28);
            this.formControls.TitleLabel.TabIndex = 0;
            this.formControls.TitleLabel.Text = SortSettingsForm.ResolveText(0, 931275929, null);
            this.formControls.TitleLabel.TextAlign = ContentAlignment.MiddleRight;
            this.maxDaysLabel.AutoSize = true;
            this.maxDaysLabel.Dock = DockStyle.Fill;
            this.maxDaysLabel.Location = new Point(3, 56);
            this.maxDaysLabel.Name = CtlSimpleResultsList.ႠႰ(3L, 1206011898, 8);
            this.maxDaysLabel.Size = new Size(94, 28);
            this.maxDaysLabel.TabIndex = 1;
            this.maxDaysLabel.Text = CtlSimpleResultsList.ႠႰ(14L, 1206011423, 3);
            this.maxDaysLabel.TextAlign = ContentAlignment.MiddleRight;
            this.formControls.DescriptionLabel.AutoSize = true;
            this.formControls.DescriptionLabel.Dock = DockStyle.Fill;
            this.formControls.DescriptionLabel.Location = new Point(3, 84);
            this.formControls.DescriptionLabel.Name = LegEditorPanel.DecodeString('á', 3, 2134740881);
            this.formControls.DescriptionLabel.Size = new Size(94, 28);
            this.formControls.DescriptionLabel.TabIndex = 2;
            this.formControls.DescriptionLabel.Text = SortSettingsForm.ResolveText(8, 931276005, null);
            this.formControls.DescriptionLabel.TextAlign = ContentAlignment.MiddleRight;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Dock = DockStyle.Fill;
            this.nameLabel.Location = new Point(3, 0);
            this.nameLabel.Name = LegEditorPanel.DecodeString('\u0086', 7, 2134740889);
            this.nameLabel.Size = new Size(94, 28);
            this.nameLabel.TabIndex = 8;
            this.nameLabel.Text = CtlSimpleResultsList.ႠႰ(4L, 1206011372, 4);
            this.nameLabel.TextAlign = ContentAlignment.MiddleRight;
            this.formControls.ContentPanel.CanvasColor = Color.Empty;
            this.formControls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.formControls.ContentPanel.Controls.Add(this.layoutPanel);
            this.formControls.ContentPanel.DisabledBackColor = Color.Empty;
            this.formControls.ContentPanel.Dock = DockStyle.Fill;
            this.formControls.ContentPanel.Location = new Point(0, 0);
            this.formControls.ContentPanel.Name = SearchProgressFactory.Ⴜ(1133263246, 6, 0);
            this.formControls.ContentPanel.Size = new Size(320, 150);
            this.formControls.ContentPanel.Style.Alignment = StringAlignment.Center;
            this.formControls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.formControls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.formControls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.formControls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.formControls.ContentPanel.Style.GradientAngle = 90;
            this.formControls.ContentPanel.TabIndex = 61;
            this.formControls.InputBox.Border.Class = SearchProgressFactory.Ⴜ(1133262929, 16, 8);
            this.formControls.InputBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.formControls.InputBox, 3);
            this.formControls.InputBox.Dock = DockStyle.Fill;
            this.formControls.InputBox.Location = new Point(103, 3);
            this.formControls.InputBox.Name = CtlSimpleResultsList.ႠႰ(12L, 1206011508, 2);
            this.formControls.InputBox.PreventEnterBeep = true;
            this.formControls.InputBox.Size = new Size(214, 22);
            this.formControls.InputBox.TabIndex = 61;
            this.minDaysInput.BackgroundStyle.Class = SearchOptionsControl.DecodeText(10L, 1704277540, 12L, 5);
            this.minDaysInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.minDaysInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.minDaysInput, 3);
            this.minDaysInput.Dock = DockStyle.Fill;
            this.minDaysInput.Location = new Point(103, 31);
            this.minDaysInput.MinValue = 1;
            this.minDaysInput.Name = CtlSimpleResultsList.ႠႰ(15L, 1206011862, 8);
            this.minDaysInput.ShowUpDown = true;
            this.minDaysInput.Size = new Size(214, 22);
            this.minDaysInput.TabIndex = 62;
            this.minDaysInput.Value = 1;
            this.formControls.CountInput.BackgroundStyle.Class = SearchOptionsControl.DecodeText(8L, 1704277540, 15L, 5);
            this.formControls.CountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.formControls.CountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.formControls.CountInput, 3);
            this.formControls.CountInput.Dock = DockStyle.Fill;
            this.formControls.CountInput.Location = new Point(103, 59);
            this.formControls.CountInput.MinValue = 1;
            this.formControls.CountInput.Name = SearchLegEditor.DecodeString('n', typeof(ControlHelpers.ႤႠႨႤ), 6, 1706520475);
            this.formControls.CountInput.ShowUpDown = true;
            this.formControls.CountInput.Size = new Size(214, 22);
            this.formControls.CountInput.TabIndex = 63;
            this.formControls.CountInput.Value = 1;
            this.strikesInput.BackgroundStyle.Class = SearchOptionsControl.DecodeText(14L, 1704277543, 15L, 6);
            this.strikesInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.strikesInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.strikesInput, 3);
            this.strikesInput.Dock = DockStyle.Fill;
            this.strikesInput.Location = new Point(103, 87);
            this.strikesInput.MinValue = 1;
            this.strikesInput.Name = SearchOptionsControl.DecodeText(12L, 1704277938, 14L, 8);
            this.strikesInput.ShowUpDown = true;
            this.strikesInput.Size = new Size(214, 22);
            this.strikesInput.TabIndex = 64;
            this.strikesInput.Value = 1;
            this.applyButton.AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.applyButton, 2);
            this.applyButton.Dock = DockStyle.Fill;
            this.applyButton.Location = new Point(3, 125);
            this.applyButton.Name = SearchLegEditor.DecodeString('ê', typeof(SearchPanel), 5, 1706520362);
            this.applyButton.Size = new Size(154, 22);
            this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.applyButton.TabIndex = 65;
            this.applyButton.Text = SortSettingsForm.ResolveText(2, 931276739, null);
            this.applyButton.Click += new EventHandler(this.ApplyButton_Click);
            this.resetButton.AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.resetButton, 2);
            this.resetButton.Dock = DockStyle.Fill;
            this.resetButton.Location = new Point(163, 125);
            this.resetButton.Name = SearchProgressFactory.Ⴜ(1133262935, 6, 1);
            this.resetButton.Size = new Size(154, 22);
            this.resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.TabIndex = 66;
            this.resetButton.Text = SearchOptionsControl.DecodeText(8L, 1704277595, 4L, 7);
            this.resetButton.Click += new EventHandler(this.ResetButton_Click);
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.formControls.ContentPanel);
            this.DoubleBuffered = true;
            this.Font = new Font(LegEditorPanel.DecodeString('\u00A0', 1, 2134740926), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = CtlSimpleResultsList.ႠႰ(3L, 1206011384, 0);
            this.Size = new Size(320, 150);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.formControls.ContentPanel.ResumeLayout(false);
            ((ISupportInitialize) this.minDaysInput).EndInit();
            ((ISupportInitialize) this.formControls.CountInput).EndInit();
            ((ISupportInitialize) this.strikesInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
