/*
 * Event handlers for the symbol grid: formatting cell text, colouring cells, opening an expiry
 * filter on click, and preparing the right-click menu. Every handler first takes the column's
 * GenericColumnTag and the row's SymbolDefinition tag, and it returns without acting if either is
 * missing. Each then switches on the column id, so only the listed columns are affected. The click
 * and mouse-down handlers act through PremiumControl: one clears a symbol's cache, the other asks
 * what the menu can show. The mouse-down handler also stores the chosen symbol in selectedSymbol.
 */
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    using System.Collections.Concurrent;
    using System.Globalization;
    using System.Windows.Forms;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Tools;
    using IxroLio.Tools.Forms;
    using IxroLio.UI.Forms.Chain;
    using calneVo;

    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Supplies the display text for the Strikes and Last columns and leaves every other
        /// column's value unchanged.
        /// </summary>
        private void OnCellFormatValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null) return;

            GridRow row = e.GridCell.GridRow;
            if (row == null || e.GridCell.GridColumn == null) return;

            if (e.GridCell.GridColumn.Tag is not
                    GenericColumnTag colIdentTag ||
                row.Tag is not
                    SymbolDefinition symbol) return;

            // The tag's raw columnID is cast to ColumnIdMain, so the tag's ids must line up with
            // that enum's values.
            switch ((ColumnIdMain) colIdentTag.columnID)
            {
                case ColumnIdMain.Strikes:
                {
                    int numStrikes = symbol.NumStrikes;
                    // Only the listed strike counts get a looked-up label; any other count, such
                    // as 12, is shown as "12".
                    switch (numStrikes)
                    {
                        case 5:
                            e.FormattedValue = DecodeString(151281965, 0, 6);
                            break;
                        case 9:
                            e.FormattedValue = SymbolDefinitionList.DecodeString(5, null, 235148389);
                            break;
                        case 17:
                            e.FormattedValue = ProbabilityMapCalculator.DecodeString(438895478, null, 2, null);
                            break;
                        case 25:
                            e.FormattedValue = ctlMontecarlo.GetCachedString(5, 17, 300327705);
                            break;
                        case 33:
                            e.FormattedValue = PremiumIntelligenceData.LookupString(7, 0, 2000925208);
                            break;
                        case 49:
                            e.FormattedValue = frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.FilterRange), 4, 518045270);
                            break;
                        case 65:
                            e.FormattedValue = DecodeString(151281972, 3, 12);
                            break;
                        case 100000:
                            e.FormattedValue = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString001();
                            break;
                        default:
                            e.FormattedValue = numStrikes.ToString();
                            break;
                    }
                    break;
                }
                case ColumnIdMain.Last:
                    // Uses the symbol's own price formatting when Symbol is set; if Symbol is
                    // null, the ?? falls back to an invariant-culture format string. With no Last
                    // value, the cell is left blank.
                    e.FormattedValue = symbol.Last.HasValue
                        ? symbol.Symbol?.GetPriceString(symbol.Last.Value) ??
                          symbol.Last.Value.ToString(ctlMontecarlo.GetCachedString(7, 7, 300327684), CultureInfo.InvariantCulture)
                        : string.Empty;
                    break;
            }
        }

        /// <summary>
        /// A click in the Status column of a symbol that has a chain lets the user edit which
        /// expiries are used.
        /// </summary>
        private void OnCellClick(object sender, GridCellClickEventArgs e)
        {
            if ( e?.GridCell?.GridRow == null || e.GridCell.GridColumn == null ) return;

            if (e.GridCell.GridColumn.Tag is not GenericColumnTag colID) return;
            var symDef = e.GridCell.GridRow.Tag as SymbolDefinition; if (symDef == null) return;
            switch ((ColumnIdMain)colID.columnID)
            {
                case ColumnIdMain.Status:
                    if (symDef.Chain == null) break;
                    var expDefs = symDef.Expiries;
                    // The dialog is disposed after it closes, whatever the result; cancelling
                    // leaves Expiries unchanged.
                    using (FrmCustomFilterExpiries frm = new FrmCustomFilterExpiries(symDef.Chain, expDefs))
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            symDef.Expiries = frm.Result;

                            CtlPremiumIntelligence premiumIntelligenceUserControl = PremiumControl;

                            // The symbol's cache is dropped after the new expiries are assigned,
                            // so the control holds no data built from the old selection.
                            premiumIntelligenceUserControl?.RemoveSymbolCache(symDef.Symbol);
                        }
                    break;
            }
        }
        
        private void OnCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e?.GridCell?.GridRow == null || e.GridCell.GridColumn == null)
                return;

            if ( e.GridCell.GridColumn.Tag is not
                     GenericColumnTag colIdentTag )
                return;

            if (e.GridCell.GridRow.Tag is not SymbolDefinition symDef)
                return;

            switch ((ColumnIdMain)colIdentTag.columnID)
            {

                case ColumnIdMain.Symbol:

                    // byte.MaxValue >> 1 is 127, so a canvas luminance of 200 picks
                    // LightStyleColor and 40 picks DarkStyleColor.
                    e.Style.Background.Color1 = DevComponents.DotNetBar.StyleManager.
                        MetroColorGeneratorParameters.CanvasColor.Luminance() > byte.MaxValue >> 1
                        ? symDef.LightStyleColor
                        : symDef.DarkStyleColor;
                    // Both background colours are set to the same value, which gives one flat
                    // fill.
                    e.Style.Background.Color2 = e.Style.Background.Color1;
                    break;
            }
        }

        /// <summary>
        /// Right-clicking a symbol row records it and sets which context-menu items are visible
        /// before the menu opens.
        /// </summary>
        private void OnCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            if ( e == null ||
                 e.Button != MouseButtons.Right ) return;

            if (e.GridCell.GridRow.Tag is not SymbolDefinition symDef) return;

            selectedSymbol = symDef.Symbol;
            if (selectedSymbol == null) return;

            // Copy needs entries in the premium control, and Export needs a cache for this symbol;
            // both are hidden when PremiumControl is null.
            formContext.CopyMenuItem.Visible = PremiumControl?.HasEntries ?? false;
            exportMenuItem.Visible = PremiumControl?.HasSymbolCache(selectedSymbol) ?? false;
            exportMenuItem.Text = string.Format(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString011(), selectedSymbol.Name);
            // The separator is hidden when neither item is visible, so the menu never shows a
            // separator on its own.
            menuSeparator.Visible = formContext.CopyMenuItem.Visible || exportMenuItem.Visible;
        }
    }
}
