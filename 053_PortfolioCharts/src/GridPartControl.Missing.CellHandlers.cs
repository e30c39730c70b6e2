using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Import;

namespace PortfolioCharts
{
    // The cell style and sort handlers GridPartControl.cs hooks to its grid
    // (from the twin PortfolioGridControl2.ApplyCellStyle/CompareCells in ctlPortfolio.FormsControl, shortest form), the
    // layout dialogs' filters and the log texts GridPartControl.Auxiliary reads, and the decoder-key types GridPartControl.StrategyFiles
    // and .ControlBuilding take, which no file holds. The resource table the texts come from is not in the source, so each gives no text.
    internal sealed partial class GridPartControl
    {
        internal static class Constants
        {
            internal static string EMPTY_VALUE => string.Empty;
            internal static string ARGUMENT_RESULT => string.Empty;
        }

        internal sealed partial class ColumnGridPanel
        {
            private static string GetFileExtensions() => string.Empty;
            private static string SelectFileExtensions() => string.Empty;
        }

        // A disabled strategy's name cell is grey; an enabled quick alert colours it, the text in its black-or-white inverse.
        private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            StrategyContext context = (e?.GridCell?.GridRow?.Tag as SuspendedContextPair)?.GetContext();
            if (context == null || controls.Portfolio == null || !(e.GridCell.GridColumn?.Tag is GenericColumnTag tag) || (StrategyContext.Properties)tag.columnID != 0)
                return;
            VisualStyle style = (VisualStyle)e.Style;
            if (PortfolioTabView2.CheckStrategyDisabled<StrategyContext, PortfolioData>(controls.Portfolio, context, '́', '̗'))
            {
                style.TextColor = Color.FromArgb(128, 128, 128);
                return;
            }
            if (!BloombergStrategyImporter2.CheckQuickAlertsEnabled<StrategyContext>(context, 'ħ', 342))
                return;
            style.Background.Color1 = style.Background.Color2 = context.PortfolioNonSignaledQuickAlertColor;
            style.TextColor = calneVo.Extensions.InverseBW(context.PortfolioNonSignaledQuickAlertColor);
        }

        private void CompareCellElements(object sender, GridCompareElementsEventArgs e)
        {
            if (e != null)
                e.Result = e.ElementA is GridCell a && e.ElementB is GridCell b ? GenericComparer.CompareObjects(a.Value, b.Value) : 0;
        }
    }

    internal static partial class ArgumentChecker
    {
        internal sealed class ႳႳႨ
        {
        }
    }

    internal sealed partial class PortfolioPartMarker
    {
    }

    internal sealed partial class PortfolioViewControl
    {
    }
}
