/*
 * Shows read-only details of a selected underlying symbol as six right-aligned labels, each paired
 * with a read-only text box, inside a styled panel. The constructor runs InitializeComponent to
 * build the layout. ShowSymbolDetails then fills the boxes from a SymbolSelection, a tick-name
 * lookup on the shared symbol connection, and a number supplied by the caller. The static members
 * below wrap single property reads or writes on grid, chart, trade and strategy objects; most
 * ignore their trailing seed parameters.
 */
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI.Controls;
using IxroLio.UI.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace App.OptionStrategyEditors
{
	internal sealed partial class UnderlyingDetailsPanel : UserControl
	{
		/// <summary>
		/// Groups a strategy context, its underlying and the controls that show them into one
		/// value; LayoutKind.Auto lets the runtime choose the field order.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct DetailControls
		{
			internal StrategyContext Strategy;

			internal Underlying Underlying;

			internal Label lbl1;

			internal Label lbl2;

			internal TextBoxX t1;

			internal PanelEx pnl;
		}

		/// <summary>
		/// Dispose checks this for null, and InitializeComponent never assigns it.
		/// </summary>
		private IContainer components = null;

		private beeTableLayoutPanel tableLayoutPanel1;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label6;

		private Label label4;

		private Label label5;

		private TextBoxX textBoxX2;

		private TextBoxX textBoxX3;

		private TextBoxX textBoxX4;

		private TextBoxX textBoxX5;

		private TextBoxX textBoxX1;

		private TextBoxX textBoxX6;

		private PanelEx panelEx1;

		public UnderlyingDetailsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A null selection returns at once, so the boxes keep whatever they showed before. The
		/// value argument goes to textBoxX1, which sits in row 5 beside the "Contango" label.
		/// </summary>
		public void ShowSymbolDetails(SymbolSelection selection, double value)
		{
			if (selection == null)
			{
				return;
			}
			// Point value and lot size below use format strings from DecodeString with cultures
			// from ResolveCulture, while the last two boxes use InvariantCulture so their decimal
			// separator never depends on the user's locale.
			textBoxX2.Text = CtlPortfolioHistoryDataChart.ExtractTrimmedText<string>(selection.Multiplier, false, '\u0101', 332);
			textBoxX3.Text = selection.PointValue.ToString(ctlEditUnderlyingOtherSettings.DecodeString(2031247039, 15L, 11, 5), CtlPortfolioHistoryDataChart.ResolveCulture('\u03B2', '\u03A7'));
			textBoxX4.Text = selection.LotSize.ToString(ctlEditUnderlyingOtherSettings.DecodeString(2031247032, 11L, 6, 2), CtlPortfolioHistoryDataChart.ResolveCulture('\u0379', '\u036C'));
			string text = string.Empty;
			// On a miss TryGetValue sets the out string to null, so it is reset to empty before
			// being passed to ExtractTrimmedText.
			if (!SymbolManagerConnector.Connection.tick_names.TryGetValue(selection.TickID, out text))
			{
				text = string.Empty;
			}
			// The tick name fills row 4, the row labelled by label6.
			textBoxX5.Text = CtlPortfolioHistoryDataChart.ExtractTrimmedText<string>(text, false, '\u030B', 838);
			textBoxX1.Text = value.ToString(ctlEditUnderlyingOtherSettings.DecodeString(2031247037, 8L, 10, 7), CultureInfo.InvariantCulture);
			textBoxX6.Text = selection.ETFRatio.ToString(ctlEditUnderlyingOtherSettings.DecodeString(2031247034, 9L, 10, 0), CultureInfo.InvariantCulture);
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
		/// Builds a grid of 8-pixel gutters around two 50% columns, with labels in column 1 and
		/// text boxes in column 3. The rows are an 8-pixel top margin, six 26-pixel rows and a
		/// final row that fills the rest. Layout is suspended while the controls are added and
		/// resumed at the end, so the panel is laid out once.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel1 = new beeTableLayoutPanel();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label6 = new Label();
			label4 = new Label();
			label5 = new Label();
			textBoxX2 = new TextBoxX();
			textBoxX3 = new TextBoxX();
			textBoxX4 = new TextBoxX();
			textBoxX5 = new TextBoxX();
			textBoxX1 = new TextBoxX();
			textBoxX6 = new TextBoxX();
			panelEx1 = new PanelEx();
			tableLayoutPanel1.SuspendLayout();
			panelEx1.SuspendLayout();
			SuspendLayout();
			tableLayoutPanel1.BackColor = DividendsEditor.ChooseColor('\u001C', 80);
			tableLayoutPanel1.ColumnCount = 5;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			tableLayoutPanel1.Controls.Add(label1, 1, 1);
			tableLayoutPanel1.Controls.Add(label2, 1, 2);
			tableLayoutPanel1.Controls.Add(label3, 1, 3);
			tableLayoutPanel1.Controls.Add(label6, 1, 4);
			tableLayoutPanel1.Controls.Add(label4, 1, 5);
			tableLayoutPanel1.Controls.Add(label5, 1, 6);
			tableLayoutPanel1.Controls.Add(textBoxX2, 3, 1);
			tableLayoutPanel1.Controls.Add(textBoxX3, 3, 2);
			tableLayoutPanel1.Controls.Add(textBoxX4, 3, 3);
			tableLayoutPanel1.Controls.Add(textBoxX5, 3, 4);
			tableLayoutPanel1.Controls.Add(textBoxX1, 3, 5);
			tableLayoutPanel1.Controls.Add(textBoxX6, 3, 6);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 8;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.Size = new Size(812, 518);
			tableLayoutPanel1.TabIndex = 0;
			label1.AutoSize = true;
			label1.Dock = DockStyle.Fill;
			label1.Location = new Point(11, 8);
			label1.Name = "label1";
			label1.Size = new Size(388, 26);
			label1.TabIndex = 0;
			label1.Text = "Multiplier";
			label1.TextAlign = ContentAlignment.MiddleRight;
			label2.AutoSize = true;
			label2.Dock = DockStyle.Fill;
			label2.Location = new Point(11, 34);
			label2.Name = "label2";
			label2.Size = new Size(388, 26);
			label2.TabIndex = 1;
			label2.Text = "Point Value";
			label2.TextAlign = ContentAlignment.MiddleRight;
			label3.AutoSize = true;
			label3.Dock = DockStyle.Fill;
			label3.Location = new Point(11, 60);
			label3.Name = "label3";
			label3.Size = new Size(388, 26);
			label3.TabIndex = 2;
			label3.Text = "Lot size";
			label3.TextAlign = ContentAlignment.MiddleRight;
			label6.AutoSize = true;
			label6.Dock = DockStyle.Fill;
			label6.Location = new Point(11, 86);
			label6.Name = CtlPortfolioHistoryDataChart.DecodeString(18, 19, 1119915246, 4);
			label6.Size = new Size(388, 26);
			label6.TabIndex = 3;
			label6.Text = CtlPortfolioHistoryDataChart.DecodeString(13, 3, 1119914394, 0);
			label6.TextAlign = ContentAlignment.MiddleRight;
			label4.AutoSize = true;
			label4.Dock = DockStyle.Fill;
			label4.Location = new Point(11, 112);
			label4.Name = "label4";
			label4.Size = new Size(388, 26);
			label4.TabIndex = 4;
			label4.Text = "Contango";
			label4.TextAlign = ContentAlignment.MiddleRight;
			label5.AutoSize = true;
			label5.Dock = DockStyle.Fill;
			label5.Location = new Point(11, 138);
			label5.Name = "label5";
			label5.Size = new Size(388, 26);
			label5.TabIndex = 5;
			label5.Text = "ETF ratio";
			label5.TextAlign = ContentAlignment.MiddleRight;
			textBoxX2.Border.Class = "TextBoxBorder";
			textBoxX2.Border.CornerType = eCornerType.Square;
			textBoxX2.Dock = DockStyle.Fill;
			textBoxX2.Location = new Point(413, 11);
			textBoxX2.Name = "textBoxX2";
			textBoxX2.PreventEnterBeep = true;
			textBoxX2.ReadOnly = true;
			textBoxX2.Size = new Size(388, 22);
			textBoxX2.TabIndex = 6;
			textBoxX3.Border.Class = "TextBoxBorder";
			textBoxX3.Border.CornerType = eCornerType.Square;
			textBoxX3.Dock = DockStyle.Fill;
			textBoxX3.Location = new Point(413, 37);
			textBoxX3.Name = "textBoxX3";
			textBoxX3.PreventEnterBeep = true;
			textBoxX3.ReadOnly = true;
			textBoxX3.Size = new Size(388, 22);
			textBoxX3.TabIndex = 7;
			textBoxX4.Border.Class = "TextBoxBorder";
			textBoxX4.Border.CornerType = eCornerType.Square;
			textBoxX4.Dock = DockStyle.Fill;
			textBoxX4.Location = new Point(413, 63);
			textBoxX4.Name = "textBoxX4";
			textBoxX4.PreventEnterBeep = true;
			textBoxX4.ReadOnly = true;
			textBoxX4.Size = new Size(388, 22);
			textBoxX4.TabIndex = 8;
			textBoxX5.Border.Class = "TextBoxBorder";
			textBoxX5.Border.CornerType = eCornerType.Square;
			textBoxX5.Dock = DockStyle.Fill;
			textBoxX5.Location = new Point(413, 89);
			textBoxX5.Name = "textBoxX5";
			textBoxX5.PreventEnterBeep = true;
			textBoxX5.ReadOnly = true;
			textBoxX5.Size = new Size(388, 22);
			textBoxX5.TabIndex = 9;
			textBoxX1.Border.Class = "TextBoxBorder";
			textBoxX1.Border.CornerType = eCornerType.Square;
			textBoxX1.Dock = DockStyle.Fill;
			textBoxX1.Location = new Point(413, 115);
			textBoxX1.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285693, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.j), null, 0);
			textBoxX1.PreventEnterBeep = true;
			textBoxX1.ReadOnly = true;
			textBoxX1.Size = new Size(388, 22);
			textBoxX1.TabIndex = 10;
			textBoxX6.Border.Class = "TextBoxBorder";
			textBoxX6.Border.CornerType = eCornerType.Square;
			textBoxX6.Dock = DockStyle.Fill;
			textBoxX6.Location = new Point(413, 141);
			textBoxX6.Name = "textBoxX6";
			textBoxX6.PreventEnterBeep = true;
			textBoxX6.ReadOnly = true;
			textBoxX6.Size = new Size(388, 22);
			textBoxX6.TabIndex = 11;
			panelEx1.CanvasColor = Color.Empty;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(tableLayoutPanel1);
			panelEx1.DisabledBackColor = Color.Empty;
			panelEx1.Dock = DockStyle.Fill;
			panelEx1.Location = new Point(0, 0);
			panelEx1.Name = "panelEx1";
			panelEx1.Size = new Size(812, 518);
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			panelEx1.TabIndex = 12;
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			DoubleBuffered = true;
			Font = new Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "CtlStrategyDataSources";
			Size = new Size(812, 518);
			tableLayoutPanel1.ResumeLayout(performLayout: false);
			tableLayoutPanel1.PerformLayout();
			panelEx1.ResumeLayout(performLayout: false);
			ResumeLayout(performLayout: false);
		}

		[SecuritySafeCritical]
		internal static void SetColumnHeaderToolTip<T0, T1>(T0 args, T1 toolTip, int seed1, int seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetColumnHeaderToolTipEventArgs where T1 : class
		{
			// A non-string tooltip becomes null through the "as" cast.
			args.ToolTip = toolTip as string;
		}

		[SecuritySafeCritical]
		internal static string GetPlainText<T0>(T0 text, char seed1, int seed2) where T0 : class
		{
			// The argument is cast with "as", so a non-string value reaches StripHTMLTags as
			// null.
			return calneVo.Extensions.StripHTMLTags(text as string) as string;
		}

		[SecuritySafeCritical]
		internal static void SetCellReadOnly<T0>(T0 cell, bool readOnly, char seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
		{
			cell.ReadOnly = readOnly;
		}

		[SecuritySafeCritical]
		internal static void SetShowCheckBox<T0>(T0 picker, bool showCheckBox, short seed1, int seed2) where T0 : DateTimePicker
		{
			picker.ShowCheckBox = showCheckBox;
		}

		[SecuritySafeCritical]
		internal static void SetTradeNotes<T0, T1>(T0 trade, T1 notes, int seed1, int seed2) where T0 : Trade where T1 : class
		{
			trade.Notes = notes as string;
		}

		[SecuritySafeCritical]
		internal static OrderCompletionReason GetCompletionReason<T0>(T0 trade, int seed1, short seed2) where T0 : Trade
		{
			return trade.CompletionReason;
		}

		[SecuritySafeCritical]
		internal static double GetRecalcInterval<T0>(T0 context, char seed1, char seed2) where T0 : StrategyContext
		{
			switch ((seed2 ^ seed1) - 112)
			{
			case 0:
				return context.RecalcInterval;
			case 1:
				return context.UserDefinedRealized;
			default:
				return 0.15393252281355876;
			}
		}

		[SecuritySafeCritical]
		internal static void SetNullString<T0, T1>(T1 panel, T0 nullString, int seed1, short seed2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.NullString = nullString as string;
		}

		[SecuritySafeCritical]
		internal static CultureInfo GetCurrentCulture(short seed1, short seed2)
		{
			return CultureInfo.CurrentCulture;
		}

		[SecuritySafeCritical]
		internal static void SetAlignmentOrientation<T0>(T0 area, System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations orientation, short seed1, int seed2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			area.AlignmentOrientation = orientation;
		}

		[SecuritySafeCritical]
		internal static PortfolioViewHistoryDataSettings GetHistoryDataSettings<T0>(T0 settings, int seed1, int seed2) where T0 : StrategySettings
		{
			return settings.HistoryDataSettings as PortfolioViewHistoryDataSettings;
		}

		[SecuritySafeCritical]
		internal static void SetTitleAlignment<T0>(T0 title, ContentAlignment alignment, int seed1, short seed2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
		{
			title.Alignment = alignment;
		}

		[SecuritySafeCritical]
		internal static void SetColorImage<T0>(T0 colorTable, Color image, short seed1, int seed2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable
		{
			colorTable.Image = image;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridCell GetCellFromArgs<T0>(T0 args, short seed1, int seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellEventArgs
		{
			return args.GridCell;
		}

		[SecuritySafeCritical]
		internal static void SetLeft<T0>(T0 thickness, int left, char seed1, short seed2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
		{
			thickness.Left = left;
		}

		[SecuritySafeCritical]
		internal static bool IsExpanded<T0>(T0 container, short seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			return container.Expanded;
		}

		[SecuritySafeCritical]
		internal static IDataFeed GetDataFeedByName<T0>(T0 name, int seed1, int seed2) where T0 : class
		{
			return AvailableDataFeeds.GetByName(name as string) as IDataFeed;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExprColors<T0>(T0 grid, int seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.FilterExprColors;
		}

		[SecuritySafeCritical]
		internal static RibbonLocalization GetRibbonLocalization<T0>(T0 ribbon, char seed1, int seed2) where T0 : RibbonControl
		{
			return ribbon.SystemText;
		}

		[SecuritySafeCritical]
		internal static void SetColumnSortMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode sortMode, short seed1, int seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			column.ColumnSortMode = sortMode;
		}
	}
}
