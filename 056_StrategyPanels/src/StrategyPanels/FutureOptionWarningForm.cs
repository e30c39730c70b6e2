/*
 * A modal dialog that collects an option series (CALL or PUT), a final date and two positive
 * prices. The constructor fills the series list, sets defaults and wires Import to the validator,
 * while Cancel closes through its designer-set DialogResult.Cancel. The validator focuses the
 * first invalid field and leaves the form open, and it returns OK only when every check passes.
 * After OK the caller reads the choices through the four accessor methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DataFeed;

namespace StrategyPanels
{
    internal sealed class FutureOptionWarningForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSeries;
        private beeDoubleInput dblBestMove;
        private beeDoubleInput dblShortInside;
        private DevComponents.DotNetBar.ButtonX btnImport;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dtpFinalDate;

        public FutureOptionWarningForm(bool CloseBasket)
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");

            // The icon is replaced only when the file exists; otherwise the form keeps its default
            // icon.
            if (File.Exists(iconPath))
                Icon = new System.Drawing.Icon(iconPath);

            Text = CloseBasket ? "" : "";

            cmbSeries.Items.Clear();
            cmbSeries.Items.Add(OptionSeries.CALL);
            cmbSeries.Items.Add(OptionSeries.PUT);
            cmbSeries.SelectedIndex = 0;

            // The default date is 30 days ahead, so it passes the not-in-past check; for example,
            // 10 Jan gives 9 Feb.
            dtpFinalDate.Value = DateTime.Now.Date.AddDays(30);
            // Zero fails the double.Epsilon check in the validator, so the user must enter a
            // positive value before Import succeeds.
            dblBestMove.Value = 0;
            dblShortInside.Value = 0;

            btnImport.Click += BtnImport_Click;
        }

        public OptionSeries SelectedSeries() => (OptionSeries) cmbSeries.SelectedItem;

        public DateTime SelectedDate() => dtpFinalDate.Value.Date;

        /// <summary>
        /// LowerPrice reads the "Best move" input and UpperPrice reads the "Short in" input.
        /// </summary>
        public double LowerPrice() => dblBestMove.Value;

        public double UpperPrice() => dblShortInside.Value;

        void BtnImport_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and only the first failing control gets focus.
            if (cmbSeries.SelectedIndex < 0)
                cmbSeries.Focus();
            else if (dtpFinalDate.Value.Date < DateTime.Now.Date)
                dtpFinalDate.Focus();
            else if (dblBestMove.Value < double.Epsilon)
                dblBestMove.Focus();
            else if (dblShortInside.Value < double.Epsilon)
                dblShortInside.Focus();
            else if ((OptionSeries) cmbSeries.SelectedItem == OptionSeries.NONE)
                cmbSeries.Focus();
            else
            {
                // Setting DialogResult before Close makes ShowDialog return OK to the caller.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1 = new beeTableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            cmbSeries = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            dblBestMove = new beeDoubleInput();
            dblShortInside = new beeDoubleInput();
            btnImport = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            label4 = new System.Windows.Forms.Label();
            dtpFinalDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            panelEx1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (dblBestMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (dblShortInside)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (dtpFinalDate)).BeginInit();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.Color.Empty;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(tableLayoutPanel1);
            panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location = new System.Drawing.Point(0, 0);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new System.Drawing.Size(569, 300);
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            panelEx1.TabIndex = 0;
            panelEx1.Text = "panelEx1";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(label1, 1, 1);
            tableLayoutPanel1.Controls.Add(label2, 1, 3);
            tableLayoutPanel1.Controls.Add(label3, 1, 4);
            tableLayoutPanel1.Controls.Add(cmbSeries, 2, 1);
            tableLayoutPanel1.Controls.Add(dblBestMove, 2, 3);
            tableLayoutPanel1.Controls.Add(dblShortInside, 2, 4);
            tableLayoutPanel1.Controls.Add(btnImport, 2, 6);
            tableLayoutPanel1.Controls.Add(btnCancel, 3, 6);
            tableLayoutPanel1.Controls.Add(label4, 1, 2);
            tableLayoutPanel1.Controls.Add(dtpFinalDate, 2, 2);
            tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.Size = new System.Drawing.Size(563, 293);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(7, 7);
            label1.Name = "label1";
            label1.Padding = new System.Windows.Forms.Padding(1);
            label1.Size = new System.Drawing.Size(72, 15);
            label1.TabIndex = 0;
            label1.Text = "Type";
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(7, 77);
            label2.Name = "label2";
            label2.Padding = new System.Windows.Forms.Padding(1);
            label2.Size = new System.Drawing.Size(96, 15);
            label2.TabIndex = 1;
            label2.Text = "Best move";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(7, 112);
            label3.Name = "label3";
            label3.Padding = new System.Windows.Forms.Padding(1);
            label3.Size = new System.Drawing.Size(122, 15);
            label3.TabIndex = 2;
            label3.Text = "Short in";
            // 
            // cmbSeries
            // 
            cmbSeries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tableLayoutPanel1.SetColumnSpan(cmbSeries, 2);
            cmbSeries.DisplayMember = "Text";
            cmbSeries.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSeries.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbSeries.FormattingEnabled = true;
            cmbSeries.ItemHeight = 19;
            cmbSeries.Location = new System.Drawing.Point(170, 7);
            cmbSeries.Name = "cmbSeries";
            cmbSeries.Size = new System.Drawing.Size(380, 25);
            cmbSeries.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cmbSeries.TabIndex = 3;
            cmbSeries.Text = "Options Warning...";
            // 
            // dblBestMove
            // 
            dblBestMove.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            dblBestMove.AutoDisplayFormat = true;
            dblBestMove.AutoSetIncrement = false;
            dblBestMove.Anchor = System.Windows.Forms.AnchorStyles.Left;
            dblBestMove.BackgroundStyle.Class = "TextBoxBorder";
            dblBestMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dblBestMove.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(dblBestMove, 2);
            dblBestMove.DisplayFormat = "$ #,##0.000";
            dblBestMove.Font = new System.Drawing.Font("Segoe UI", 12F);
            dblBestMove.Increment = 1D;
            dblBestMove.Location = new System.Drawing.Point(170, 77);
            dblBestMove.Name = "dblBestMove";
            dblBestMove.ShowUpDown = true;
            dblBestMove.Size = new System.Drawing.Size(380, 25);
            dblBestMove.TabIndex = 4;
            // 
            // dblShortInside
            // 
            dblShortInside.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            dblShortInside.AutoDisplayFormat = true;
            dblShortInside.AutoSetIncrement = false;
            dblShortInside.Anchor = System.Windows.Forms.AnchorStyles.Left;
            dblShortInside.BackgroundStyle.Class = "TextBoxBorder";
            dblShortInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dblShortInside.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(dblShortInside, 2);
            dblShortInside.DisplayFormat = "$ #,##0.000";
            dblShortInside.Font = new System.Drawing.Font("Segoe UI", 12F);
            dblShortInside.Increment = 1D;
            dblShortInside.Location = new System.Drawing.Point(170, 112);
            dblShortInside.Name = "dblShortInside";
            dblShortInside.ShowUpDown = true;
            dblShortInside.Size = new System.Drawing.Size(380, 25);
            dblShortInside.TabIndex = 5;
            // 
            // btnImport
            // 
            btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnImport.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnImport.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnImport.Location = new System.Drawing.Point(217, 253);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(115, 33);
            btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnImport.TabIndex = 6;
            btnImport.Text = "Import";
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnCancel.Location = new System.Drawing.Point(341, 253);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(191, 33);
            btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(7, 42);
            label4.Name = "label4";
            label4.Padding = new System.Windows.Forms.Padding(1);
            label4.Size = new System.Drawing.Size(55, 15);
            label4.TabIndex = 8;
            label4.Text = "Final";
            // 
            // dtpFinalDate
            // 
            dtpFinalDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            dtpFinalDate.BackgroundStyle.Class = "DateTimeInputBackground";
            dtpFinalDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayoutPanel1.SetColumnSpan(dtpFinalDate, 2);
            dtpFinalDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            dtpFinalDate.ButtonDropDown.Visible = true;
            dtpFinalDate.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            dtpFinalDate.IsPopupCalendarOpen = false;
            dtpFinalDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtpFinalDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtpFinalDate.MonthCalendar.ClearButtonVisible = true;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtpFinalDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtpFinalDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            dtpFinalDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            dtpFinalDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtpFinalDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtpFinalDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtpFinalDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtpFinalDate.MonthCalendar.TodayButtonVisible = true;
            dtpFinalDate.Name = "dtpFinalDate";
            dtpFinalDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FutureOptionWarningForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmFutureOptionWarning";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Future Options Warnings";
            panelEx1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (dblBestMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (dblShortInside)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (dtpFinalDate)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
