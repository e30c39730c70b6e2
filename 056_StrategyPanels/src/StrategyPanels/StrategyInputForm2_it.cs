/*
 * Builds the dialog's layout: a panel holds a table whose column 1 has labels and column 2 has
 * inputs spanning two columns, with OK and Cancel on row 6. Text and placement come from the
 * form's resources. Cancel closes through its DialogResult, while OK relies on the handler the
 * constructor adds.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace StrategyPanels
{
	sealed partial class StrategyInputForm2 : MetroForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyInputForm2));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.label1 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.combo_Strategies = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.double_Volatility = new beeUI.beeDoubleInput();
			this.double_Underlying = new beeUI.beeDoubleInput();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.label4 = new global::System.Windows.Forms.Label();
			this.date_Expiration = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			this.panelEx1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.double_Volatility).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.double_Underlying).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.date_Expiration).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel1);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label2, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label3, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.combo_Strategies, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.double_Volatility, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.double_Underlying, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.buttonOK, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 3, 6);
			this.tableLayoutPanel1.Controls.Add(this.label4, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.date_Expiration, 2, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// combo_Strategies
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.combo_Strategies, 2);
			this.combo_Strategies.DisplayMember = "Text";
			resources.ApplyResources(this.combo_Strategies, "combo_Strategies");
			this.combo_Strategies.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.combo_Strategies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_Strategies.FormattingEnabled = true;
			this.combo_Strategies.Name = "combo_Strategies";
			this.combo_Strategies.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// double_Volatility
			// 
			// 
			// 
			// 
			this.double_Volatility.BackgroundStyle.Class = "DateTimeInputBackground";
			this.double_Volatility.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.double_Volatility.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.double_Volatility, 2);
			resources.ApplyResources(this.double_Volatility, "double_Volatility");
			this.double_Volatility.Increment = 1D;
			this.double_Volatility.Name = "double_Volatility";
			this.double_Volatility.ShowUpDown = true;
			// 
			// double_Underlying
			// 
			// 
			// 
			// 
			this.double_Underlying.BackgroundStyle.Class = "DateTimeInputBackground";
			this.double_Underlying.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.double_Underlying.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.double_Underlying, 2);
			resources.ApplyResources(this.double_Underlying, "double_Underlying");
			this.double_Underlying.Increment = 1D;
			this.double_Underlying.Name = "double_Underlying";
			this.double_Underlying.ShowUpDown = true;
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// date_Expiration
			// 
			// 
			// 
			// 
			this.date_Expiration.BackgroundStyle.Class = "DateTimeInputBackground";
			this.date_Expiration.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.date_Expiration.ButtonDropDown.Shortcut = global::DevComponents.DotNetBar.eShortcut.AltDown;
			this.date_Expiration.ButtonDropDown.Visible = true;
			this.tableLayoutPanel1.SetColumnSpan(this.date_Expiration, 2);
			resources.ApplyResources(this.date_Expiration, "date_Expiration");
			this.date_Expiration.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
			this.date_Expiration.IsPopupCalendarOpen = false;
			// 
			// 
			// 
			this.date_Expiration.MonthCalendar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.date_Expiration.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.date_Expiration.MonthCalendar.ClearButtonVisible = true;
			// 
			// 
			// 
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.date_Expiration.MonthCalendar.CommandsBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.date_Expiration.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
			this.date_Expiration.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			// 
			// 
			// 
			this.date_Expiration.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.date_Expiration.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.date_Expiration.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.date_Expiration.MonthCalendar.NavigationBackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.date_Expiration.MonthCalendar.TodayButtonVisible = true;
			this.date_Expiration.Name = "date_Expiration";
			this.date_Expiration.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// StrategyInputForm2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StrategyInputForm2";
			this.panelEx1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.double_Volatility).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.double_Underlying).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.date_Expiration).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Nothing here assigns this, so Dispose skips it while it stays null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PanelEx panelEx1;
		private beeUI.beeTableLayoutPanel tableLayoutPanel1;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Label label4;
		private DevComponents.DotNetBar.Controls.ComboBoxEx combo_Strategies;
		private beeUI.beeDoubleInput double_Volatility;
		private beeUI.beeDoubleInput double_Underlying;
		private ButtonX buttonOK;
		private ButtonX buttonCancel;
		private DevComponents.Editors.DateTimeAdv.DateTimeInput date_Expiration;
	}
}
