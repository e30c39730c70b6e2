/*
 * Supplies two event handlers for a portfolio grid: one sets the style of each cell as the grid
 * asks for it, and the other orders two cells when the grid sorts. The style handler reads the
 * row's SuspendedStrategyPair context and styles only columns whose GenericColumnTag ID is zero.
 * Depending on that context, it greys out text, switches between italic and regular fonts, and
 * paints quick-alert colors. The compare handler reads a typed value from each cell according to
 * its cell class, uses the cell tags instead for certain column IDs, and passes both values to
 * GenericComparer.CompareObjects. Only the style handler reads the control's portfolioData and
 * isEditing fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using IxroLio.UI;
using calneVo;
using beeCorrelation;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Misc;
using galdaLio.Portfolio;
using beeSettings;
using beeUI;
using IxroLio.Payoff;
using IxroLio.Strategy;
using elbeRen;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Core;
using IxroLio.Workflow.Designer;
using Nevron.Chart.WinForm;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;
using Point = System.Drawing.Point;

namespace PortfolioCharts{
internal sealed partial class PortfolioGridControl2 : AbstractPartControl{

		/// <summary>
		/// Runs once for each cell the grid styles. Each guard below returns early, so a missing
		/// event, cell, row, column, style or portfolioData leaves the grid's default style in
		/// place.
		/// </summary>
		private void ApplyCellStyle(object m, GridGetCellStyleEventArgs n){
			object by = default(object);
			object @do = default(object);
			bool @if = default(bool);
			bool @in = default(bool);
			bool @is = default(bool);
			object @as;
			DateTime mf;
			DateTime strategyDate;
			
			if (n == null){
				return ;
			}
			else if (CsvImport.GetGridCell<GridCellEventArgs>(n, 959, 1005) == null){
				return ;
			}
			else if (CsvImport.GetGridRow<GridCell>(CsvImport.GetGridCell<GridCellEventArgs>(n, 668, 718), 445, 407) == null){
				return ;
			}
			else if (CurrencyRateEditor.GetGridColumn<GridCell>(CsvImport.GetGridCell<GridCellEventArgs>(n, 725, 647), 540, 'ɇ') == null){
				return ;
			}
			else if (ChartLegendHelpers.GetCellStyle<GridGetCellStyleEventArgs>(n, 525, 542) == null){
				return ;
			}
			else if (portfolioData == null){
				return ;
			}
			// The row's Tag must be a SuspendedStrategyPair; rows tagged with anything else keep
			// their default style. Its GetContext result drives all of the checks below.
			@as = PortfolioHistoryControl.GetTag<GridElement>(CsvImport.GetGridRow<GridCell>(CsvImport.GetGridCell<GridCellEventArgs>(n, 841, 795), 821, 799), 'd', 'I') as SuspendedStrategyPair;
			if (!(@as is SuspendedStrategyPair)){
				return ;
			}
			by = ((SuspendedStrategyPair)@as).GetContext();
			// Only cells whose column carries a GenericColumnTag with columnID zero are restyled;
			// every other column returns here.
			@do = PortfolioHistoryControl.GetTag<GridElement>(CurrencyRateEditor.GetGridColumn<GridCell>(CsvImport.GetGridCell<GridCellEventArgs>(n, 94, 12), 336, 'ċ'), 'ɗ', 'ɺ') as GenericColumnTag;
			if (!(@do is GenericColumnTag)){
				return ;
			}
			if ((StrategyContext.Properties)((GenericColumnTag)@do).columnID != 0){
				return ;
			}
			// Because @if starts as true, a context that is not a StrategyContext is treated as
			// disabled. It is greyed out and returns before the date and alert steps.
			@if = true;
			@in = false;
			@is = false;
			if (by is StrategyContext){
				@if = PortfolioTabView2.CheckStrategyDisabled<StrategyContext, PortfolioData>(portfolioData, by as StrategyContext, '́', '̗');
				@in = BloombergStrategyImporter2.CheckQuickAlertsEnabled<StrategyContext>(by as StrategyContext, 'ħ', 342);
				@is = OptionBuilders.DateFormatter.IsAlertSignaled<StrategyContext>((StrategyContext)by, 'ƶ', 'ƺ');
			}
			// A disabled strategy gets grey text (128, 128, 128) and skips both the font step and
			// alert coloring.
			if (@if){
				IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.SetTextColor<DevComponents.DotNetBar.SuperGrid.Style.VisualStyle>(ChartLegendHelpers.GetCellStyle<DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs>(n, 617, 634), IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ColorFromRgb(128, 128, 128, 15, 21), 820, 792);
				return ;
			}
			// Today is reduced to its date part before the comparison. If
			// PortfolioLine.IsFirstDateLater holds for the strategy date, the cell font becomes
			// italic; otherwise an italic font is reset to regular.
			strategyDate = PortfolioForm.GetStrategyDate<StrategyContext>(by as StrategyContext, 'ȏ', 'ɘ');
			mf = GallalorImport.GetToday('0', 115);
			if (PortfolioLine.IsFirstDateLater(strategyDate, JsonRestSerializer.GetDatePart(ref mf, 763, 752), 'ʶ', 'ˢ')){
				// A new italic Font is created only when the current style font is null or not
				// italic, so repeated style requests don't allocate a new font each time.
				if (CsvImport.GetStyleFont<VisualStyle>(ChartLegendHelpers.GetCellStyle<GridGetCellStyleEventArgs>(n, 855, 836), 'Ϊ', 'Ϝ') == null
					|| !CsvImport.GetStyleFont<VisualStyle>(ChartLegendHelpers.GetCellStyle<GridGetCellStyleEventArgs>(n, 473, 458), '%', 'S').Italic){
					((VisualStyle)n.Style).Font = new Font(this.Font, FontStyle.Italic);
				}
			}
			else if (((VisualStyle)n.Style).Font == null || ((VisualStyle)n.Style).Font.Italic){
				((VisualStyle)n.Style).Font = new Font(this.Font, FontStyle.Regular);
			}
			// Background coloring applies only when quick alerts are enabled for the strategy;
			// otherwise the font change above is the only styling.
			if (!@in){
				return ;
			}
			// A signaled alert is colored only while isEditing is set; a non-signaled alert is
			// always colored. In both branches, the text color is the InverseBW of the background
			// so the text stays readable.
			if (@is){
				if (!isEditing){
					return ;
				}
				((VisualStyle)n.Style).Background.Color1 = ((StrategyContext)by).PortfolioNonSignaledQuickAlertColor;
				((VisualStyle)n.Style).Background.Color2 = ((StrategyContext)by).PortfolioNonSignaledQuickAlertColor;
				((VisualStyle)n.Style).TextColor = (by as StrategyContext).PortfolioNonSignaledQuickAlertColor.InverseBW();
			}
			else {
				((VisualStyle)n.Style).Background.Color1 = (by as StrategyContext).PortfolioNonSignaledQuickAlertColor;
				((VisualStyle)n.Style).Background.Color2 = ((StrategyContext)by).PortfolioNonSignaledQuickAlertColor;
				((VisualStyle)n.Style).TextColor = (by as StrategyContext).PortfolioNonSignaledQuickAlertColor.InverseBW();
			}
		}
		
		/// <summary>
		/// Sort comparer for the grid. It writes the ordering to n.Result, and hands a null event
		/// or any element that is not a GridCell to ChartTextHelper.HandleInvalidCompare instead.
		/// </summary>
		private void CompareCells(object m, GridCompareElementsEventArgs n){
			GridElement @as = default(GridElement);
			galdaLio.Strategies.StrategyContext.Properties @is = default(galdaLio.Strategies.StrategyContext.Properties);
			object mg = default(object);
			GridCell mh = default(GridCell);
			GridCell mi = default(GridCell);
			GridCell mj = default(GridCell);
			object mk = default(object);
			object ml = default(object);
			object mm = default(object);
			GridCell mn = default(GridCell);
			GridCell mo = default(GridCell);
			object mp = default(object);
			object mq = default(object);
			object mr = default(object);
			GridCell by;
			object @do;
			object @if;
			object @in;
			GenericColumnTag otherTag;
			galdaLio.Strategies.StrategyContext.Properties mf;
			if (n == null){
				ChartTextHelper.HandleInvalidCompare<GridCompareElementsEventArgs>(n, 0, 152, 'Ú');
				return ;
			}
			else if (!((@as = PortfolioTabView.GetFirstValue<GridCompareElementsEventArgs>(n, 766, '˸') as GridCell) is GridCell)){
				ChartTextHelper.HandleInvalidCompare<GridCompareElementsEventArgs>(n, 0, 152, 'Ú');
				return ;
			}
			else if (!((by = PortfolioGridControl.GetCompareElement<GridCompareElementsEventArgs>(n, 1020, 907) as GridCell) is GridCell)){
				ChartTextHelper.HandleInvalidCompare<GridCompareElementsEventArgs>(n, 0, 152, 'Ú');
				return ;
			}

			// Each side starts with its generic cell value. The class checks below replace that
			// value with a type-specific read, and a cell of any other class keeps the generic
			// value.
			@do = BloombergRatesRow.GetCellValue<DevComponents.DotNetBar.SuperGrid.GridCell>(@as as DevComponents.DotNetBar.SuperGrid.GridCell, 546, 626);
			@if = BloombergRatesRow.GetCellValue<GridCell>(by, 211, 131);

			// The first cell class that matches decides how the first cell's value is read.
			if ((mg = @as as BooleanGridCell) is BooleanGridCell){
				@do = IxroLio.Portfolio.Import.CsvImport.GetBooleanValue<beeUI.BooleanGridCell>((beeUI.BooleanGridCell)mg, 207, 206);
			}
			else if ((mh = @as as ColorGridCell) != null){
				@do = RenameDialog2.ReadCellColor<beeUI.ColorGridCell>((beeUI.ColorGridCell)mh, 'ë', 201);
			}
			else if ((mi = @as as CurrencyGridCell) is CurrencyGridCell){
				@do = PortfolioGridControl.GetCellValue<beeUI.CurrencyGridCell>(mi as beeUI.CurrencyGridCell, 818, 883);
			}
			else if ((mj = @as as PriceGridCell) is PriceGridCell){
				@do = PortfolioLine.GetCurrentValue2<beeUI.PriceGridCell>((beeUI.PriceGridCell)mj, 124, 39);
			}
			else if ((mk = @as as PriceGridCell2) is PriceGridCell2){
				@do = PayoffSettingsPanel.GetCurrentDecimalValue<beeUI.PriceGridCell2>(mk as beeUI.PriceGridCell2, 'Ã', 223);
			}
			else if ((ml = @as as QuantityGridCell) != null){
				@do = HedgeSettingsForm2.GetQuantityValue<beeUI.QuantityGridCell>(ml as beeUI.QuantityGridCell, '˴', 757);
			}

			// The second cell is dispatched on its own class, so two cells of different classes
			// each contribute their own typed value.
			if ((mm = by as BooleanGridCell) != null){
				@if = IxroLio.Portfolio.Import.CsvImport.GetBooleanValue<beeUI.BooleanGridCell>((beeUI.BooleanGridCell)mm, 600, 601);
			}
			else if ((mn = by as ColorGridCell) is ColorGridCell){
				@if = RenameDialog2.ReadCellColor<beeUI.ColorGridCell>(mn as beeUI.ColorGridCell, 'Κ', 952);
			}
			else if ((mo = by as CurrencyGridCell) is CurrencyGridCell){
				@if = PortfolioGridControl.GetCellValue<beeUI.CurrencyGridCell>(mo as beeUI.CurrencyGridCell, 485, 420);
			}
			else if ((mp = by as PriceGridCell) != null){
				@if = PortfolioLine.GetCurrentValue2<beeUI.PriceGridCell>(mp as beeUI.PriceGridCell, 784, 843);
			}
			else if ((mq = by as PriceGridCell2) != null){
				@if = PayoffSettingsPanel.GetCurrentDecimalValue<beeUI.PriceGridCell2>(mq as beeUI.PriceGridCell2, 'ϧ', 1019);
			}
			else if ((mr = by as QuantityGridCell) != null){
				@if = HedgeSettingsForm2.GetQuantityValue<beeUI.QuantityGridCell>(mr as beeUI.QuantityGridCell, 'ɀ', 577);
			}

			// Both columns are expected to carry a GenericColumnTag, since both tags are cast and
			// their columnID read without a null check.
			@in = CurrencyRateEditor.GetGridColumn<GridCell>((GridCell)@as, 477, 'Ɔ')?.Tag as GenericColumnTag;
			otherTag = by.GridColumn?.Tag as GenericColumnTag;
			@is = (StrategyContext.Properties)((GenericColumnTag)@in).columnID;
			mf = (StrategyContext.Properties)otherTag.columnID;
			// When both cells share a column ID of 14, 44, 45, 71, 87 or 88, the cells' Tag
			// objects are compared instead of the values read above.
			if (@is == mf){
				switch ((int)@is){
				case 14:
				case 44:
				case 45:
				case 71:
				case 87:
				case 88:
					@do = @as.Tag;
					@if = by.Tag;
					break;
				}
			}
			// The final ordering comes from GenericComparer.CompareObjects on the two chosen
			// values.
			n.Result = GenericComparer.CompareObjects(@do, @if);
		}
}}
