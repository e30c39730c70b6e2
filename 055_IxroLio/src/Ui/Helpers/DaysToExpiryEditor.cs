/*
 * A WinForms user control for editing the minimum and maximum life days of a
 * SearchOptionDaysToExpiry. Setting SelectedOption copies the option's values into two integer
 * inputs. OK checks that min is at most max, writes both values back and raises InnerChanged; with
 * no option set it raises Changed instead. Cancel raises Changed without writing anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxroLio.Search.Engine;

namespace Ui.Helpers
{
	/// <summary>
	/// Editor for the minimum and maximum days to expiry of a search option.
	/// </summary>
	internal sealed class DaysToExpiryEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until SelectedOption is assigned, and while it is null OK cannot write any
		/// values.
		/// </summary>
		private IxroLio.Search.Engine.SearchOptionDaysToExpiry option;
		private System.ComponentModel.IContainer components;
		private beeUI.beeTableLayoutPanel tableLayout;
		private System.Windows.Forms.Label minLabel;
		private System.Windows.Forms.Label maxLabel;
		private DevComponents.Editors.IntegerInput minInput;
		private DevComponents.Editors.IntegerInput maxInput;
		private DevComponents.DotNetBar.ButtonX okButton;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private DevComponents.DotNetBar.PanelEx panel;

		public DaysToExpiryEditor()
		{
			InitializeComponent();
		}

		#region IsValid
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsValid
		{
			get
			{
				return IsRangeValid();
			}
		}

		#endregion
		#region SearchOptionDaysToExpiry
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchOptionDaysToExpiry SelectedOption
		{
			get
			{
				return option;
			}
			set
			{
				option = value;

				// The field is stored before loading, so a null value leaves the inputs showing
				// their previous numbers.
				LoadOption();
			}
		}

		#endregion
		#region Events
		public event EventHandler Changed;

		public event EventHandler InnerChanged;

		#endregion

		private void LoadOption()
		{
			if (option == null) return;

			try
			{
				this.minInput.Value = option.MinLifeDays;
			}
			catch
			{
				// If reading or assigning throws, the input falls back to 10, the same default the
				// designer sets.
				this.minInput.Value = 10;
			}

			try
			{
				this.maxInput.Value = option.MaxLifeDays;
			}
			catch
			{
				// The fallback of 40 matches the designer default for the max input.
				this.maxInput.Value = 40;
			}
		}


		private bool IsRangeValid()
		{
			// Equal bounds pass, e.g. 15 and 15 is a valid one-value range.
			return this.minInput.Value <= this.maxInput.Value;
		}
		private void OnCancelClick(object sender, System.EventArgs e)
		{
			// Cancel leaves the option untouched, and the edited inputs keep their values until
			// the next load.
			EventHandler loc = Changed;

			if (loc != null)
			{
				loc(this, System.EventArgs.Empty);
			}
		}

		private void OnOkClick(object sender, System.EventArgs e)
		{
			if (!IsValid)
			{
				// An invalid range writes nothing and raises no event, so the user must correct
				// it.
				this.minInput.Focus();

				return;
			}

			SearchOptionDaysToExpiry loc = option;

			if (loc != null)
			{
				// Both bounds are written before InnerChanged fires, so handlers read the updated
				// option.
				loc.MinLifeDays = this.minInput.Value;
				loc.MaxLifeDays = this.maxInput.Value;

				EventHandler moc = InnerChanged;

				if (moc != null)
				{
					moc(this, System.EventArgs.Empty);
				}
			}
			else
			{
				Changed?.Invoke(this, System.EventArgs.Empty);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#region InitializeComponent
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(DaysToExpiryEditor));

			this.tableLayout = new beeUI.beeTableLayoutPanel();
			this.minLabel = new System.Windows.Forms.Label();
			this.maxLabel = new System.Windows.Forms.Label();
			this.minInput = new DevComponents.Editors.IntegerInput();
			this.maxInput = new DevComponents.Editors.IntegerInput();
			this.okButton = new DevComponents.DotNetBar.ButtonX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.panel = new DevComponents.DotNetBar.PanelEx();
			this.tableLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxInput)).BeginInit();
			this.panel.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(this.tableLayout, "tableLayoutPanel1");
			this.tableLayout.BackColor = SearchSettingsControl.ComputeStateColor(748, 661);
			this.tableLayout.Controls.Add(this.minLabel, 0, 0);
			this.tableLayout.Controls.Add(this.maxLabel, 0, 1);
			this.tableLayout.Controls.Add(this.minInput, 1, 0);
			this.tableLayout.Controls.Add(this.maxInput, 1, 1);
			this.tableLayout.Controls.Add(this.okButton, 0, 3);
			this.tableLayout.Controls.Add(this.cancelButton, 1, 3);
			this.tableLayout.Name = "tableLayoutPanel1";

			resources.ApplyResources(this.minLabel, "MinLabel");
			this.minLabel.Name = "MinLabel";

			resources.ApplyResources(this.maxLabel, "MaxLabel");
			this.maxLabel.Name = "MaxLabel";

			resources.ApplyResources(this.minInput, "IntegerInput1");
			this.minInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.minInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.minInput.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonCalculator.DisplayPosition")));
			this.minInput.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonCalculator.Image")));
			this.minInput.ButtonCalculator.Text = resources.GetString("IntegerInput1.ButtonCalculator.Text");
			this.minInput.ButtonCalculator.Tooltip = resources.GetString("IntegerInput1.ButtonCalculator.Tooltip");
			this.minInput.ButtonClear.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonClear.DisplayPosition")));
			this.minInput.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonClear.Image")));
			this.minInput.ButtonClear.Text = resources.GetString("IntegerInput1.ButtonClear.Text");
			this.minInput.ButtonClear.Tooltip = resources.GetString("IntegerInput1.ButtonClear.Tooltip");
			this.minInput.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonCustom.DisplayPosition")));
			this.minInput.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonCustom.Image")));
			this.minInput.ButtonCustom.Text = resources.GetString("IntegerInput1.ButtonCustom.Text");
			this.minInput.ButtonCustom.Tooltip = resources.GetString("IntegerInput1.ButtonCustom.Tooltip");
			this.minInput.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonCustom2.DisplayPosition")));
			this.minInput.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonCustom2.Image")));
			this.minInput.ButtonCustom2.Text = resources.GetString("IntegerInput1.ButtonCustom2.Text");
			this.minInput.ButtonCustom2.Tooltip = resources.GetString("IntegerInput1.ButtonCustom2.Tooltip");
			this.minInput.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonDropDown.DisplayPosition")));
			this.minInput.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonDropDown.Image")));
			this.minInput.ButtonDropDown.Text = resources.GetString("IntegerInput1.ButtonDropDown.Text");
			this.minInput.ButtonDropDown.Tooltip = resources.GetString("IntegerInput1.ButtonDropDown.Tooltip");
			this.minInput.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("IntegerInput1.ButtonFreeText.DisplayPosition")));
			this.minInput.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput1.ButtonFreeText.Image")));
			this.minInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.minInput.ButtonFreeText.Text = resources.GetString("IntegerInput1.ButtonFreeText.Text");
			this.minInput.ButtonFreeText.Tooltip = resources.GetString("IntegerInput1.ButtonFreeText.Tooltip");
			this.minInput.MinValue = 1;
			this.minInput.Name = "IntegerInput1";
			this.minInput.ShowUpDown = true;
			this.minInput.Value = 10;

			resources.ApplyResources(this.maxInput, "IntegerInput2");
			this.maxInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.maxInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.maxInput.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonCalculator.DisplayPosition")));
			this.maxInput.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonCalculator.Image")));
			this.maxInput.ButtonCalculator.Text = resources.GetString("IntegerInput2.ButtonCalculator.Text");
			this.maxInput.ButtonCalculator.Tooltip = resources.GetString("IntegerInput2.ButtonCalculator.Tooltip");
			this.maxInput.ButtonClear.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonClear.DisplayPosition")));
			this.maxInput.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonClear.Image")));
			this.maxInput.ButtonClear.Text = resources.GetString("IntegerInput2.ButtonClear.Text");
			this.maxInput.ButtonClear.Tooltip = resources.GetString("IntegerInput2.ButtonClear.Tooltip");
			this.maxInput.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonCustom.DisplayPosition")));
			this.maxInput.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonCustom.Image")));
			this.maxInput.ButtonCustom.Text = resources.GetString("IntegerInput2.ButtonCustom.Text");
			this.maxInput.ButtonCustom.Tooltip = resources.GetString("IntegerInput2.ButtonCustom.Tooltip");
			this.maxInput.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonCustom2.DisplayPosition")));
			this.maxInput.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonCustom2.Image")));
			this.maxInput.ButtonCustom2.Text = resources.GetString("IntegerInput2.ButtonCustom2.Text");
			this.maxInput.ButtonCustom2.Tooltip = resources.GetString("IntegerInput2.ButtonCustom2.Tooltip");
			this.maxInput.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonDropDown.DisplayPosition")));
			this.maxInput.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonDropDown.Image")));
			this.maxInput.ButtonDropDown.Text = resources.GetString("IntegerInput2.ButtonDropDown.Text");
			this.maxInput.ButtonDropDown.Tooltip = resources.GetString("IntegerInput2.ButtonDropDown.Tooltip");
			this.maxInput.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("IntegerInput2.ButtonFreeText.DisplayPosition")));
			this.maxInput.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput2.ButtonFreeText.Image")));
			this.maxInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.maxInput.ButtonFreeText.Text = resources.GetString("IntegerInput2.ButtonFreeText.Text");
			this.maxInput.ButtonFreeText.Tooltip = resources.GetString("IntegerInput2.ButtonFreeText.Tooltip");
			this.maxInput.MinValue = 1;
			this.maxInput.Name = "IntegerInput2";
			this.maxInput.ShowUpDown = true;
			this.maxInput.Value = 40;

			resources.ApplyResources(this.okButton, "ButtonX1");
			this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.okButton.Name = "ButtonX1";
			this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new System.EventHandler(OnOkClick);

			resources.ApplyResources(this.cancelButton, "buttonX2");
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.Name = "buttonX2";
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.Click += new System.EventHandler(OnCancelClick);

			resources.ApplyResources(this.panel, "panelEx1");
			this.panel.CanvasColor = System.Drawing.Color.Empty;
			this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.tableLayout);
			this.panel.DisabledBackColor = System.Drawing.Color.Empty;
			this.panel.Name = "panelEx1";
			this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.Name = "CtlSearchInProgress";
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.minInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxInput)).EndInit();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
