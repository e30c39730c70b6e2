/*
 * A modal dialog that collects option settings: call or put, a from and to price, an expiry date,
 * knock-out or knock-in, and a barrier value. The constructor fills both combo boxes and sets the
 * defaults. The Continue handler checks the inputs in a fixed order and sets an OK result only
 * when every check passes. Callers read the values through the read-only properties after the
 * dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace StrategyPanels
{
    internal sealed partial class StrategyParametersForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx PanelEx1;
        private beeUI.beeTableLayoutPanel TableLayoutPanel1;
        private System.Windows.Forms.Label lbTypes;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label23;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbTypes;
        private beeUI.beeDoubleInput tbStockPriceFrom;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dtpExpDate;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbKnockInOut;
        private beeUI.beeDoubleInput tbStockPriceTo;
        private DevComponents.DotNetBar.ButtonX btnContinue;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private beeUI.beeDoubleInput tbBarrier;

        public StrategyParametersForm()
        {
            InitializeComponent();

            string iconFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            if (System.IO.File.Exists(iconFile))
            {
                this.Icon = new Icon(iconFile);
            }

            // Only CALL and PUT are offered, and index 0 preselects CALL, so SelectedSeries has an
            // item to cast from the start.
            this.cbTypes.Items.Clear(); this.cbTypes.Items.Add(DataFeed.OptionSeries.CALL); this.cbTypes.Items.Add(DataFeed.OptionSeries.PUT);
            this.cbTypes.SelectedIndex = 0;

            this.cbKnockInOut.Items.Clear();
            this.cbKnockInOut.Items.Add(elbeRen.BarrierKnockInOutEnum.KnockOut);
            this.cbKnockInOut.Items.Add(elbeRen.BarrierKnockInOutEnum.KnockIn);
            // Index 0 makes KnockOut the default.
            this.cbKnockInOut.SelectedIndex = 0;

            // These zero defaults fail the positive-value checks in btnContinue_Click, so the user
            // must enter real prices and a barrier.
            this.tbStockPriceFrom.Value = 0.0;
            this.tbStockPriceTo.Value = 0.0;
            // Thirty days ahead passes the not-in-the-past expiry check.
            this.dtpExpDate.Value = DateTime.Now.Date.AddDays(30);
            this.tbBarrier.Value = 0.0;
        }
        #region Methods

        public DataFeed.OptionSeries SelectedSeries => (DataFeed.OptionSeries)this.cbTypes.SelectedItem;

        public elbeRen.BarrierKnockInOutEnum SelectedBarrierType => (elbeRen.BarrierKnockInOutEnum)this.cbKnockInOut.SelectedItem;

        public double MinPrice => this.tbStockPriceFrom.Value;

        public double MaxPrice => this.tbStockPriceTo.Value;

        /// <summary>
        /// Drops the time of day, so callers get midnight of the chosen date.
        /// </summary>
        public DateTime ExpiryDate => this.dtpExpDate.Value.Date;

        /// <summary>
        /// Returns the barrier input's value.
        /// </summary>
        public double Volatility => this.tbBarrier.Value;
        #endregion
        #region Event Handlers
        /// <summary>
        /// Each check focuses the first offending control and returns, leaving the dialog open with
        /// no message; the order of checks decides which control gets focus.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            if(this.cbTypes.SelectedIndex < 0)
            {
                this.cbTypes.Focus();
                
                return;
            }

            // With MinValue set to 0 in the designer, only an exact 0 fails here.
            if (this.tbStockPriceFrom.Value < double.Epsilon)
            {
                this.tbStockPriceFrom.Focus();
                
                return;
            }

            // Dates alone are compared, so today's date is accepted.
            if (this.dtpExpDate.Value.Date < DateTime.Now.Date)
            {
                this.dtpExpDate.Focus();

                return;
            }

            if (this.tbBarrier.Value < double.Epsilon)
            {
                this.tbBarrier.Focus();

                return;
            }

            if (this.cbKnockInOut.SelectedIndex < 0)
            {
                this.cbKnockInOut.Focus();

                return;
            }

            if (this.tbStockPriceTo.Value < double.Epsilon)
            {
                this.tbStockPriceTo.Focus();

                return;
            }

            DataFeed.OptionSeries series = (DataFeed.OptionSeries)this.cbTypes.SelectedItem;

            if (series == DataFeed.OptionSeries.NONE)
            {
                this.cbTypes.Focus();

                return;
            }

            // For CALL the to-price must be above the from-price: from 100 and to 90 is rejected.
            // For PUT it must be below: from 100 and to 110 is rejected. Equal prices fail for
            // both.
            if (series == DataFeed.OptionSeries.CALL && this.tbStockPriceTo.Value <= this.tbStockPriceFrom.Value)
            {
                this.tbStockPriceTo.Focus();

                return;
            }

            if (series == DataFeed.OptionSeries.PUT && this.tbStockPriceTo.Value >= this.tbStockPriceFrom.Value)
            {
                this.tbStockPriceTo.Focus();

                return;
            }
            // Setting OK before Close lets the ShowDialog caller tell acceptance apart from
            // Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Labels sit in column 1 and inputs in column 2, rows 1 to 6, with the buttons in row 10.
        /// The Cancel button's DialogResult closes the form without running any validation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyParametersForm));
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.TableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lbTypes = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.cbTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbStockPriceFrom = new beeUI.beeDoubleInput();
            this.dtpExpDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.cbKnockInOut = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbStockPriceTo = new beeUI.beeDoubleInput();
            this.btnContinue = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.tbBarrier = new beeUI.beeDoubleInput();
            this.PanelEx1.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStockPriceFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpExpDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStockPriceTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBarrier)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.TableLayoutPanel1);
            this.PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.PanelEx1, "PanelEx1");
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            // 
            // TableLayoutPanel1
            // 
            resources.ApplyResources(this.TableLayoutPanel1, "TableLayoutPanel1");
            this.TableLayoutPanel1.Controls.Add(this.lbTypes, 1, 1);
            this.TableLayoutPanel1.Controls.Add(this.Label1, 1, 2);
            this.TableLayoutPanel1.Controls.Add(this.Label2, 1, 3);
            this.TableLayoutPanel1.Controls.Add(this.Label23, 1, 4);
            this.TableLayoutPanel1.Controls.Add(this.Label3, 1, 5);
            this.TableLayoutPanel1.Controls.Add(this.Label4, 1, 6);
            this.TableLayoutPanel1.Controls.Add(this.Label6, 1, 7);
            this.TableLayoutPanel1.Controls.Add(this.Label5, 1, 8);
            this.TableLayoutPanel1.Controls.Add(this.cbTypes, 2, 1);
            this.TableLayoutPanel1.Controls.Add(this.tbStockPriceFrom, 2, 2);
            this.TableLayoutPanel1.Controls.Add(this.dtpExpDate, 2, 3);
            this.TableLayoutPanel1.Controls.Add(this.cbKnockInOut, 2, 4);
            this.TableLayoutPanel1.Controls.Add(this.tbStockPriceTo, 2, 5);
            this.TableLayoutPanel1.Controls.Add(this.btnContinue, 2, 10);
            this.TableLayoutPanel1.Controls.Add(this.btnCancel, 3, 10);
            this.TableLayoutPanel1.Controls.Add(this.tbBarrier, 2, 6);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            // 
            // lbTypes
            // 
            resources.ApplyResources(this.lbTypes, "lbTypes");
            this.lbTypes.Name = "lbTypes";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // Label23
            // 
            resources.ApplyResources(this.Label23, "Label23");
            this.Label23.Name = "Label23";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // cbTypes
            // 
            this.TableLayoutPanel1.SetColumnSpan(this.cbTypes, 2);
            this.cbTypes.DisplayMember = "Text";
            resources.ApplyResources(this.cbTypes, "cbTypes");
            this.cbTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tbStockPriceFrom
            // 
            this.tbStockPriceFrom.AutoSetDisplayFormat = true;
            this.tbStockPriceFrom.AutoSetIncrement = false;
            this.tbStockPriceFrom.BackgroundStyle.Class = "";
            this.tbStockPriceFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStockPriceFrom.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayoutPanel1.SetColumnSpan(this.tbStockPriceFrom, 2);
            this.tbStockPriceFrom.DisplayFormat = "F4";
            resources.ApplyResources(this.tbStockPriceFrom, "tbStockPriceFrom");
            this.tbStockPriceFrom.Increment = 1D;
            this.tbStockPriceFrom.MinValue = 0D;
            this.tbStockPriceFrom.Name = "tbStockPriceFrom";
            this.tbStockPriceFrom.ShowUpDown = true;
            this.tbStockPriceFrom.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // dtpExpDate
            // 
            this.dtpExpDate.BackgroundStyle.Class = "";
            this.dtpExpDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExpDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtpExpDate.ButtonDropDown.Visible = true;
            this.TableLayoutPanel1.SetColumnSpan(this.dtpExpDate, 2);
            resources.ApplyResources(this.dtpExpDate, "dtpExpDate");
            this.dtpExpDate.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dtpExpDate.IsPopupCalendarOpen = false;
            this.dtpExpDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExpDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtpExpDate.MonthCalendar.ClearButtonVisible = true;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtpExpDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExpDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.dtpExpDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtpExpDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtpExpDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpExpDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtpExpDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExpDate.MonthCalendar.TodayButtonVisible = true;
            this.dtpExpDate.Name = "dtpExpDate";
            this.dtpExpDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbKnockInOut
            // 
            this.TableLayoutPanel1.SetColumnSpan(this.cbKnockInOut, 2);
            this.cbKnockInOut.DisplayMember = "Text";
            resources.ApplyResources(this.cbKnockInOut, "cbKnockInOut");
            this.cbKnockInOut.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbKnockInOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKnockInOut.FormattingEnabled = true;
            this.cbKnockInOut.Name = "cbKnockInOut";
            this.cbKnockInOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tbStockPriceTo
            // 
            this.tbStockPriceTo.AutoSetDisplayFormat = true;
            this.tbStockPriceTo.AutoSetIncrement = false;
            this.tbStockPriceTo.BackgroundStyle.Class = "";
            this.tbStockPriceTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStockPriceTo.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayoutPanel1.SetColumnSpan(this.tbStockPriceTo, 2);
            this.tbStockPriceTo.DisplayFormat = "F4";
            resources.ApplyResources(this.tbStockPriceTo, "tbStockPriceTo");
            this.tbStockPriceTo.Increment = 1D;
            this.tbStockPriceTo.MinValue = 0D;
            this.tbStockPriceTo.Name = "tbStockPriceTo";
            this.tbStockPriceTo.ShowUpDown = true;
            this.tbStockPriceTo.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // btnContinue
            // 
            this.btnContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tbBarrier
            // 
            this.tbBarrier.AutoSetDisplayFormat = true;
            this.tbBarrier.AutoSetIncrement = false;
            this.tbBarrier.BackgroundStyle.Class = "";
            this.tbBarrier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBarrier.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TableLayoutPanel1.SetColumnSpan(this.tbBarrier, 2);
            this.tbBarrier.DisplayFormat = "F4";
            resources.ApplyResources(this.tbBarrier, "tbBarrier");
            this.tbBarrier.Increment = 1D;
            this.tbBarrier.MinValue = 0D;
            this.tbBarrier.Name = "tbBarrier";
            this.tbBarrier.ShowUpDown = true;
            this.tbBarrier.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // ctlBarrierOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ctlBarrierOption";
            this.PanelEx1.ResumeLayout(false);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStockPriceFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpExpDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStockPriceTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBarrier)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
