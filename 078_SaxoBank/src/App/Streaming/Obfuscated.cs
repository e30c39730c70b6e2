/*
 * Turns three kinds of optional-field objects into grid panels, one sealed GridPanel subclass per
 * input type. Each constructor first configures itself through GridPanelConfigurator, then checks
 * the input's fields in a fixed order and adds one BenchmarkRow per field that has a value. It
 * then passes the row list to BenchmarkRow.FillPanel together with itself. IndexTable reuses
 * IntTable by putting one inside a row as a nested panel, so a collateral sub-object shows as a
 * child grid. Row order on screen follows the order of the checks in each constructor.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using SaxoBank;

namespace App.Streaming
{
    /// <summary>
    /// Shows up to three rows, one for each of Exposure, Line and UtilizationPct that has a value.
    /// </summary>
    internal sealed class IntTable : GridPanel
    {
        public IntTable(LineStatus c, string e)
        {
            // Configuration runs before the null check, so even a null input yields a configured
            // panel.
            GridPanelConfigurator.ConfigureGridPanel(this);
            // On null input the constructor returns before FillPanel is called, leaving the panel
            // configured but with no rows.
            if (c == null) {
                return;
            } else {
                // Rows are collected first and handed over in one FillPanel call at the end, so a
                // missing field just leaves out its row instead of leaving a gap.
                var rows = new List<BenchmarkRow>();
                // Each value is turned into Header2 text with a looked-up format string and a
                // culture from MarginOverviewPanel.ResolveCulture; Header1 and Header3 come from
                // separate lookup calls.
                if (c.Exposure.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = NotBookedDetailPanel.DecodeString(null, 0, 6, 226540361),
                        Header2 = c.Exposure.Value.ToString(PayloadAttribute.DecodeString(null, 1173309162, 7), MarginOverviewPanel.ResolveCulture('ɩ', 'ȫ')),
                        Header3 = AccountSelector.DecodeString(13, 10, 985543346, 5)
                    });
                }
                if (c.Line.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedString(1039701960, null, 5),
                        Header2 = c.Line.Value.ToString(PayloadAttribute.DecodeString(null, 1173309167, 2), MarginOverviewPanel.ResolveCulture('Ĳ', 'Ű')),
                        Header3 = StreamingClient.DecodeString(null, typeof(StreamingClient.ActivityMatch), 377742843, 3)
                    });
                }
                if (c.UtilizationPct.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = AppHelpers.ResolveText(null, 595813852, 5, null),
                        Header2 = c.UtilizationPct.Value.ToString(PayloadAttribute.DecodeString(null, 1173308964, 4), MarginOverviewPanel.ResolveCulture('ϯ', 'έ')),
                        Header3 = JsonRestSerializer.LookupCachedName(1906110831, 4, null)
                    });
                }
                // FillPanel receives this panel as its target, which lets it be called only after
                // every optional row has been decided.
                BenchmarkRow.FillPanel(rows, this);
            }
        }
    }
    /// <summary>
    /// Shows up to seven rows for an InitialMarginResponse: six formatted values and one nested
    /// IntTable.
    /// </summary>
    internal sealed class IndexTable : GridPanel
    {
        public IndexTable(InitialMarginResponse c, string e)
        {
            // As in IntTable, a null response gives a configured panel with no rows.
            GridPanelConfigurator.ConfigureGridPanel(this);
            if (c == null) {
                return;
            } else {
                var rows = new List<BenchmarkRow>();
                if (c.CollateralAvailable.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = NotBookedDetailPanel.DecodeString(null, 8, 25, 226540179),
                        Header2 = c.CollateralAvailable.Value.ToString(PayloadAttribute.DecodeString(null, 1173309164, 1), MarginOverviewPanel.ResolveCulture('Þ', '\u009C')),
                        Header3 = AccountSelector.DecodeString(21, 20, 985543556, 3)
                    });
                }
                // CollateralCreditValue is tested against null rather than HasValue because it is
                // an object, not a nullable number. It becomes a row whose NestedPanel is a new
                // IntTable built from it, with only Header1 set. If that object has none of its
                // three values, the nested panel has no rows.
                if (c.CollateralCreditValue != null) {
                    rows.Add(new BenchmarkRow()
                    {
                        NestedPanel = new IntTable(c.CollateralCreditValue, AppHelpers.ResolveLabel(199654691, null, 1)),
                        Header1 = AppHelpers.ResolveLabel(199654689, null, 3)
                    });
                }
                if (c.MarginAvailable.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = AccountSelector.DecodeString(29, 4, 985543675, 1),
                        Header2 = c.MarginAvailable.Value.ToString(PayloadAttribute.DecodeString(null, 1173309165, 0), MarginOverviewPanel.ResolveCulture('İ', 'Ų')),
                        Header3 = PayloadAttribute.DecodeString(null, 1173309027, 8)
                    });
                }
                if (c.MarginCollateralNotAvailable.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = StreamingClient.DecodeString(null, typeof(PreCheckOrderResponse), 377742426, 0),
                        Header2 = c.MarginCollateralNotAvailable.Value.ToString(PayloadAttribute.DecodeString(null, 1173309162, 7), MarginOverviewPanel.ResolveCulture('Ν', 'ϟ')),
                        Header3 = StreamingClient.DecodeString(null, typeof(CollateralMonitoringMode), 377742426, 0)
                    });
                }
                if (c.MarginUsedByCurrentPositions.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedName(1906110790, 0, null),
                        Header2 = c.MarginUsedByCurrentPositions.Value.ToString(PayloadAttribute.DecodeString(null, 1173309162, 7), MarginOverviewPanel.ResolveCulture('͠', '̢')),
                        Header3 = ComboBoxHelper.DecodeString(e, 5, 1590166970)
                    });
                }
                // The percentage gets its own format-string arguments, separate from the ones used
                // for the amount rows above.
                if (c.MarginUtilizationPct.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = NotBookedDetailPanel.DecodeString(null, 5, 23, 226540199),
                        Header2 = c.MarginUtilizationPct.Value.ToString(PayloadAttribute.DecodeString(null, 1173308960, 0), MarginOverviewPanel.ResolveCulture('ȹ', 'ɻ')),
                        Header3 = AccountSelector.DecodeString(26, 24, 985543181, 4)
                    });
                }
                if (c.NetEquityForMargin.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedString(1039701972, null, 1),
                        Header2 = c.NetEquityForMargin.Value.ToString(PayloadAttribute.DecodeString(null, 1173309157, 8), MarginOverviewPanel.ResolveCulture('c', '!')),
                        Header3 = StreamingClient.DecodeString(null, typeof(ComboBoxHelper), 377742778, 6)
                    });
                }
                BenchmarkRow.FillPanel(rows, this);
            }
        }
    }
    /// <summary>
    /// Shows up to five rows for a MarginOverviewContributor: asset types, two text fields, Margin
    /// and UIC.
    /// </summary>
    internal sealed class CharTableH : GridPanel
    {
        public CharTableH(MarginOverviewContributor c, string e)
        {
            GridPanelConfigurator.ConfigureGridPanel(this);
            if (c == null) {
                return;
            } else {
                var rows = new List<BenchmarkRow>();
                // Any non-null AssetTypes collection adds a row, including an empty one, which
                // gives an empty Header2.
                if (c.AssetTypes != null) {
                    var assetTypeNames = new List<string>();
                    // Each asset type is converted with its own ToString before joining, so
                    // Header2 holds plain text.
                    foreach (var assetType in c.AssetTypes) {
                        assetTypeNames.Add(assetType.ToString());
                    }
                    // With two asset types, the result is their two strings with the looked-up
                    // separator between them; with one, just that string, with no separator.
                    string joined = string.Join(DocumentRecord.DecodeString(151594961, null, 2), assetTypeNames);
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = NotBookedDetailPanel.DecodeString(null, 5, 29, 226540160),
                        Header2 = joined,
                        Header3 = PayloadAttribute.DecodeString(null, 1173309062, 8)
                    });
                }
                // The text rows are added only when ClientDetailsPanel.IsNullOrEmptyString returns
                // false, and the field's string is used as Header2 without changes.
                if (!ClientDetailsPanel.IsNullOrEmptyString(c.InstrumentDescription, 'ɛ', 632)) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedName(1906110604, 4, null),
                        Header2 = c.InstrumentDescription,
                        Header3 = StreamingClient.DecodeString(null, typeof(InstrumentSearchWindow.SearchFilter), 377742343, 4)
                    });
                }
                if (!ClientDetailsPanel.IsNullOrEmptyString(c.InstrumentSpecifier, 'Ñ', 242)) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = DocumentRecord.DecodeString(151594541, null, 3),
                        Header2 = c.InstrumentSpecifier,
                        Header3 = AppHelpers.ResolveText(null, 595813425, 8, null)
                    });
                }
                // Margin is formatted with format-string arguments of its own, unlike the amounts
                // in the other two panels.
                if (c.Margin.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedName(1906110625, 6, null),
                        Header2 = c.Margin.Value.ToString(PayloadAttribute.DecodeString(null, 1173309166, 3), MarginOverviewPanel.ResolveCulture('Ȇ', 'Ʉ')),
                        Header3 = AppHelpers.ResolveText(null, 595813483, 6, null)
                    });
                }
                // UIC uses ToString with no format string or culture, so its text follows the
                // parameterless ToString of its type rather than ResolveCulture.
                if (c.UIC.HasValue) {
                    rows.Add(new BenchmarkRow()
                    {
                        Header1 = JsonRestSerializer.LookupCachedName(1906110638, 0, null),
                        Header2 = c.UIC.Value.ToString(),
                        Header3 = AppHelpers.ResolveText(null, 595813768, 8, null)
                    });
                }
                // As in the other panels, this is the only place the collected rows reach the
                // grid.
                BenchmarkRow.FillPanel(rows, this);
            }
        }
    }
}
