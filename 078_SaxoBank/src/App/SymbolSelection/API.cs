/*
 * Builds read-only, two-column tree grids that show margin and line-status figures. Every panel
 * constructor first calls MarginGridBuilder.BuildColumns on itself. If its source object is not
 * null, it then adds one GridRowBuilder per field that holds a value and hands the list to
 * GridRowBuilder.Populate. InitialMarginPanel nests a LineStatusPanel in one of its rows.
 * MarginGroupPanel builds a child GridPanel that holds one MarginContributorPanel per contributor,
 * so panels form a tree. AccountDataState just groups client details, user details and an account
 * list in public fields.
 */
using SaxoBank.Resources.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using SaxoBank.Resources.Controls.AccountDetails;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace App.SymbolSelection
{
    /// <summary>
    /// Has no constructor, so all three instance fields start as null until a caller assigns them.
    /// </summary>
    internal sealed class AccountDataState
    {
        public ClientDetailsResponse ClientDetails;

        public UserDetailsResponse UserDetails;

        public List<AccountDetails> Accounts;

        internal static byte[] PayloadBytes;
    }
    /// <summary>
    /// Its only shown method is called first by every panel constructor below, so all these grids
    /// share the same column layout and behaviour flags.
    /// </summary>
    internal sealed class MarginGridBuilder
    {
        internal static byte[] ColumnBytes;

        /// <summary>
        /// Adds two columns to the panel and switches it to a display-only, single-selection tree
        /// view. A null panel returns at once with nothing changed.
        /// </summary>
        public static void BuildColumns(GridPanel c)
        {
            if ((object)c == null)
            {
                return;
            }
            // The first column is fully configured before it is added, so it appears with its
            // settings already applied.
            GridColumn gridColumn = new GridColumn();
            SymbolSearchModel.SetColumnEditable<GridColumn>(gridColumn, false, 1000, 957);
            // With ColumnAutoSizeMode.Fill this column takes up whatever width the second column
            // leaves.
            FrmSymbolSelection.Ⴃ(gridColumn, ColumnAutoSizeMode.Fill, 890, 872);
            FrmSymbolSelection.Ⴗ(gridColumn, CtlAccountBalance.ႠႳ(), 238, 'â');
            SerializerFactory.Ⴐ(gridColumn, ArgumentChecks.Ⴅ(28817439, 4, '»', null), 'Ŵ', 'ē');
            SymbolSearchModel.SetColumnEditable<GridColumn>(gridColumn, true, 967, 913);
            GridColumn valueColumn = new GridColumn();
            SymbolSearchModel.SetColumnEditable<GridColumn>(valueColumn, false, 330, 287);
            // With ColumnAutoSizeMode.ColumnHeader this column is sized from its header rather
            // than its cell contents, while the first column fills the remaining width.
            FrmSymbolSelection.Ⴃ(valueColumn, ColumnAutoSizeMode.ColumnHeader, 562, 544);
            FrmSymbolSelection.Ⴗ(valueColumn, CtlAccountBalance.ႠႷ(), 902, 'Ί');
            SerializerFactory.Ⴐ(valueColumn, ControlUtilities.DecodeText(4, 1392412988, null), 'ǥ', 'Ƃ');
            SymbolSearchModel.SetColumnEditable<GridColumn>(valueColumn, true, 849, 775);
            // The first column is added before the second, which fixes their left-to-right order.
            AccountBalanceGrid.GetGridColumns<GridPanel>(c, 'Ĳ', 319).Add(gridColumn);
            c.Columns.Add(valueColumn);
            c.ShowRowHeaders = false;
            ((GridContainer)c).ShowTreeButton = true;
            // Tree buttons and tree lines are turned on so that rows carrying a nested panel, such
            // as the collateral line status or the contributors list, show as expandable branches.
            c.ShowTreeButtons = true;
            c.ShowTreeLines = true;
            // AllowEdit false, ReadOnly true and MultiSelect false together leave the grid for
            // viewing and single-row selection only.
            c.AllowEdit = false;
            ((GridContainer)c).ReadOnly = true;
            c.MultiSelect = false;
        }
    }
    internal sealed class LineStatusPanel : GridPanel
    {
        internal static int[] LayoutSizes;

        /// <summary>
        /// The caption parameter is accepted but not read in this constructor.
        /// </summary>
        public LineStatusPanel(LineStatus lineStatus, string caption)
        {
            // Columns are built before the null check, so a null lineStatus still produces a
            // configured grid with no rows.
            MarginGridBuilder.BuildColumns(this);
            if (lineStatus == null)
            {
                return;
            }
            object rows = new List<GridRowBuilder>();
            // Each nullable field adds a row only when HasValue is true, and rows keep the order
            // Exposure, Line, UtilizationPct. For example, a null Exposure with Line and
            // UtilizationPct set gives two rows.
            if (lineStatus.Exposure.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817420, 2, '§', null),
                    Value = lineStatus.Exposure.Value.ToString(WaitForm.DecodeCachedText(234861718, '\u008a', 6, 9), (IFormatProvider)ArgumentChecks.ႨႰ('͇', 846)),
                    Key = ControlUtilities.DecodeText(7, 1392413032, null)
                });
            }
            // Line is formatted with its own format string and provider, obtained the same way as
            // for Exposure.
            if (lineStatus.Line.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴜ(null, 1832065373, 7, null),
                    Value = lineStatus.Line.Value.ToString(WaitForm.DecodeCachedText(234861716, '\u000b', 4, 1), (IFormatProvider)ArgumentChecks.ႨႰ('[', 82)),
                    Key = AccountDetailsPanel.DecodeString(5, typeof(PanelMarker), 213689643, 8)
                });
            }
            if (lineStatus.UtilizationPct.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ControlUtilities.DecodeTextCached(3, null, 498819062),
                    Value = lineStatus.UtilizationPct.Value.ToString(WaitForm.DecodeCachedText(234861658, 'Ð', 7, 3), (IFormatProvider)ArgumentChecks.ႨႰ('ţ', 362)),
                    Key = WaitForm.DecodeCachedName(1220343125, 1, 7)
                });
            }
            // Populate receives the collected rows together with this panel. When no field has a
            // value, it gets an empty list.
            GridRowBuilder.Populate((List<GridRowBuilder>)rows, this);
        }
    }
    internal sealed class InitialMarginPanel : GridPanel
    {
        internal static char[] CharTable;

        /// <summary>
        /// Lays out the initial margin fields as rows under the shared two-column layout, with one
        /// nested line-status panel.
        /// </summary>
        public InitialMarginPanel(InitialMarginResponse margin, string caption)
        {
            MarginGridBuilder.BuildColumns(this);
            if (margin == null)
            {
                // Returning here leaves only the columns, and no rows are added.
                return;
            }
            var rows = new List<GridRowBuilder>();
            if (margin.CollateralAvailable.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817883, 7, '¯', null),
                    Value = margin.CollateralAvailable.Value.ToString(WaitForm.DecodeCachedText(234861716, '\u001a', 4, 3), (IFormatProvider)ArgumentChecks.ႨႰ('ǋ', 450)),
                    Key = ControlUtilities.DecodeText(8, 1392412759, null)
                });
            }
            // CollateralCreditValue is a reference, so it is tested against null rather than
            // HasValue. Its row sets Panel to a nested LineStatusPanel instead of Value and Key.
            if (margin.CollateralCreditValue != null)
            {
                rows.Add(new GridRowBuilder
                {
                    Title = GridRowBuilder.DecodeString(1287552278, 0, '\u0092'),
                    Panel = new LineStatusPanel(margin.CollateralCreditValue, GridRowBuilder.DecodeString(1287552286, 8, '}'))
                });
            }
            // This is the only row whose title call receives the caller's caption argument.
            if (margin.MarginAvailable.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ControlUtilities.DecodeText(5, 1392412711, caption),
                    Value = margin.MarginAvailable.Value.ToString(WaitForm.DecodeCachedText(234861720, 'è', 8, 9), (IFormatProvider)ArgumentChecks.ႨႰ('g', 110)),
                    Key = WaitForm.DecodeCachedText(234861585, '@', 7, 2)
                });
            }
            // The remaining numeric fields follow the same pattern: a row appears only when
            // HasValue is true, and the value is formatted with a format string and provider
            // obtained for that row.
            if (margin.MarginCollateralNotAvailable.HasValue)
            {
                rows.Add(new GridRowBuilder
                {
                    Title = AccountDetailsPanel.DecodeString(13, typeof(PlaceOrderRequestBody), 213689481, 8),
                    Value = margin.MarginCollateralNotAvailable.Value.ToString(WaitForm.DecodeCachedText(234861712, '·', 0, 9), (IFormatProvider)ArgumentChecks.ႨႰ('ń', 333)),
                    Key = AccountDetailsPanel.DecodeString(4, typeof(CtlAccountBalance), 213689476, 5)
                });
            }
            if (margin.MarginUsedByCurrentPositions.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = WaitForm.DecodeCachedName(1220343160, 1, 0),
                    Value = margin.MarginUsedByCurrentPositions.Value.ToString(WaitForm.DecodeCachedText(234861712, '{', 0, 9), (IFormatProvider)ArgumentChecks.ႨႰ('ʬ', 677)),
                    Key = CtlAccountBalance.Ⴗ(1, 2082453987, 30)
                });
            }
            if (margin.MarginUtilizationPct.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817889, 4, '¹', null),
                    Value = margin.MarginUtilizationPct.Value.ToString(WaitForm.DecodeCachedText(234861653, '\u0003', 8, 15), (IFormatProvider)ArgumentChecks.ႨႰ('ť', 364)),
                    Key = ControlUtilities.DecodeText(4, 1392413141, null)
                });
            }
            if (margin.NetEquityForMargin.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴜ(null, 1832065350, 4, null),
                    Value = margin.NetEquityForMargin.Value.ToString(WaitForm.DecodeCachedText(234861718, '0', 6, 13), (IFormatProvider)ArgumentChecks.ႨႰ('Λ', 914)),
                    Key = AccountDetailsPanel.DecodeString(12, typeof(FixedIncomeData), 213689702, 1)
                });
            }
            // Row order follows the if-blocks: collateral available, collateral credit panel,
            // margin available, margin collateral not available, used by positions, utilization,
            // net equity.
            GridRowBuilder.Populate((System.Collections.Generic.List<GridRowBuilder>)rows, this);
        }
    }
    internal sealed class MarginContributorPanel : GridPanel
    {
        internal static char[] SeparatorChars;

        /// <summary>
        /// Shows one margin contributor as rows for asset types, instrument description, instrument
        /// specifier, margin and UIC, each added only when present.
        /// </summary>
        public MarginContributorPanel(MarginOverviewContributor contributor, string caption)
        {
            object rows;
            MarginGridBuilder.BuildColumns(this);
            if (contributor == null)
            {
                return;
            }
            rows = new List<GridRowBuilder>();
            // Each AssetType is turned into text with ToString and then joined with a single
            // separator. An empty but non-null collection still adds a row, because string.Join on
            // an empty list returns an empty string.
            if (contributor.AssetTypes != null)
            {
                List<string> assetTypeNames = new List<string>();
                foreach (AssetType assetType in contributor.AssetTypes)
                {
                    assetTypeNames.Add(assetType.ToString());
                }
                string assetTypes = string.Join(ArgumentHelper.Ⴓ(970212585, null, 6, 15), assetTypeNames);
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817858, 0, '\u0017', null),
                    Value = assetTypes,
                    Key = WaitForm.DecodeCachedText(234861819, '\u008d', 8, 12)
                });
            }
            // The description and specifier rows depend on the result of Checks.Ⴐ rather than on a
            // plain null test, and the raw string is used as the value.
            if (!Checks.Ⴐ<string>(contributor.InstrumentDescription, 880, 815))
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = WaitForm.DecodeCachedName(1220342963, 4, 15),
                    Value = contributor.InstrumentDescription,
                    Key = AccountDetailsPanel.DecodeString(15, typeof(ActivityType), 213689560, 0)
                });
            }
            if (!Checks.Ⴐ<string>(contributor.InstrumentSpecifier, 319, 352))
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = ArgumentHelper.Ⴓ(970212627, null, 1, 19),
                    Value = contributor.InstrumentSpecifier,
                    Key = ControlUtilities.DecodeTextCached(2, null, 498818583)
                });
            }
            // Margin is formatted with a format string and provider, like the other amounts in
            // these panels.
            if (contributor.Margin.HasValue)
            {
                ((List<GridRowBuilder>)rows).Add(new GridRowBuilder
                {
                    Title = WaitForm.DecodeCachedName(1220342928, 8, 6),
                    Value = contributor.Margin.Value.ToString(WaitForm.DecodeCachedText(234861719, '3', 7, 3), (IFormatProvider)ArgumentChecks.ႨႰ('ı', 312)),
                    Key = ControlUtilities.DecodeTextCached(0, null, 498818625)
                });
            }
            // UIC is rendered with a parameterless ToString, with no format string or provider,
            // unlike the margin amounts.
            if (contributor.UIC.HasValue)
            {
                (rows as List<GridRowBuilder>).Add(new GridRowBuilder
                {
                    Title = WaitForm.DecodeCachedName(1220342931, 2, 14),
                    Value = contributor.UIC.Value.ToString(),
                    Key = ControlUtilities.DecodeTextCached(0, null, 498818988)
                });
            }
            // Populate runs only when contributor is not null, because the null case returned
            // earlier.
            GridRowBuilder.Populate((System.Collections.Generic.List<GridRowBuilder>)rows, this);
        }
    }
    internal sealed class MarginGroupPanel : GridPanel
    {
        internal static char[] GroupSeparators;

        /// <summary>
        /// Shows one margin group. Its contributors go into a child grid of MarginContributorPanel
        /// items, followed by the group type and total margin rows.
        /// </summary>
        public MarginGroupPanel(MarginOverviewGroup group, string caption)
        {
            object rows;
            MarginGridBuilder.BuildColumns(this);
            if (group == null)
            {
                return;
            }
            rows = new List<GridRowBuilder>();
            // When Contributors is not null, a child GridPanel with a visible header row of height
            // 28 becomes the first row of this group, ahead of GroupType and TotalMargin.
            if (group.Contributors != null)
            {
                GridPanel contributorsPanel = new GridPanel();
                WaitForm.SetGridText<string, GridTextRow>(AccountDetailsPanel.GetGridHeader<GridPanel>(contributorsPanel, 241, 134), ArgumentChecks.Ⴜ(null, 1832065342, 3, null), 236, 198);
                AccountTabsControl.SetGridElementVisible<GridElement>(AccountDetailsPanel.GetGridHeader<GridPanel>(contributorsPanel, 12, 123), true, '!', 67);
                AccountTabsControl.SetGridRowHeight<GridTextRow>(AccountDetailsPanel.GetGridHeader<GridPanel>(contributorsPanel, 333, 314), 28, 795, 789);
                ((List<GridRowBuilder>)rows).Add(new GridRowBuilder
                {
                    Panel = contributorsPanel,
                    Title = ArgumentChecks.Ⴜ(null, 1832065341, 0, null)
                });
                // Each contributor becomes its own MarginContributorPanel with an empty caption,
                // added to the child panel's items. An empty collection leaves the child panel
                // with its header only.
                foreach (MarginOverviewContributor contributor in group.Contributors)
                {
                    ((DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)ControlUtilities.GetGridItems<GridContainer>(contributorsPanel, 66, 'q')).Add(new MarginContributorPanel(contributor, string.Empty));
                }
            }
            // GroupType is shown through its ToString text.
            if (group.GroupType.HasValue)
            {
                ((List<GridRowBuilder>)rows).Add(new GridRowBuilder
                {
                    Title = ControlUtilities.DecodeTextCached(7, null, 498818599),
                    Value = group.GroupType.Value.ToString(),
                    Key = ArgumentHelper.Ⴓ(970212487, caption, 8, 1)
                });
            }
            // TotalMargin passes CultureInfo.InvariantCulture directly, while the other panels get
            // their provider from ArgumentChecks.ႨႰ.
            if (group.TotalMargin.HasValue)
            {
                ((List<GridRowBuilder>)rows).Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817842, 3, 'ü', null),
                    Value = group.TotalMargin.Value.ToString(WaitForm.DecodeCachedText(234861717, 'ô', 5, 3), (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture),
                    Key = ArgumentHelper.Ⴓ(970212572, null, 0, 8)
                });
            }
            // The rows passed here may include the contributors row, which holds a panel rather
            // than a value.
            GridRowBuilder.Populate((System.Collections.Generic.List<GridRowBuilder>)rows, this);
        }
    }
}
