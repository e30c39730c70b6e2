/*
 * Builds a bordered settings panel that lays its controls out in a table grid. The grid holds four
 * drop-down lists of fixed items, a count spinner, an apply button and a column of check boxes,
 * with texts, sizes and positions loaded from the class's resources. The constructor builds the
 * controls first and only then hooks the count spinner, whose changes go to a static helper on
 * OptimizerPanel. The other static methods are one-line wrappers over a library call or property.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ComboItem = DevComponents.Editors.ComboItem;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
namespace Charting
{
	internal sealed class OptimizationPanel : UserControl
	{
		private IContainer components;
		private beeTableLayoutPanel tableLayout;
		private PanelEx hostPanel;
		private Label primaryLabel;
		private Label secondaryLabel;
		private Label countLabel;
		private Label thirdLabel;
		private ComboItem primaryItem1;
		private ComboItem primaryItem2;
		private ComboItem primaryItem3;
		private ComboItem primaryItem4;
		private ComboItem primaryItem5;
		private ComboItem primaryItem6;
		private ComboItem primaryItem7;
		private ComboItem primaryItem8;
		private ComboItem primaryItem9;
		private ComboItem primaryItem10;
		private ComboItem secondaryItem1;
		private ComboItem secondaryItem2;
		private ComboItem thirdItem1;
		private ComboItem thirdItem2;
		private ComboItem fourthItem1;
		private ComboItem fourthItem2;
		internal ComboBoxEx PrimaryCombo;
		internal ButtonX ApplyButton;
		internal ComboBoxEx SecondaryCombo;
		internal IntegerInput CountInput;
		internal ComboBoxEx ThirdCombo;
		internal CheckBoxX EnableCheck;
		internal ComboBoxEx FourthCombo;
		internal CheckBoxX ShowVolumeCheck;
		internal CheckBoxX ShowTitleCheck;
		internal CheckBoxX ShowAxesCheck;
		internal CheckBoxX ShowGridCheck;
		internal CheckBoxX ShowLegendCheck;
		internal CheckBoxX ShowTooltipCheck;
		internal CheckBoxX ShowMarkersCheck;
		internal CheckBoxX ShowLabelsCheck;
		internal CheckBoxX ShowNotesCheck;
		internal CheckBoxX ShowBordersCheck;
		internal CheckBoxX ShowSummaryCheck;

		/// <summary>
		/// The handler is attached after InitializeComponent because CountInput is null until that
		/// call creates it.
		/// </summary>
		public OptimizationPanel()
		{
			this.InitializeComponent();
			this.CountInput.TriggerType = eTriggerType.Mouse;
			this.CountInput.ValueChanged += this.OnCountInputValueChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended and CountInput enters BeginInit before any property is set, then
		/// resumed in reverse order at the end, so the table lays out once after every cell and
		/// column span is known.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OptimizationPanel));
			this.tableLayout = new beeTableLayoutPanel();
			this.countLabel = new Label();
			this.primaryLabel = new Label();
			this.thirdLabel = new Label();
			this.secondaryLabel = new Label();
			this.PrimaryCombo = new ComboBoxEx();
			this.primaryItem1 = new ComboItem();
			this.primaryItem2 = new ComboItem();
			this.primaryItem3 = new ComboItem();
			this.primaryItem4 = new ComboItem();
			this.primaryItem5 = new ComboItem();
			this.primaryItem6 = new ComboItem();
			this.primaryItem7 = new ComboItem();
			this.primaryItem8 = new ComboItem();
			this.primaryItem9 = new ComboItem();
			this.primaryItem10 = new ComboItem();
			this.ApplyButton = new ButtonX();
			this.SecondaryCombo = new ComboBoxEx();
			this.secondaryItem1 = new ComboItem();
			this.secondaryItem2 = new ComboItem();
			this.CountInput = new IntegerInput();
			this.ThirdCombo = new ComboBoxEx();
			this.thirdItem1 = new ComboItem();
			this.thirdItem2 = new ComboItem();
			this.EnableCheck = new CheckBoxX();
			this.FourthCombo = new ComboBoxEx();
			this.fourthItem1 = new ComboItem();
			this.fourthItem2 = new ComboItem();
			this.ShowVolumeCheck = new CheckBoxX();
			this.ShowTitleCheck = new CheckBoxX();
			this.ShowAxesCheck = new CheckBoxX();
			this.ShowGridCheck = new CheckBoxX();
			this.ShowLegendCheck = new CheckBoxX();
			this.ShowTooltipCheck = new CheckBoxX();
			this.ShowMarkersCheck = new CheckBoxX();
			this.ShowLabelsCheck = new CheckBoxX();
			this.ShowNotesCheck = new CheckBoxX();
			this.ShowBordersCheck = new CheckBoxX();
			this.ShowSummaryCheck = new CheckBoxX();
			this.hostPanel = new PanelEx();
			this.tableLayout.SuspendLayout();
			((ISupportInitialize)this.CountInput).BeginInit();
			this.hostPanel.SuspendLayout();
			this.SuspendLayout();
			this.tableLayout.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayout, "tableLayout");
			this.tableLayout.Controls.Add(this.countLabel, 1, 3);
			this.tableLayout.Controls.Add(this.primaryLabel, 1, 1);
			this.tableLayout.Controls.Add(this.thirdLabel, 1, 4);
			this.tableLayout.Controls.Add(this.secondaryLabel, 1, 2);
			this.tableLayout.Controls.Add(this.PrimaryCombo, 2, 1);
			this.tableLayout.Controls.Add(this.ApplyButton, 4, 1);
			this.tableLayout.Controls.Add(this.SecondaryCombo, 4, 2);
			this.tableLayout.Controls.Add(this.CountInput, 4, 3);
			this.tableLayout.Controls.Add(this.ThirdCombo, 4, 4);
			this.tableLayout.Controls.Add(this.EnableCheck, 1, 5);
			this.tableLayout.Controls.Add(this.FourthCombo, 4, 5);
			this.tableLayout.Controls.Add(this.ShowVolumeCheck, 1, 7);
			this.tableLayout.Controls.Add(this.ShowTitleCheck, 1, 8);
			this.tableLayout.Controls.Add(this.ShowAxesCheck, 1, 9);
			this.tableLayout.Controls.Add(this.ShowGridCheck, 1, 10);
			this.tableLayout.Controls.Add(this.ShowLegendCheck, 1, 11);
			this.tableLayout.Controls.Add(this.ShowTooltipCheck, 1, 12);
			this.tableLayout.Controls.Add(this.ShowMarkersCheck, 1, 13);
			this.tableLayout.Controls.Add(this.ShowLabelsCheck, 1, 14);
			this.tableLayout.Controls.Add(this.ShowNotesCheck, 1, 15);
			this.tableLayout.Controls.Add(this.ShowBordersCheck, 1, 16);
			this.tableLayout.Controls.Add(this.ShowSummaryCheck, 1, 6);
			this.tableLayout.Name = "tableLayout";
			resources.ApplyResources(this.countLabel, "countLabel");
			this.tableLayout.SetColumnSpan(this.countLabel, 2);
			this.countLabel.Name = "countLabel";
			resources.ApplyResources(this.primaryLabel, "primaryLabel");
			this.primaryLabel.Name = "primaryLabel";
			resources.ApplyResources(this.thirdLabel, "thirdLabel");
			this.tableLayout.SetColumnSpan(this.thirdLabel, 2);
			this.thirdLabel.Name = "thirdLabel";
			resources.ApplyResources(this.secondaryLabel, "secondaryLabel");
			this.tableLayout.SetColumnSpan(this.secondaryLabel, 2);
			this.secondaryLabel.Name = "secondaryLabel";
			this.PrimaryCombo.DisplayMember = "Text";
			resources.ApplyResources(this.PrimaryCombo, "PrimaryCombo");
			this.PrimaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.PrimaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.PrimaryCombo.FormattingEnabled = true;
			this.PrimaryCombo.Items.AddRange(new object[]
			{
				this.primaryItem1,
				this.primaryItem2,
				this.primaryItem3,
				this.primaryItem4,
				this.primaryItem5,
				this.primaryItem6,
				this.primaryItem7,
				this.primaryItem8,
				this.primaryItem9,
				this.primaryItem10
			});
			this.PrimaryCombo.Name = "PrimaryCombo";
			this.PrimaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.primaryItem1, "primaryItem1");
			resources.ApplyResources(this.primaryItem2, "primaryItem2");
			resources.ApplyResources(this.primaryItem3, "primaryItem3");
			resources.ApplyResources(this.primaryItem4, "primaryItem4");
			resources.ApplyResources(this.primaryItem5, "primaryItem5");
			resources.ApplyResources(this.primaryItem6, "primaryItem6");
			resources.ApplyResources(this.primaryItem7, "primaryItem7");
			resources.ApplyResources(this.primaryItem8, "primaryItem8");
			resources.ApplyResources(this.primaryItem9, "primaryItem9");
			resources.ApplyResources(this.primaryItem10, "primaryItem10");
			this.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.ApplyButton, "ApplyButton");
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.SecondaryCombo.DisplayMember = "Text";
			resources.ApplyResources(this.SecondaryCombo, "SecondaryCombo");
			this.SecondaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.SecondaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SecondaryCombo.FormattingEnabled = true;
			this.SecondaryCombo.Items.AddRange(new object[]
			{
				this.secondaryItem1,
				this.secondaryItem2
			});
			this.SecondaryCombo.Name = "SecondaryCombo";
			this.SecondaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.secondaryItem1, "secondaryItem1");
			resources.ApplyResources(this.secondaryItem2, "secondaryItem2");
			this.CountInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.CountInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.CountInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.CountInput, "CountInput");
			this.CountInput.InputHorizontalAlignment = eHorizontalAlignment.Left;
			this.CountInput.MinValue = 0;
			this.CountInput.Name = "CountInput";
			this.CountInput.ShowUpDown = true;
			this.ThirdCombo.DisplayMember = "Text";
			resources.ApplyResources(this.ThirdCombo, "ThirdCombo");
			this.ThirdCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.ThirdCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ThirdCombo.FormattingEnabled = true;
			this.ThirdCombo.Items.AddRange(new object[]
			{
				this.thirdItem1,
				this.thirdItem2
			});
			this.ThirdCombo.Name = "ThirdCombo";
			this.ThirdCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.thirdItem1, "thirdItem1");
			resources.ApplyResources(this.thirdItem2, "thirdItem2");
			this.EnableCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.EnableCheck, 2);
			resources.ApplyResources(this.EnableCheck, "EnableCheck");
			this.EnableCheck.Name = "EnableCheck";
			this.EnableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.FourthCombo.DisplayMember = "Text";
			resources.ApplyResources(this.FourthCombo, "FourthCombo");
			this.FourthCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.FourthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.FourthCombo.FormattingEnabled = true;
			this.FourthCombo.Items.AddRange(new object[]
			{
				this.fourthItem1,
				this.fourthItem2
			});
			this.FourthCombo.Name = "FourthCombo";
			this.FourthCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.fourthItem1, "fourthItem1");
			resources.ApplyResources(this.fourthItem2, "fourthItem2");
			this.ShowVolumeCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowVolumeCheck, 2);
			resources.ApplyResources(this.ShowVolumeCheck, "ShowVolumeCheck");
			this.ShowVolumeCheck.Name = "ShowVolumeCheck";
			this.ShowVolumeCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowTitleCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowTitleCheck, 2);
			resources.ApplyResources(this.ShowTitleCheck, "ShowTitleCheck");
			this.ShowTitleCheck.Name = "ShowTitleCheck";
			this.ShowTitleCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowAxesCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowAxesCheck, 2);
			resources.ApplyResources(this.ShowAxesCheck, "ShowAxesCheck");
			this.ShowAxesCheck.Name = "ShowAxesCheck";
			this.ShowAxesCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowGridCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowGridCheck, 2);
			resources.ApplyResources(this.ShowGridCheck, "ShowGridCheck");
			this.ShowGridCheck.Name = "ShowGridCheck";
			this.ShowGridCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowLegendCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowLegendCheck, 2);
			resources.ApplyResources(this.ShowLegendCheck, "ShowLegendCheck");
			this.ShowLegendCheck.Name = "ShowLegendCheck";
			this.ShowLegendCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowTooltipCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowTooltipCheck, 2);
			resources.ApplyResources(this.ShowTooltipCheck, "ShowTooltipCheck");
			this.ShowTooltipCheck.Name = "ShowTooltipCheck";
			this.ShowTooltipCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowMarkersCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowMarkersCheck, 2);
			resources.ApplyResources(this.ShowMarkersCheck, "ShowMarkersCheck");
			this.ShowMarkersCheck.Name = "ShowMarkersCheck";
			this.ShowMarkersCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowLabelsCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowLabelsCheck, 2);
			resources.ApplyResources(this.ShowLabelsCheck, "ShowLabelsCheck");
			this.ShowLabelsCheck.Name = "ShowLabelsCheck";
			this.ShowLabelsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowNotesCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowNotesCheck, 2);
			resources.ApplyResources(this.ShowNotesCheck, "ShowNotesCheck");
			this.ShowNotesCheck.Name = "ShowNotesCheck";
			this.ShowNotesCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowBordersCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowBordersCheck, 2);
			resources.ApplyResources(this.ShowBordersCheck, "ShowBordersCheck");
			this.ShowBordersCheck.Name = "ShowBordersCheck";
			this.ShowBordersCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ShowSummaryCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.ShowSummaryCheck, 2);
			resources.ApplyResources(this.ShowSummaryCheck, "ShowSummaryCheck");
			this.ShowSummaryCheck.Name = "ShowSummaryCheck";
			this.ShowSummaryCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			this.hostPanel.CanvasColor = SystemColors.Control;
			this.hostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.hostPanel.Controls.Add(this.tableLayout);
			this.hostPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.hostPanel, "hostPanel");
			this.hostPanel.Name = "hostPanel";
			this.hostPanel.Style.Alignment = StringAlignment.Center;
			this.hostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.hostPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.hostPanel.Style.Border = eBorderType.SingleLine;
			this.hostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.hostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.hostPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.hostPanel);
			this.DoubleBuffered = true;
			this.Name = "OptimizationPanel";
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			((ISupportInitialize)this.CountInput).EndInit();
			this.hostPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs on every CountInput value change and passes the spinner, with two fixed arguments,
		/// to OptimizerPanel's static helper.
		/// </summary>
		private void OnCountInputValueChanged(object sender, EventArgs e)
		{
			OptimizerPanel.ResetEditorInput(this.CountInput, 537, 'Ȫ');
		}

		internal static bool IsControlUsable<T0>(T0 control, short key1, short key2) where T0 : Control
		{
			return control.IsHandleCreated;
		}

		/// <summary>
		/// The name is cast with as, so a name that is not a string reaches GetString as null, and
		/// ResourceManager then throws ArgumentNullException; a key absent from the resources
		/// yields null.
		/// </summary>
		internal static string GetLocalizedText<T0, T1, T2>(T2 manager, T0 name, T1 culture, short key1, short key2) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
		{
			return manager.GetString(name as string, culture);
		}

		/// <summary>
		/// With first 3 and second 7 the result is 7; equal inputs return that shared value.
		/// </summary>
		internal static int ComputeMax(int first, int second, int key1, short key2)
		{
			return Math.Max(first, second);
		}

		internal static string GetParamName<T0>(T0 param, int key1, char key2) where T0 : beeScripts.Param
		{
			return param.DeclarationName;
		}

		internal static void SetMinimum<T0>(T0 input, double value, int key1, int key2) where T0 : DoubleInput
		{
			input.MinValue = value;
		}

		internal static void SetPriceStyle<T0>(T0 chart, STOCKCHARTXLib.PriceStyle style, char key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			chart.PriceStyle = style;
		}

		internal static bool IsDifferentGuid(Guid first, Guid second, char key1, short key2)
		{
			return first != second;
		}

		internal static int GetUserId<T0>(T0 validator, short key1, int key2) where T0 : PrinoTec.EasyScript.Validator
		{
			return validator.SpecificUserID;
		}

		/// <summary>
		/// A text that is not a string becomes null, so the parse fails, returns false and sets
		/// result to Guid.Empty.
		/// </summary>
		internal static bool TryParseGuid<T0>(T0 text, ref Guid result, short key1, char key2) where T0 : class
		{
			return Guid.TryParse(text as string, out result);
		}

		internal static double GetSliderMaximum<T0>(T0 slider, char key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
		{
			return slider.Maximum;
		}

		internal static void AddItems<T0>(T0 items, ToolStripItem[] newItems, char key1, char key2) where T0 : ToolStripItemCollection
		{
			items.AddRange(newItems);
		}

		/// <summary>
		/// Holds control references; its constructor assigns nothing, so every field stays null
		/// until a caller sets it.
		/// </summary>
		internal sealed class ComponentSet
		{
			internal IContainer components;
			internal beeTableLayoutPanel TableLayout;
			internal CheckBoxX SortCheck;
			internal CheckBoxX RefreshCheck;
			internal CheckBoxX ResetCheck;
			internal PanelEx HostPanel;
			internal ComboBoxEx SourceCombo;
			internal ComboItem DefaultItem;
			internal ComboItem AltItem;

			internal ComponentSet()
			{
			}
		}

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ResolveString(int id, int salt, int length)
        {
            return string.Empty;
        }
	}
}
