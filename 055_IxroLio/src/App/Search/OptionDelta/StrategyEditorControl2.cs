/*
 * Edits a SearchStrategy's name, minimum and maximum expiry days and strike count through a table
 * of inputs. Assigning Strategy copies its values into the inputs. The apply button writes them
 * back once minimum is below maximum, then raises viewStateChanged. The secondary button only
 * raises changed. Handler lists are updated by compare-exchange loops rather than locks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
    internal sealed class StrategyEditorControl2 : System.Windows.Forms.UserControl
    {
        private System.EventHandler changed;
        private System.EventHandler viewStateChanged;
        private System.ComponentModel.IContainer components;

        private IxroLio.Search.Engine.SearchStrategy strategy;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblMinExpiryDays;
        private System.Windows.Forms.Label lblMaxExpiryDays;
        private System.Windows.Forms.Label lblNumStrikes;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.Editors.IntegerInput intMinExpiryDays;
        private DevComponents.Editors.IntegerInput intMaxExpiryDays;
        private DevComponents.Editors.IntegerInput intNumStrikes;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.ButtonX btnSecondary;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IxroLio.Search.Engine.SearchStrategy Strategy
        {
            get { return strategy; }
            // Each assignment reloads the inputs; assigning null leaves them showing their
            // previous values, because LoadFromStrategy returns early.
            set { strategy = value; LoadFromStrategy(); }
        }

        public void AddChanged(System.EventHandler value)
        {
            System.EventHandler current = changed;
            System.EventHandler previous;
            do
            {
                previous = current;
                // CompareExchange returns the field's value at the moment of the swap. If another
                // thread changed it after it was read, that value differs from previous, so the
                // loop retries with it.
                current = Interlocked.CompareExchange(ref changed, (System.EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }

        public void RemoveChanged(System.EventHandler value)
        {
            System.EventHandler current = changed;
            System.EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref changed, (System.EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same compare-exchange retry loop as AddChanged, applied to viewStateChanged.
        /// </summary>
        public void RemoveViewStateChanged(System.EventHandler value)
        {
            System.EventHandler current = viewStateChanged;
            System.EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref viewStateChanged, (System.EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }

        public void AddViewStateChanged(System.EventHandler value)
        {
            System.EventHandler current = viewStateChanged;
            System.EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref viewStateChanged, (System.EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }

        public StrategyEditorControl2() : base()
        {
            // A default strategy gives Apply a target even if Strategy is never set.
            // LoadFromStrategy is not called here, so the inputs keep their initial value of 1
            // until Strategy is assigned.
            strategy = new IxroLio.Search.Engine.SearchStrategy();
            InitializeComponent();
        }

        private void LoadFromStrategy()
        {
            if (strategy == null)
            {
                return;
            }
            txtName.Text = strategy.Name;
            // Expiry days are doubles on the strategy but whole numbers in the inputs. Math.Round
            // uses banker's rounding, so 30.6 shows as 31 and 2.5 as 2.
            intMinExpiryDays.Value = (int)Math.Round(strategy.MinExpiryDays);
            intMaxExpiryDays.Value = (int)Math.Round(strategy.MaxExpiryDays);
            intNumStrikes.Value = strategy.NumStrikes;
        }

        private void BtnSecondary_Click(object sender, System.EventArgs e)
        {
            // Copying to a local means a concurrent removal cannot null the field between the
            // check and the call.
            System.EventHandler handler = changed;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        private void BtnApply_Click(object sender, System.EventArgs e)
        {
            if (strategy == null)
            {
                // With no strategy, nothing is written and changed is raised instead of
                // viewStateChanged.
                changed?.Invoke(this, System.EventArgs.Empty);
                return;
            }
            // The name is assigned before the range check, so it is kept even when the check stops
            // the apply.
            strategy.Name = txtName.Text;
            int minDays = intMinExpiryDays.Value;
            int maxDays = intMaxExpiryDays.Value;
            // Equal values are rejected too: 30 and 30 stop here with focus on the minimum input,
            // while 7 and 45 pass.
            if (minDays >= maxDays)
            {
                intMinExpiryDays.Focus();
                return;
            }
            strategy.MinExpiryDays = minDays;
            strategy.MaxExpiryDays = (double)maxDays;
            strategy.NumStrikes = intNumStrikes.Value;
            viewStateChanged?.Invoke(this, System.EventArgs.Empty);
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
        /// Builds a six-row, four-column table. Rows 0–3 pair a label with an input spanning
        /// columns 1–3, row 4 takes the spare height, and row 5 holds the two buttons, each
        /// spanning two columns. The integer inputs have a minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            lblMinExpiryDays = new System.Windows.Forms.Label();
            lblMaxExpiryDays = new System.Windows.Forms.Label();
            lblNumStrikes = new System.Windows.Forms.Label();
            lblName = new System.Windows.Forms.Label();
            pnlMain = new DevComponents.DotNetBar.PanelEx();
            txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            intMinExpiryDays = new DevComponents.Editors.IntegerInput();
            intMaxExpiryDays = new DevComponents.Editors.IntegerInput();
            intNumStrikes = new DevComponents.Editors.IntegerInput();
            btnApply = new DevComponents.DotNetBar.ButtonX();
            btnSecondary = new DevComponents.DotNetBar.ButtonX();
            tableLayoutPanel.SuspendLayout();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)intMinExpiryDays).BeginInit();
            ((System.ComponentModel.ISupportInitialize)intMaxExpiryDays).BeginInit();
            ((System.ComponentModel.ISupportInitialize)intNumStrikes).BeginInit();
            SuspendLayout();

            tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            tableLayoutPanel.Controls.Add(lblMinExpiryDays, 0, 1);
            tableLayoutPanel.Controls.Add(lblMaxExpiryDays, 0, 2);
            tableLayoutPanel.Controls.Add(lblNumStrikes, 0, 3);
            tableLayoutPanel.Controls.Add(lblName, 0, 0);
            tableLayoutPanel.Controls.Add(txtName, 1, 0);
            tableLayoutPanel.Controls.Add(intMinExpiryDays, 1, 1);
            tableLayoutPanel.Controls.Add(intMaxExpiryDays, 1, 2);
            tableLayoutPanel.Controls.Add(intNumStrikes, 1, 3);
            tableLayoutPanel.Controls.Add(btnApply, 0, 5);
            tableLayoutPanel.Controls.Add(btnSecondary, 2, 5);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tblWhatIfs";
            tableLayoutPanel.RowCount = 6;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f));
            tableLayoutPanel.Size = new System.Drawing.Size(320, 150);
            tableLayoutPanel.TabIndex = 0;

            lblMinExpiryDays.AutoSize = true;
            lblMinExpiryDays.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMinExpiryDays.Location = new System.Drawing.Point(3, 28);
            lblMinExpiryDays.Name = "lblSearchText";
            lblMinExpiryDays.Size = new System.Drawing.Size(94, 28);
            lblMinExpiryDays.TabIndex = 0;
            lblMinExpiryDays.Text = "Search text with wild card support:\n\n*\t♦Any characters\n?\t♦A single character\n|\t♦OR operator\n\n";
            lblMinExpiryDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblMaxExpiryDays.AutoSize = true;
            lblMaxExpiryDays.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMaxExpiryDays.Location = new System.Drawing.Point(3, 56);
            lblMaxExpiryDays.Name = "lblMaxExpDate";
            lblMaxExpiryDays.Size = new System.Drawing.Size(94, 28);
            lblMaxExpiryDays.TabIndex = 1;
            lblMaxExpiryDays.Text = "Only include strategies which expire within or:";
            lblMaxExpiryDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblNumStrikes.AutoSize = true;
            lblNumStrikes.Dock = System.Windows.Forms.DockStyle.Fill;
            lblNumStrikes.Location = new System.Drawing.Point(3, 84);
            lblNumStrikes.Name = "label1";
            lblNumStrikes.Size = new System.Drawing.Size(94, 28);
            lblNumStrikes.TabIndex = 2;
            lblNumStrikes.Text = "days in the future:";
            lblNumStrikes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            lblName.AutoSize = true;
            lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblName.Location = new System.Drawing.Point(3, 0);
            lblName.Name = "label2";
            lblName.Size = new System.Drawing.Size(94, 28);
            lblName.TabIndex = 8;
            lblName.Text = "days in the future:";
            lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            pnlMain.CanvasColor = System.Drawing.Color.Empty;
            pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlMain.Controls.Add(tableLayoutPanel);
            pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "grpWhatIf";
            pnlMain.Size = new System.Drawing.Size(320, 150);
            pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            pnlMain.TabIndex = 61;

            txtName.Border.Class = ReferenceLegEditor.LookupString(0, 1203165327, typeof(SymbolSearchControl));
            txtName.Border.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(txtName, 3);
            txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtName.Location = new System.Drawing.Point(103, 3);
            txtName.Name = "txtSearchText";
            txtName.PreventEnterBeep = true;
            txtName.Size = new System.Drawing.Size(214, 22);
            txtName.TabIndex = 61;

            intMinExpiryDays.BackgroundStyle.Class = "DateTimeInputBackground";
            intMinExpiryDays.BackgroundStyle.CornerType = eCornerType.Square;
            intMinExpiryDays.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(intMinExpiryDays, 3);
            intMinExpiryDays.Dock = System.Windows.Forms.DockStyle.Fill;
            intMinExpiryDays.Location = new System.Drawing.Point(103, 31);
            intMinExpiryDays.MinValue = 1;
            intMinExpiryDays.Name = "cboMaxExpDate";
            intMinExpiryDays.ShowUpDown = true;
            intMinExpiryDays.Size = new System.Drawing.Size(214, 22);
            intMinExpiryDays.TabIndex = 62;
            intMinExpiryDays.Value = 1;

            intMaxExpiryDays.BackgroundStyle.Class = "DateTimeInputBackground";
            intMaxExpiryDays.BackgroundStyle.CornerType = eCornerType.Square;
            intMaxExpiryDays.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(intMaxExpiryDays, 3);
            intMaxExpiryDays.Dock = System.Windows.Forms.DockStyle.Fill;
            intMaxExpiryDays.Location = new System.Drawing.Point(103, 59);
            intMaxExpiryDays.MinValue = 1;
            intMaxExpiryDays.Name = "cboMaxExpiryDays";
            intMaxExpiryDays.ShowUpDown = true;
            intMaxExpiryDays.Size = new System.Drawing.Size(214, 22);
            intMaxExpiryDays.TabIndex = 63;
            intMaxExpiryDays.Value = 1;

            intNumStrikes.BackgroundStyle.Class = "DateTimeInputBackground";
            intNumStrikes.BackgroundStyle.CornerType = eCornerType.Square;
            intNumStrikes.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(intNumStrikes, 3);
            intNumStrikes.Dock = System.Windows.Forms.DockStyle.Fill;
            intNumStrikes.Location = new System.Drawing.Point(103, 87);
            intNumStrikes.MinValue = 1;
            intNumStrikes.Name = "cboStrikes";
            intNumStrikes.ShowUpDown = true;
            intNumStrikes.Size = new System.Drawing.Size(214, 22);
            intNumStrikes.TabIndex = 64;
            intNumStrikes.Value = 1;

            btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            tableLayoutPanel.SetColumnSpan(btnApply, 2);
            btnApply.Dock = System.Windows.Forms.DockStyle.Fill;
            btnApply.Location = new System.Drawing.Point(3, 125);
            btnApply.Name = "btnIndex";
            btnApply.Size = new System.Drawing.Size(154, 22);
            btnApply.Style = eDotNetBarStyle.StyleManagerControlled;
            btnApply.TabIndex = 65;
            btnApply.Text = "Select Index...";
            btnApply.Click += new System.EventHandler(BtnApply_Click);

            btnSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            tableLayoutPanel.SetColumnSpan(btnSecondary, 2);
            btnSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
            btnSecondary.Location = new System.Drawing.Point(163, 125);
            btnSecondary.Name = "btnRule";
            btnSecondary.Size = new System.Drawing.Size(154, 22);
            btnSecondary.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSecondary.TabIndex = 66;
            btnSecondary.Text = "Select Search Rule...";
            btnSecondary.Click += new System.EventHandler(BtnSecondary_Click);

            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(pnlMain);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.Name = "CtlSearchWhatIfAssumptions";
            base.Size = new System.Drawing.Size(320, 150);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)intMinExpiryDays).EndInit();
            ((System.ComponentModel.ISupportInitialize)intMaxExpiryDays).EndInit();
            ((System.ComponentModel.ISupportInitialize)intNumStrikes).EndInit();
            base.ResumeLayout(false);
        }
    }
}
