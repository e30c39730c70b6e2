/*
 * Shows one currency's rate in two linked numeric boxes: the first holds the rate and the second
 * its reciprocal. Editing either box rewrites the other with 1/value. The shared UPDATING flag
 * stops that write from bouncing back through the other box's handler. The currency is changed
 * only when CommitRate copies the first box into it. The three nested holder classes only declare
 * fields.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.Editors;
using DevComponents.Tree;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using beeUI;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class CurrencyRateControl : UserControl
    {
        /// <summary>
        /// Currency whose rate is edited; may be null, in which case the labels keep their designer
        /// text and CommitRate does nothing.
        /// </summary>
        private DbBloombergCurrencies m_Currency;
        /// <summary>
        /// True means a ValueChanged handler may mirror its box into the other one; a handler sets
        /// it false while it writes, so the other box's handler returns at once.
        /// </summary>
        private bool UPDATING = true;

        internal CurrencyRateControl() : base()
        {
            InitializeComponent();
        }

        public CurrencyRateControl(DbBloombergCurrencies m)
        {
            InitializeComponent();
            // Starting both boxes at double.Epsilon means a null currency or a rate rejected by
            // IsValidPrice leaves them there instead of at the designer's 1.0.
            DoubleInput1.Value = double.Epsilon;
            DoubleInput2.Value = double.Epsilon;
            m_Currency = m;
            if (m != null)
            {
                Label1.Text = SimulationOptions.GetCurrencyCode(m);
                Label2.Text = ctlViewHistoryMesh.GetCurrencyLabelText(m);
                if (calneVo.Extensions.IsValidPrice(m.Rate))
                {
                    UPDATING = false;
                    DoubleInput1.Value = m.Rate;
                    // Reciprocal precision follows the rate's own digits, capped at 7, plus one.
                    // If GetDecimalDigits gives 2 for 1.25, then 1/1.25 is rounded to 3 places,
                    // giving 0.8. Digits of 9 are capped to 7, so rounding is to 8 places.
                    int Decs = calneVo.Extensions.GetDecimalDigits(m.Rate);
                    if (Decs > 7)
                        Decs = 7;
                    DoubleInput2.Value = Math.Round(1d / m.Rate, Decs + 1);
                    UPDATING = true;
                }
            }

            // Handlers are attached only after the initial values are in place, so those
            // assignments do not trigger mirroring.
            DoubleInput1.ValueChanged += new System.EventHandler(OnDoubleInput1ValueChanged);
            DoubleInput2.ValueChanged += new System.EventHandler(OnDoubleInput2ValueChanged);
        }

        /// <summary>
        /// Only the first box is written back; edits in the second box reach the currency only
        /// through their mirror in the first box.
        /// </summary>
        public void CommitRate()
        {
            if (Currency is not null)
                Currency.Rate = DoubleInput1.Value;
        }

        private void OnDoubleInput1ValueChanged(object sender, System.EventArgs e)
        {
            // A false flag means this change came from the other handler's write, so mirroring it
            // again would loop.
            if (!UPDATING)
                return;
            UPDATING = false;
            try
            {
                double X = DoubleInput1.Value;
                int Decs = calneVo.Extensions.GetDecimalDigits(X);
                if (Decs > 7)
                    Decs = 7;
                // A value rejected by IsValidPrice leaves the other box unchanged, so it keeps its
                // last mirrored value rather than showing 1/X.
                if (calneVo.Extensions.IsValidPrice(X))
                    DoubleInput2.Value = Math.Round(1d / X, Decs + 1);
            }
            finally
            {
                // Restored in finally so an exception while setting the other box cannot leave
                // both handlers permanently disabled.
                UPDATING = true;
            }
        }

        /// <summary>
        /// Mirror of the first handler in the other direction: a valid reciprocal typed here sets
        /// the rate box to 1/X, using the same capped rounding.
        /// </summary>
        private void OnDoubleInput2ValueChanged(object sender, System.EventArgs e)
        {
            if (!UPDATING)
                return;
            UPDATING = false;
            try
            {
                double X = DoubleInput2.Value;
                int Decs = calneVo.Extensions.GetDecimalDigits(X);
                if (Decs > 7)
                    Decs = 7;
                // An invalid value leaves the rate box, and so the committed rate, at its previous
                // value.
                if (calneVo.Extensions.IsValidPrice(X))
                    DoubleInput1.Value = Math.Round(1d / X, Decs + 1);
            }
            finally
            {
                UPDATING = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Windows Form Designer generated code

        private void InitializeComponent()
        {
            TableLayoutPanel1 = new beeTableLayoutPanel();
            Label1 = new Label();
            DoubleInput1 = new beeDoubleInput();
            DoubleInput2 = new beeDoubleInput();
            Label2 = new Label();
            TableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)DoubleInput1).BeginInit();
            ((ISupportInitialize)DoubleInput2).BeginInit();
            SuspendLayout();
            //
            // TableLayoutPanel1
            //
            TableLayoutPanel1.ColumnCount = 4;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100.0f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100.0f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            TableLayoutPanel1.Controls.Add(Label1, 0, 0);
            TableLayoutPanel1.Controls.Add(DoubleInput1, 1, 0);
            TableLayoutPanel1.Controls.Add(DoubleInput2, 3, 0);
            TableLayoutPanel1.Controls.Add(Label2, 2, 0);
            TableLayoutPanel1.Dock = DockStyle.Fill;
            TableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 1;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f));
            TableLayoutPanel1.Size = new System.Drawing.Size(450, 28);
            TableLayoutPanel1.TabIndex = 0;
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Dock = DockStyle.Fill;
            Label1.Location = new System.Drawing.Point(3, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(94, 28);
            Label1.TabIndex = 0;
            Label1.Text = "Label1";
            Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // DoubleInput1
            //
            DoubleInput1.AllowEmptyState = false;
            DoubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            DoubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            DoubleInput1.Dock = DockStyle.Fill;
            DoubleInput1.Increment = 1.0;
            DoubleInput1.Location = new System.Drawing.Point(103, 3);
            DoubleInput1.MaxValue = 10000.0;
            DoubleInput1.MinValue = 0.0;
            DoubleInput1.Name = "DoubleInput1";
            DoubleInput1.ShowUpDown = true;
            DoubleInput1.Size = new System.Drawing.Size(119, 22);
            DoubleInput1.TabIndex = 1;
            DoubleInput1.Value = 1.0;
            DoubleInput1.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            //
            // DoubleInput2
            //
            DoubleInput2.AllowEmptyState = false;
            DoubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            DoubleInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            DoubleInput2.Dock = DockStyle.Fill;
            DoubleInput2.Increment = 1.0;
            DoubleInput2.Location = new System.Drawing.Point(328, 3);
            DoubleInput2.MaxValue = 10000.0;
            DoubleInput2.MinValue = 0.0;
            DoubleInput2.Name = "DoubleInput2";
            DoubleInput2.ShowUpDown = true;
            DoubleInput2.Size = new System.Drawing.Size(119, 22);
            DoubleInput2.TabIndex = 2;
            DoubleInput2.Value = 1.0;
            DoubleInput2.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Dock = DockStyle.Fill;
            Label2.Location = new System.Drawing.Point(228, 0);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(94, 28);
            Label2.TabIndex = 3;
            Label2.Text = "Label2";
            Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctlFreeSpaceSchedule
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(TableLayoutPanel1);
            Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "ctlFreeSpaceSchedule";
            Size = new System.Drawing.Size(450, 28);
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)DoubleInput1).EndInit();
            ((ISupportInitialize)DoubleInput2).EndInit();
            ResumeLayout(false);
        }

        private IContainer components;
        private beeTableLayoutPanel TableLayoutPanel1;
        private Label Label1;
        private beeDoubleInput DoubleInput1;
        private beeDoubleInput DoubleInput2;
        private Label Label2;

        /// <summary>
        /// Returns the currency given to the constructor, which may be null.
        /// </summary>
        public DbBloombergCurrencies Currency
        {
            get => m_Currency;
            private set => m_Currency = value;
        }

        internal sealed class ContextMenuHolder
        {
            internal IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem MenuItem;

            internal ContextMenuHolder()
            {
            }
        }

        internal sealed class ColorPickerHolder
        {
            internal IContainer Components;
            internal Label Label1;
            internal Label Label2;
            internal Label Label3;
            internal Label Label4;
            internal Label Label5;
            internal Label Label6;
            internal Label Label7;
            internal Label Label8;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker1;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker2;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker3;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker4;

            internal ColorPickerHolder()
            {
            }
        }

        internal sealed class ChartButtonHolder
        {
            internal System.Windows.Forms.DataVisualization.Charting.Series Series;
            internal IContainer Components;
            internal DevComponents.DotNetBar.ButtonX Button1;
            internal DevComponents.DotNetBar.ButtonX Button2;

            internal ChartButtonHolder()
            {
            }
        }
    }
}
