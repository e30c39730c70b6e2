/*
 * Builds a grid panel that summarises one margin contributor. The constructor first sets up the
 * columns, then collects a name/value/code row for each contributor field that is present. Finally
 * it hands the collected rows to GridItemSource.PopulateGrid.
 */
using System;
using System.Collections.Generic;
using SaxoBank;

namespace SymbolSearch {
    internal sealed class MarginOverviewPanel : DevComponents.DotNetBar.SuperGrid.GridPanel {
        public MarginOverviewPanel(MarginOverviewContributor contributor, string title) : base() {
            AccountGridBuilder.BuildColumns(this);
            // A null contributor leaves the panel with columns but no rows.
            if (contributor == null) return;
            List<GridItemSource> items = new List<GridItemSource>();
            // All asset types go into a single row. An empty, non-null collection still adds that
            // row, with String.Join giving an empty value.
            if (contributor.AssetTypes != null) {
                List<string> assetTypes = new List<string>();
                foreach (AssetType assetType in contributor.AssetTypes)
                    assetTypes.Add(assetType.ToString());

                string joined = String.Join(AccountSelectionParameters.LookupCachedText(1, 459480242, null), assetTypes);
                items.Add(new GridItemSource { Name = TickSource.Ⴗ(1, typeof(HashTable), 6, 1971506582), Value = joined, Code = TickSource.ႷႥ(96994232, 5, null) });
            }

            // Text fields get a row only when IsBlankText rejects them as blank.
            if (!MarketOrderForm.IsBlankText(contributor.InstrumentDescription, 179, '©')) {
                items.Add(new GridItemSource {
                    Name = ControlAccess.Ⴈ('\u000E', 5, 15, 865481602), Value = contributor.InstrumentDescription, Code = ControlCleanup.Ⴜ(0, 189743551, null)
                });
            }

            if (!MarketOrderForm.IsBlankText(contributor.InstrumentSpecifier, 707, '˙')) {
                items.Add(new GridItemSource {
                    Name = AccountSelectionParameters.LookupCachedText(0, 459480398, null), Value = contributor.InstrumentSpecifier, Code = SymbolGridControl.DecodeString(2, 7, 1528630883)
                });
            }

            // Margin and UIC are nullable, and each gets a row only when set. Margin is formatted
            // with a looked-up format string and provider, while UIC uses the default ToString.
            if (contributor.Margin.HasValue) {
                items.Add(new GridItemSource {
                    Name = ControlAccess.Ⴈ('\u0092', 3, 15, 865481643), Value = contributor.Margin.Value.ToString(TickSource.ႷႥ(96994265, 7, null), (IFormatProvider)ControlAccess.Ⴀ(127, ';')), Code = SymbolGridControl.DecodeString(1, 2, 1528630834)
                });
            }

            if (contributor.UIC.HasValue) {
                items.Add(new GridItemSource {
                    Name = ControlAccess.Ⴈ('\u000F', 7, 8, 865481638), Value = contributor.UIC.Value.ToString(), Code = SymbolGridControl.DecodeString(0, 5, 1528631256)
                });
            }

            // The list holds zero to five rows, one for each optional field that passed its check.
            GridItemSource.PopulateGrid(items, this);
        }
    }
}
