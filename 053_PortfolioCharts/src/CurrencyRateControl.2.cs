/*
 * Shows one currency as an editable row holding its rate and the inverse of that rate, and keeps
 * the two inputs in step. The constructor fills both inputs from the currency and only then
 * attaches the change handlers. Each handler turns off syncEnabled while it writes the other
 * input, so the write does not call back into it. ApplyRate copies only the rate input back to the
 * currency.
 */
using System;
using System.Windows.Forms;
using galdaLio.BloombergImport;

namespace PortfolioCharts
{
    internal sealed class CurrencyRateControl : UserControl
    {
        private beeUI.beeDoubleInput rateInput;
        private beeUI.beeDoubleInput inverseRateInput;
        private Label inverseLabel;
        private Label currencyLabel;
        private beeUI.beeTableLayoutPanel tableLayout;
        private System.ComponentModel.IContainer components;
        private DbBloombergCurrencies selectedCurrency;
        /// <summary>
        /// While false, both change handlers return at once, which stops a programmatic update of
        /// one input from rewriting the other.
        /// </summary>
        private Boolean syncEnabled;

        public DbBloombergCurrencies Currency
        {
            get { return selectedCurrency; }
            private set { selectedCurrency = value; }
        }

        internal CurrencyRateControl()
        {
            syncEnabled = true;
            InitializeComponent();
        }

        public CurrencyRateControl(DbBloombergCurrencies currency) // constructor
        {
            syncEnabled = true;
            InitializeComponent();

            // Raises the lower bound of 0 set in InitializeComponent to the smallest positive
            // double, keeping the 1/value step away from zero.
            rateInput.MinValue = Double.Epsilon;
            inverseRateInput.MinValue = Double.Epsilon;

            Currency = currency;
            if (currency != null)
            {
                currencyLabel.Text = currency.Text;
                inverseLabel.Text = currency.Ticker;
                // A zero rate is skipped to avoid dividing by zero, so both inputs keep their
                // default of 1. With rate 1.25 and GetDecimalPlaces returning 2, the inverse is
                // 0.8 rounded to 3 places.
                if (currency.Rate != 0)
                {
                    syncEnabled = false;
                    rateInput.Value = currency.Rate;
                    Int32 NumberDecimals = PortfolioTabsControl.GetDecimalPlaces(currency.Rate, 439, 433);
                    // The cap limits the inverse to at most 8 decimal places.
                    if (NumberDecimals > 7) NumberDecimals = 7;
                    inverseRateInput.Value = Math.Round(1 / currency.Rate, NumberDecimals + 1);
                    syncEnabled = true;
                }
            }

            // Attaching the handlers after the inputs are seeded means the initial values do not
            // trigger each other.
            rateInput.ValueChanged += OnRateChanged;
            inverseRateInput.ValueChanged += OnInverseRateChanged;
        }

        /// <summary>
        /// The inverse input is never stored because the rate alone defines it. A null currency
        /// leaves everything unchanged.
        /// </summary>
        public void ApplyRate()
        {
          if (Currency == null) return; // something wrong
          Currency.Rate = rateInput.Value;
        }

        private void OnRateChanged(Object sender, EventArgs e)
        {
            if (!syncEnabled) return;
            syncEnabled = false;
            // The finally block turns sync back on even if setting the value throws. Without it,
            // syncing would stop for good.
            try
            {
                Double v = rateInput.Value;
                Int32 NumberDecimals = PortfolioTabsControl.GetDecimalPlaces(v, 254, 248);
                if (NumberDecimals > 7) NumberDecimals = 7;
                if (v != 0)
                    inverseRateInput.Value = Math.Round(1 / v, NumberDecimals + 1);
            }
            finally { syncEnabled = true; }
        }

        /// <summary>
        /// Mirrors OnRateChanged with the roles reversed: a new inverse v sets the rate to 1/v,
        /// with the same cap and the same zero check.
        /// </summary>
        private void OnInverseRateChanged(Object sender, EventArgs e)
        {
            if (!syncEnabled) return;
            syncEnabled = false;
            try
            {
                Double v = inverseRateInput.Value;
                Int32 NumberDecimals = PortfolioTabsControl.GetDecimalPlaces(v, 487, 481);
                if (NumberDecimals > 7) NumberDecimals = 7;
                if (v != 0)
                    rateInput.Value = Math.Round(1 / v, NumberDecimals + 1);
            }
            finally { syncEnabled = true; }
        }


        protected override void Dispose(Boolean disposing)
        {
            // Disposes the designer container, if one exists, before the base control's own
            // cleanup.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-row, four-column grid: label, rate input, label, inverse input. The label
        /// columns are 100 pixels wide and each input takes half of the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayout = new beeUI.beeTableLayoutPanel();
            currencyLabel = new Label();
            rateInput = new beeUI.beeDoubleInput();
            inverseRateInput = new beeUI.beeDoubleInput();
            inverseLabel = new Label();
            tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rateInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(inverseRateInput)).BeginInit();
            SuspendLayout();

            tableLayout.ColumnCount = 4;
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayout.Controls.Add(currencyLabel, 0, 0);
            tableLayout.Controls.Add(rateInput, 1, 0);
            tableLayout.Controls.Add(inverseRateInput, 3, 0);
            tableLayout.Controls.Add(inverseLabel, 2, 0);
            tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayout.Location = new System.Drawing.Point(0, 0);
            tableLayout.Name = "tlp";
            tableLayout.RowCount = 1;
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayout.Size = new System.Drawing.Size(450, 28);
            tableLayout.TabIndex = 0;

            currencyLabel.AutoSize = true;
            currencyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            currencyLabel.Location = new System.Drawing.Point(3, 0);
            currencyLabel.Name = "LabelCorrelationA";
            currencyLabel.Size = new System.Drawing.Size(94, 28);
            currencyLabel.TabIndex = 0;
            currencyLabel.Text = "Deviations1";
            currencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            rateInput.AllowEmptyState = false;
            rateInput.AutoDisplayFormat = true;
            rateInput.AutoSetIncrement = false;
            rateInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529286, 15, 1);
            rateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rateInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            rateInput.Dock = System.Windows.Forms.DockStyle.Fill;
            rateInput.Increment = 1D;
            rateInput.Location = new System.Drawing.Point(103, 3);
            rateInput.MinValue = 0D;
            rateInput.Name = "Deviations2";
            rateInput.ShowUpDown = true;
            rateInput.Size = new System.Drawing.Size(119, 22);
            rateInput.TabIndex = 1;
            rateInput.Value = 1D;
            rateInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            inverseRateInput.AllowEmptyState = false;
            inverseRateInput.AutoDisplayFormat = true;
            inverseRateInput.AutoSetIncrement = false;
            inverseRateInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529285, 4, 2);
            inverseRateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            inverseRateInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            inverseRateInput.Dock = System.Windows.Forms.DockStyle.Fill;
            inverseRateInput.Increment = 1D;
            inverseRateInput.Location = new System.Drawing.Point(328, 3);
            inverseRateInput.MinValue = 0D;
            inverseRateInput.Name = "Deviations3";
            inverseRateInput.ShowUpDown = true;
            inverseRateInput.Size = new System.Drawing.Size(119, 22);
            inverseRateInput.TabIndex = 2;
            inverseRateInput.Value = 1D;
            inverseRateInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            inverseLabel.AutoSize = true;
            inverseLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            inverseLabel.Location = new System.Drawing.Point(228, 0);
            inverseLabel.Name = "LabelCorrelationB";
            inverseLabel.Size = new System.Drawing.Size(94, 28);
            inverseLabel.TabIndex = 3;
            inverseLabel.Text = "Deviations1";
            inverseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tableLayout);
            Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806383, 1L), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409062, 14, 7);
            Size = new System.Drawing.Size(450, 28);

            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(rateInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(inverseRateInput)).EndInit();
            ResumeLayout(false);
        }
    }
}
