/*
 * Builds the column layout of the option chain grid for ctlChain and fills the lists and maps that
 * go with it. First a list of GenericColumnTag descriptors is assembled in left-to-right order:
 * call columns, then Strike, then put columns that largely mirror the call side outward from
 * Strike. Which optional columns are included depends on planner.IsAdvancedMode, WhatIf and a
 * VolumeAnalysis permission check. The same conditions then decide which column IDs go into
 * visibleColumns, hiddenColumns, defaultColumns and chooserItems. Last, ClearColumns is called on
 * the grid's columns, a leading fixed-width column and then one GridColumn per tag are added with
 * consecutive DisplayIndex values, columnMap and planner.ColumnIndexes are filled along the way,
 * one column is frozen and INT_AutoSize runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Chain;
using IxroLio.Chain.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using beeUI;
using galdaLio;
using calneVo;
using IxroLio.Chain.Resources;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Reads planner.IsAdvancedMode, WhatIf and the VolumeAnalysis permission each time it
        /// runs, so the layout reflects their values at call time. columnMap is cleared before it
        /// is refilled, and the grid's columns go through ClearColumns. visibleColumns,
        /// hiddenColumns, defaultColumns and chooserItems are only appended to here, so anything
        /// they already hold stays in them.
        /// </summary>
        private void BuildChainGridColumns()
        {
            // lc is the layout in grid order, because the loop at the end hands out DisplayIndex
            // values in list order. Counting the branches gives 55 tags that are always added.
            // Basic mode adds the two order-price tags, for 57. Advanced mode adds eight position,
            // leg-colour and indicator tags instead, for 63, and the two volume-analysis blocks
            // add six more, for 69.
            List<GenericColumnTag> lc = new List<GenericColumnTag>();
            // Advanced mode opens the call side with a position column and a leg-colour strip. The
            // put side closes with the same pair in reverse order, so the two outer edges of the
            // grid mirror each other.
            if (planner.IsAdvancedMode)
            {
                // Centred and 55 wide, with no CellType. Its put counterpart PutPosition is set up
                // the same way but is 45 wide.
                lc.Add(new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = galdaLio.Options.ChainColumns.CallPosition,
                    HeaderText = WhatIfSettings.DecodeString(9L, 1052197654, 0),
                    Nome = ctlQuickComparison.DecodeString(966057051, null, 4),
                    Width = 55
                });
                // The combination of width 4 and ColorGridCell recurs for the bid, ask and strike
                // indicator columns and for PutLegColor. All of these except the two strike
                // indicators exist only in advanced mode.
                lc.Add(new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = galdaLio.Options.ChainColumns.CallLegColor,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193703351),
                    Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177040, 6),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
            }
            // Alerts set RenderType to ImageGridCell with RenderParams of planner.AlertImage and
            // CenterImage, instead of setting a CellType. AutoSize = false here makes no
            // difference, because the build loop forces AutoSize to false on every tag. Width 26
            // matches PutAlerts.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.CallAlerts,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286194, null, 7),
                Nome = ctlQuickComparison.DecodeString(966057036, null, 5),
                RenderParams = new object[] { planner.AlertImage, DevComponents.DotNetBar.SuperGrid.ImageSizeMode.CenterImage },
                RenderType = typeof(beeUI.ImageGridCell),
                AutoSize = false,
                Width = 26
            });
            // The volume-analysis columns need all three conditions: advanced mode, WhatIf false,
            // and the VolumeAnalysis permission. Because && short-circuits, HasPermission is only
            // called when the first two hold. The same test guards the put-side block and the
            // matching entries in visibleColumns, hiddenColumns and chooserItems. Keep all five in
            // step so that every listed ID has a built column and every built column is listed.
            if (planner.IsAdvancedMode && !WhatIf && WhatIfSettings.HasPermission(UserPermissions.VolumeAnalysis, 492, 421))
            {
                // The three call-side analysis columns are read-only, start with IsVisible false
                // and each uses its own cell type. The put side adds them in reverse order (market
                // pressure, bid/ask volume, last volume direction), keeping the layout symmetrical
                // around Strike.
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CALL_LAST_VOLUME_DIRECTION,
                    HeaderText = WhatIfSettings.DecodeString(14L, 1052197636, 2),
                    Nome = ctlQuickComparison.DecodeString(966057081, null, 0),
                    IsVisible = false,
                    CellType = typeof(LastVolumeDirectionCell),
                    ReadOnly = true,
                    Width = 80,
                });
                // Width 120, the same as CALL_MARKET_PRESSURE and both put-side counterparts. The
                // last-volume-direction columns are 80 wide.
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CALL_BID_ASK_VOLUME,
                    HeaderText = ctlQuickComparison.DecodeString(966056986, null, 3),
                    Nome = CtlSimpleChain.ReadResourceString(null, 5, 193702404),
                    IsVisible = false,
                    CellType = typeof(BidAskVolumeCell),
                    ReadOnly = true,
                    Width = 120,
                });
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CALL_MARKET_PRESSURE,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193702448),
                    Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286094, null, 1),
                    IsVisible = false,
                    CellType = typeof(MarketPressureCell),
                    ReadOnly = true,
                    Width = 120,
                });
            }
            // Close, Open, Mid and Theoretical on both sides use CurrencyGridCell with
            // CurrencyGridCellSupportsColors false. CALL_LAST and PUT_LAST use CurrencyGridCell
            // without setting that flag, so they keep whatever default GenericColumnTag gives it.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallClose,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286097, null, 5),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 14, 8, 1264984888),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Open follows Close on the call side. On the put side PutOpen comes just before
            // PutClose, so the pair reads outward from Strike on both halves.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallOpen,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286114, null, 2),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 19, 4, 1264984921),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Change percent sets no CellType and relies on NumericFormat alone. CallChangePercent
            // and PutChangePercent take their HeaderText from the same call with the same
            // arguments.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallChangePercent,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286282, null, 5),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 24, 1, 1264984934),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286907, null, 5)
            });
            // The last price is a currency cell, and it is one of the few non-structural columns
            // placed in defaultColumns below, together with buy, sell and the strike indicator.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_LAST,
                HeaderText = ctlQuickComparison.DecodeString(966057014, null, 6),
                Nome = CtlSimpleChain.ReadResourceString(null, 3, 193702481),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell)
            });
            // Mid sits between last and the size columns. PutMid mirrors it on the put side, just
            // inside PUT_LAST.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallMid,
                HeaderText = WhatIfSettings.DecodeString(8L, 1052197752, 4),
                Nome = ctlQuickComparison.DecodeString(966057017, null, 3),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // The bid and ask size columns, like the Greeks, open interest and time value, are
            // plain numeric columns. They have no CellType, are formatted only through
            // NumericFormat, and are hidden at start.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_BID_SIZE,
                HeaderText = WhatIfSettings.DecodeString(10L, 1052197716, 6),
                Nome = ctlQuickComparison.DecodeString(966057003, null, 2),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286911, null, 1)
            });
            // On the put side the sizes are added as PUT_ASK_SIZE then PUT_BID_SIZE, the reverse
            // of the call side, which keeps the mirror around Strike.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_ASK_SIZE,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 12, 6, 1264984945),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215177018, 1),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286909, null, 3)
            });
            // CallTheoretical and PutTheoretical take HeaderText from the same call with the same
            // arguments, and both use CurrencyGridCell without colours.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallTheoretical,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 6, 193702469),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286273, null, 2),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Time value sits between theoretical and volume here. On the put side the same three
            // columns appear in the opposite order.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_TIMEVALUE,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 5, 193702526),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286309, null, 3),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286904, null, 6)
            });
            // Volume uses DailyVolumeCell, is read-only and 80 wide, and also carries a
            // NumericFormat. PutVolume is configured the same way.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallVolume,
                HeaderText = WhatIfSettings.DecodeString(8L, 1052197718, 8),
                Nome = ctlQuickComparison.DecodeString(966057413, null, 5),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287516, null, 4),
                CellType = typeof(DailyVolumeCell),
                ReadOnly = true,
                Width = 80
            });
            // Open interest comes between volume and the Greeks. Its NumericFormat comes from the
            // same call with the same arguments as CALL_THETA's.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_OPEN_INTEREST,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193702300),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286222, null, 2),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287519, null, 7)
            });
            // The call Greeks run gamma, theta, vega, rho, delta toward the strike. The put Greeks
            // run delta, rho, vega, theta, gamma away from it, so each Greek sits at the same
            // distance from Strike on both sides.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_GAMMA,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 29, 3, 1264984215),
                Nome = ctlQuickComparison.DecodeString(966057465, null, 1),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287515, null, 3)
            });
            // Hidden at start like the other Greeks except delta.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_THETA,
                HeaderText = WhatIfSettings.DecodeString(14L, 1052198670, 3),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176982, 8),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287519, null, 7)
            });
            // Vega sits between theta and rho. Its NumericFormat arguments differ from those of
            // the neighbouring Greeks.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_VEGA,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193703867),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286226, null, 1),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287514, null, 2)
            });
            // Rho is the last hidden Greek before delta. Delta, the next column, is the only Greek
            // that leaves IsVisible unset.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_RHO,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 2, 2, 1264984222),
                Nome = ctlQuickComparison.DecodeString(966057455, null, 7),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287513, null, 1)
            });
            // Unlike the other Greeks, delta does not set IsVisible false, so it keeps the tag's
            // default visibility. PUT_DELTA is set up the same way, and both use the same
            // HeaderText call.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_DELTA,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175892, 3),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176431, 0),
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286909, null, 3)
            });
            // This is one of the editable columns: ReadOnly is false and
            // beeGridDoubleInputEditControl is the editor. Only the implied-volatility, bid, ask,
            // quantity and order-price tags on each side set ReadOnly to false. Every other tag is
            // either read-only or leaves ReadOnly unset.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallImpliedVolatility,
                HeaderText = ctlQuickComparison.DecodeString(966057368, null, 1),
                Nome = CtlSimpleChain.ReadResourceString(null, 7, 193702279),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl),
                NumericFormat = WhatIfSettings.DecodeString(8L, 1052198487, 3)
            });
            // Intrinsic value is read-only and hidden at start. It sits on the far side of implied
            // volatility from bid, and PutIntrinsicValue has the same position on the put side.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallIntrinsicValue,
                HeaderText = ctlQuickComparison.DecodeString(966057356, null, 6),
                Nome = CtlSimpleChain.ReadResourceString(null, 0, 193702329),
                ReadOnly = true,
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175316, 7)
            });
            // Bid and ask use PriceGridCell with five digits and PriceGridCellSupportsNeutral
            // false, and both are editable. The basic-mode order-price columns repeat this cell
            // setup exactly.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_BID,
                HeaderText = ctlQuickComparison.DecodeString(966056358, null, 2),
                Nome = ctlQuickComparison.DecodeString(966057398, null, 7),
                CellType = typeof(PriceGridCell),
                PriceGridCellSupportsNeutral = false,
                PriceGridCellDigits = 5,
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            // In advanced mode a width-4 ColorGridCell indicator follows bid, and another follows
            // ask. The put side keeps the same bid, indicator, ask, indicator order instead of
            // reversing it.
            if (planner.IsAdvancedMode)
            {
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CallBidIndicator,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 1, 193703358),
                    Nome = CtlSimpleChain.ReadResourceString(null, 2, 193702359),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
            }
            // CALL_ASK and PUT_ASK take HeaderText from the same call with the same arguments.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_ASK,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287600, null, 0),
                Nome = ctlQuickComparison.DecodeString(966057379, null, 2),
                CellType = typeof(PriceGridCell),
                PriceGridCellSupportsNeutral = false,
                PriceGridCellDigits = 5,
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            // Same advanced-only condition as the bid indicator, so either both indicators exist
            // or neither does.
            if (planner.IsAdvancedMode)
            {
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CallAskIndicator,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 4, 193703355),
                    Nome = CtlSimpleChain.ReadResourceString(null, 1, 193702350),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
            }
            // Break-even is read-only and hidden at start. Its NumericFormat comes from the same
            // call with the same arguments as CallProbability's.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallBreakEven,
                HeaderText = WhatIfSettings.DecodeString(0L, 1052197813, 6),
                Nome = ctlQuickComparison.DecodeString(966057302, null, 7),
                ReadOnly = true,
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175319, 4)
            });
            // CallProbability and PutProbability share their HeaderText call and differ in Nome
            // and NumericFormat.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CallProbability,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176442, 7),
                Nome = WhatIfSettings.DecodeString(13L, 1052197823, 7),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175319, 4),
                ReadOnly = true
            });
            // Basic mode gets an editable order-price column in place of the advanced-only
            // position, leg-colour and indicator columns. For any value of IsAdvancedMode, exactly
            // one of the two groups is built on each side.
            if (!planner.IsAdvancedMode)
            {
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.CallOrderPrice,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 3, 193702394),
                    Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286245, null, 4),
                    ReadOnly = false,
                    CellType = typeof(PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    PriceGridCellDigits = 5,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                });
            }
            // Buy, quantity, sell and the strike indicator sit next to Strike. The put side
            // repeats buy, quantity, sell in the same order instead of mirroring it.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.CallBuy,
                HeaderText = WhatIfSettings.DecodeString(14L, 1052198172, 5),
                Nome = ctlQuickComparison.DecodeString(966057294, null, 3)
            });
            // Quantity is editable and fixed at 35 wide. The two quantity columns are the only
            // tags that set FixedWidth.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.CALL_QTY,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175354, 2),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286263, null, 7),
                EditorType = typeof(beeGridDoubleInputEditControl),
                ReadOnly = false,
                Width = 35,
                FixedWidth = true
            });
            // CallSell and PutSell take HeaderText from the same call with the same arguments.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.CallSell,
                HeaderText = ctlQuickComparison.DecodeString(966056606, null, 6),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176387, 1)
            });
            // The two strike indicator strips sit on either side of Strike and share one
            // HeaderText call. They are always built, whatever the mode.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.CallStrikeIndicator,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287080, null, 4),
                Nome = CtlSimpleChain.ReadResourceString(null, 0, 193702370),
                Width = 4,
                CellType = typeof(ColorGridCell)
            });
            // Strike is the one column shared by both halves. It is centred and sets no CellType
            // or width. It appears in chooserItems but not in visibleColumns, hiddenColumns or
            // defaultColumns.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.Strike,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 7, 193703247),
                Nome = CtlSimpleChain.ReadResourceString(null, 4, 193702164)
            });
            // The put half starts here. Its first column is the strike indicator and its last are
            // the alert and advanced-only columns, the reverse of the call half.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.PutStrikeIndicator,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287080, null, 4),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176404, 7),
                Width = 4,
                CellType = typeof(ColorGridCell)
            });
            // PutBuy, PUT_QTY and PutSell keep the call side's order.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.PutBuy,
                HeaderText = WhatIfSettings.DecodeString(1L, 1052198168, 1),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176357, 5)
            });
            // Same editable, fixed 35-wide setup as CALL_QTY.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_QTY,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175353, 1),
                Nome = ctlQuickComparison.DecodeString(966057339, null, 0),
                EditorType = typeof(beeGridDoubleInputEditControl),
                ReadOnly = false,
                Width = 35,
                FixedWidth = true
            });
            // Shares its HeaderText call with CallSell.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.PutSell,
                HeaderText = ctlQuickComparison.DecodeString(966056606, null, 6),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286405, null, 5)
            });
            // Mirrors the basic-mode CallOrderPrice and is guarded by the same flag.
            if (!planner.IsAdvancedMode)
            {
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PutOrderPrice,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193702385),
                    Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286423, null, 7),
                    ReadOnly = false,
                    CellType = typeof(PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    PriceGridCellDigits = 5,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                });
            }
            // Probability and break-even come in the reverse of the call side's order, so they
            // mirror around Strike.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutProbability,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176442, 7),
                Nome = WhatIfSettings.DecodeString(6L, 1052197783, 0),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175316, 7),
                ReadOnly = true
            });
            // Read-only and hidden at start, like CallBreakEven.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutBreakEven,
                HeaderText = ctlQuickComparison.DecodeString(966057353, null, 3),
                Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176374, 7),
                ReadOnly = true,
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175313, 2)
            });
            // Editable five-digit price column, configured like CALL_BID.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_BID,
                HeaderText = ctlQuickComparison.DecodeString(966056353, null, 5),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 11, 2, 1264985222),
                CellType = typeof(PriceGridCell),
                PriceGridCellSupportsNeutral = false,
                PriceGridCellDigits = 5,
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            if (planner.IsAdvancedMode)
            {
                // Advanced-only indicator after PUT_BID. It uses the same HeaderText call as
                // CallLegColor.
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PutBidIndicator,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193703351),
                    Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176324, 0),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
            }
            // Editable five-digit price column, configured like CALL_ASK.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_ASK,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287600, null, 0),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 15, 0, 1264985237),
                CellType = typeof(PriceGridCell),
                PriceGridCellSupportsNeutral = false,
                PriceGridCellDigits = 5,
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            if (planner.IsAdvancedMode)
            {
                // Advanced-only indicator after PUT_ASK. Its HeaderText call is the same as
                // PutBidIndicator's.
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PutAskIndicator,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 8, 193703351),
                    Nome = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176289, 8),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
            }
            // Read-only and hidden at start. It sits between ask and implied volatility, mirroring
            // CallIntrinsicValue.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutIntrinsicValue,
                HeaderText = WhatIfSettings.DecodeString(1L, 1052197815, 4),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 6, 4, 1264985250),
                ReadOnly = true,
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175317, 6)
            });
            // Editable like CallImpliedVolatility. Its NumericFormat call has different arguments
            // from the call side's.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutImpliedVolatility,
                HeaderText = ctlQuickComparison.DecodeString(966057375, null, 6),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286433, null, 1),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl),
                NumericFormat = WhatIfSettings.DecodeString(9L, 1052198485, 1)
            });
            // The put Greeks start here and go outward in reverse order. Delta again leaves
            // IsVisible unset.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_DELTA,
                HeaderText = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175892, 3),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286344, null, 2),
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286907, null, 5)
            });
            // Hidden at start, like every put Greek except delta.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_RHO,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 23, 7, 1264984219),
                Nome = WhatIfSettings.DecodeString(8L, 1052197768, 7),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287518, null, 6)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_VEGA,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 0, 193703859),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 28, 2, 1264985289),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287504, null, 8)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_THETA,
                HeaderText = WhatIfSettings.DecodeString(5L, 1052198670, 3),
                Nome = CtlSimpleChain.ReadResourceString(null, 2, 193702153),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287515, null, 3)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_GAMMA,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 4, 4, 1264984208),
                Nome = WhatIfSettings.DecodeString(11L, 1052197882, 4),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287512, null, 0)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_OPEN_INTEREST,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 0, 193702292),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 6, 0, 1264985306),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287513, null, 1)
            });
            // Configured like CallVolume: DailyVolumeCell, read-only, 80 wide.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutVolume,
                HeaderText = WhatIfSettings.DecodeString(7L, 1052197724, 2),
                Nome = CtlSimpleChain.ReadResourceString(null, 3, 193702200),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287517, null, 5),
                CellType = typeof(DailyVolumeCell),
                ReadOnly = true,
                Width = 80
            });
            // Time value comes after volume on the put side, the reverse of the call side.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_TIMEVALUE,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 1, 193702522),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 7, 3, 1264985313),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286907, null, 5)
            });
            // Same CurrencyGridCell setup as CallTheoretical, and it shares that tag's HeaderText
            // call.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutTheoretical,
                HeaderText = CtlSimpleChain.ReadResourceString(null, 6, 193702469),
                Nome = CtlSimpleChain.ReadResourceString(null, 3, 193702231),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Ask size is added before bid size here, mirroring the call side's bid-then-ask
            // order.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_ASK_SIZE,
                HeaderText = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 31, 8, 1264984959),
                Nome = CtlSimpleChain.ReadResourceString(null, 4, 193702220),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286907, null, 5)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_BID_SIZE,
                HeaderText = WhatIfSettings.DecodeString(8L, 1052197715, 1),
                Nome = WhatIfSettings.DecodeString(15L, 1052197868, 3),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286908, null, 2)
            });
            // Mid, last, change percent, open and close then run outward in the reverse of the
            // call side's order.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutMid,
                HeaderText = WhatIfSettings.DecodeString(15L, 1052197756, 0),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 23, 0, 1264985097),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Like CALL_LAST, this tag leaves CurrencyGridCellSupportsColors at its default.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PUT_LAST,
                HeaderText = ctlQuickComparison.DecodeString(966057010, null, 2),
                Nome = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 6, 7, 1264985112),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutChangePercent,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286282, null, 5),
                Nome = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286367, null, 6),
                IsVisible = false,
                NumericFormat = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286906, null, 4)
            });
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutOpen,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286116, null, 4),
                Nome = ctlQuickComparison.DecodeString(966057321, null, 3),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // PutClose is the outermost always-present put column before the optional
            // volume-analysis and alert columns.
            lc.Add(new GenericColumnTag()
            {
                columnID = galdaLio.Options.ChainColumns.PutClose,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286101, null, 1),
                Nome = ctlQuickComparison.DecodeString(966057219, null, 4),
                IsVisible = false,
                CellType = typeof(CurrencyGridCell),
                CurrencyGridCellSupportsColors = false
            });
            // Same three-part condition as the call-side block. It adds the put-side analysis
            // columns outside PutClose.
            if (planner.IsAdvancedMode && !WhatIf && WhatIfSettings.HasPermission(UserPermissions.VolumeAnalysis, 668, 725))
            {
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PUT_MARKET_PRESSURE,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 6, 193702462),
                    Nome = WhatIfSettings.DecodeString(5L, 1052197829, 4),
                    IsVisible = false,
                    CellType = typeof(MarketPressureCell),
                    ReadOnly = true,
                    Width = 120,
                });
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PUT_BID_ASK_VOLUME,
                    HeaderText = ctlQuickComparison.DecodeString(966056984, null, 1),
                    Nome = ctlQuickComparison.DecodeString(966057277, null, 0),
                    IsVisible = false,
                    CellType = typeof(BidAskVolumeCell),
                    ReadOnly = true,
                    Width = 120,
                });
                lc.Add(new GenericColumnTag()
                {
                    columnID = galdaLio.Options.ChainColumns.PUT_LAST_VOLUME_DIRECTION,
                    HeaderText = WhatIfSettings.DecodeString(14L, 1052197646, 8),
                    Nome = CtlSimpleChain.ReadResourceString(null, 5, 193702035),
                    IsVisible = false,
                    CellType = typeof(LastVolumeDirectionCell),
                    ReadOnly = true,
                    Width = 80,
                });
            }
            // Put alerts mirror CallAlerts, with the same image rendering, width 26 and AutoSize
            // false.
            lc.Add(new GenericColumnTag()
            {
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = galdaLio.Options.ChainColumns.PutAlerts,
                HeaderText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286199, null, 2),
                Nome = WhatIfSettings.DecodeString(15L, 1052197434, 5),
                RenderParams = new object[] { planner.AlertImage, DevComponents.DotNetBar.SuperGrid.ImageSizeMode.CenterImage },
                RenderType = typeof(beeUI.ImageGridCell),
                AutoSize = false,
                Width = 26
            });
            // Advanced mode ends the put side with leg colour and then position, the reverse of
            // the call side's opening pair.
            if (planner.IsAdvancedMode)
            {
                lc.Add(new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = galdaLio.Options.ChainColumns.PutLegColor,
                    HeaderText = CtlSimpleChain.ReadResourceString(null, 2, 193703357),
                    Nome = WhatIfSettings.DecodeString(15L, 1052197419, 3),
                    Width = 4,
                    CellType = typeof(ColorGridCell)
                });
                lc.Add(new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = galdaLio.Options.ChainColumns.PutPosition,
                    HeaderText = WhatIfSettings.DecodeString(5L, 1052197650, 4),
                    Nome = WhatIfSettings.DecodeString(11L, 1052197405, 1),
                    Width = 45
                });
            }

            // visibleColumns only receives call-side IDs. It gets 4 advanced-only IDs or
            // CallOrderPrice, then 3 volume-analysis IDs when allowed, then 27 fixed IDs. That
            // gives 28 in basic mode, 31 in advanced mode and 34 in advanced mode with volume
            // analysis.
            if (planner.IsAdvancedMode)
            {
                visibleColumns.Add(galdaLio.Options.ChainColumns.CallPosition);
                visibleColumns.Add(galdaLio.Options.ChainColumns.CallLegColor);
                visibleColumns.Add(galdaLio.Options.ChainColumns.CallBidIndicator);
                visibleColumns.Add(galdaLio.Options.ChainColumns.CallAskIndicator);
            }
            else
            {
                visibleColumns.Add(galdaLio.Options.ChainColumns.CallOrderPrice);
            }
            // The same guard as the lc blocks, so these three IDs are listed only when their
            // columns were built.
            if (planner.IsAdvancedMode && !WhatIf && WhatIfSettings.HasPermission(UserPermissions.VolumeAnalysis, 465, 408))
            {
                visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_BID_ASK_VOLUME);
                visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_MARKET_PRESSURE);
                visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_LAST_VOLUME_DIRECTION);
            }
            // These 27 IDs are exactly the call-side tags that lc always contains, but in a
            // different order. Display position comes from lc order in the build loop, not from
            // this list.
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallAlerts);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallSell);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallBuy);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallClose);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallOpen);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallMid);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallChangePercent);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallProbability);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_LAST);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallVolume);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_OPEN_INTEREST);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_GAMMA);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_THETA);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_VEGA);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_RHO);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_DELTA);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallImpliedVolatility);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_BID);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_ASK);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_QTY);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallStrikeIndicator);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_ASK_SIZE);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_BID_SIZE);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallTheoretical);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CALL_TIMEVALUE);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallIntrinsicValue);
            visibleColumns.Add(galdaLio.Options.ChainColumns.CallBreakEven);

            // hiddenColumns is the put-side counterpart of visibleColumns. It has the same
            // structure, conditions and counts, with each call ID replaced by its put ID.
            if (planner.IsAdvancedMode)
            {
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PutPosition);
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PutLegColor);
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PutBidIndicator);
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PutAskIndicator);
            }
            else
            {
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PutOrderPrice);
            }
            // Same guard again. The three put-side analysis IDs are listed only when their columns
            // exist.
            if (planner.IsAdvancedMode && !WhatIf && WhatIfSettings.HasPermission(UserPermissions.VolumeAnalysis, 208, 153))
            {
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_BID_ASK_VOLUME);
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_MARKET_PRESSURE);
                hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_LAST_VOLUME_DIRECTION);
            }
            // The 27 put-side IDs here match the put-side tags that lc always contains.
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutAlerts);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutSell);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutBuy);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutClose);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutOpen);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutMid);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutChangePercent);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutProbability);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_LAST);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutVolume);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_OPEN_INTEREST);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_GAMMA);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_THETA);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_VEGA);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_RHO);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_DELTA);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutImpliedVolatility);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_BID);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_ASK);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_QTY);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutStrikeIndicator);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_ASK_SIZE);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_BID_SIZE);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutTheoretical);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PUT_TIMEVALUE);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutBreakEven);
            hiddenColumns.Add(galdaLio.Options.ChainColumns.PutIntrinsicValue);

            // defaultColumns holds sell, buy, last and strike indicator for each side, plus each
            // side's four advanced-only columns in advanced mode. That makes 8 entries in basic
            // mode and 16 in advanced mode. Neither the basic-only order-price columns nor Strike
            // are included.
            defaultColumns.Add(galdaLio.Options.ChainColumns.CallSell);
            defaultColumns.Add(galdaLio.Options.ChainColumns.CallBuy);
            if (planner.IsAdvancedMode)
            {
                defaultColumns.Add(galdaLio.Options.ChainColumns.CallPosition);
                defaultColumns.Add(galdaLio.Options.ChainColumns.CallLegColor);
                defaultColumns.Add(galdaLio.Options.ChainColumns.CallBidIndicator);
                defaultColumns.Add(galdaLio.Options.ChainColumns.CallAskIndicator);
            }
            // CALL_LAST and the strike indicator are added after the optional advanced group, so
            // in advanced mode the call entries are sell, buy, four advanced columns, last,
            // indicator.
            defaultColumns.Add(galdaLio.Options.ChainColumns.CALL_LAST);
            defaultColumns.Add(galdaLio.Options.ChainColumns.CallStrikeIndicator);
            // The put entries repeat the call pattern entry for entry.
            defaultColumns.Add(galdaLio.Options.ChainColumns.PutSell);
            defaultColumns.Add(galdaLio.Options.ChainColumns.PutBuy);
            if (planner.IsAdvancedMode)
            {
                defaultColumns.Add(galdaLio.Options.ChainColumns.PutPosition);
                defaultColumns.Add(galdaLio.Options.ChainColumns.PutLegColor);
                defaultColumns.Add(galdaLio.Options.ChainColumns.PutBidIndicator);
                defaultColumns.Add(galdaLio.Options.ChainColumns.PutAskIndicator);
            }
            defaultColumns.Add(galdaLio.Options.ChainColumns.PUT_LAST);
            defaultColumns.Add(galdaLio.Options.ChainColumns.PutStrikeIndicator);

            // chooserItems pairs each column ID with a display string from a helper call. Under
            // the same conditions as lc it ends up with one entry per tag, Strike included: 57 in
            // basic mode, 63 in advanced mode and 69 with volume analysis. A tag added to lc also
            // needs an entry here, or it will be missing from this list.
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallSell, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176306, 0)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallBuy, ctlQuickComparison.DecodeString(966057682, null, 7)));
            // Same IsAdvancedMode split as in lc: the four advanced-only call columns, or
            // CallOrderPrice alone.
            if (planner.IsAdvancedMode)
            {
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallLegColor, ctlQuickComparison.DecodeString(966057669, null, 1)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallPosition, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286379, null, 1)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallBidIndicator, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176269, 1)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallAskIndicator, ctlQuickComparison.DecodeString(966057723, null, 6)));
            }
            else
            {
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallOrderPrice, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 27, 1, 1264985128)));
            }
            // From here the order loosely follows the grid from the call side through Strike to
            // the put side. It is not the same sequence as lc.
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallClose, WhatIfSettings.DecodeString(12L, 1052197503, 8)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallOpen, CtlSimpleChain.ReadResourceString(null, 4, 193702067)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_LAST, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 7, 1, 1264985146)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallProbability, WhatIfSettings.DecodeString(11L, 1052197460, 0)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallMid, CtlSimpleChain.ReadResourceString(null, 4, 193702062)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallChangePercent, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 4, 7, 1264985163)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallVolume, WhatIfSettings.DecodeString(6L, 1052197450, 7)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_OPEN_INTEREST, CtlSimpleChain.ReadResourceString(null, 2, 193702091)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_GAMMA, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 11, 0, 1264985191)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_THETA, WhatIfSettings.DecodeString(10L, 1052197540, 3)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_VEGA, CtlSimpleChain.ReadResourceString(null, 3, 193702113)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_RHO, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 29, 6, 1264985204)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_DELTA, WhatIfSettings.DecodeString(3L, 1052197522, 3)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallImpliedVolatility, CtlSimpleChain.ReadResourceString(null, 0, 193701907)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_BID, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 9, 3, 1264985472)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_ASK, WhatIfSettings.DecodeString(5L, 1052197508, 6)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_QTY, CtlSimpleChain.ReadResourceString(null, 3, 193701900)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallStrikeIndicator, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 16, 2, 1264985500)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.Strike, WhatIfSettings.DecodeString(9L, 1052197519, 2)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_QTY, CtlSimpleChain.ReadResourceString(null, 0, 193701949)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_BID, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 1, 2, 1264985505)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_ASK, WhatIfSettings.DecodeString(1L, 1052197603, 0)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutImpliedVolatility, CtlSimpleChain.ReadResourceString(null, 1, 193701933)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_DELTA, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 31, 3, 1264985532)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_RHO, WhatIfSettings.DecodeString(14L, 1052197610, 5)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_VEGA, CtlSimpleChain.ReadResourceString(null, 1, 193701976)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_THETA, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 16, 3, 1264985546)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_GAMMA, WhatIfSettings.DecodeString(7L, 1052197598, 7)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_OPEN_INTEREST, CtlSimpleChain.ReadResourceString(null, 0, 193701963)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutVolume, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 23, 4, 1264985536)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_LAST, WhatIfSettings.DecodeString(11L, 1052197569, 4)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutProbability, CtlSimpleChain.ReadResourceString(null, 8, 193701997)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutMid, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 14, 1, 1264985582)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutChangePercent, WhatIfSettings.DecodeString(11L, 1052197177, 6)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutOpen, CtlSimpleChain.ReadResourceString(null, 1, 193701790)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutClose, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 15, 8, 1264985351)));
            // Same split for the put side: four advanced-only columns or PutOrderPrice.
            if (planner.IsAdvancedMode)
            {
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutPosition, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 13, 5, 1264985384)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutLegColor, WhatIfSettings.DecodeString(5L, 1052197122, 1)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutBidIndicator, CtlSimpleChain.ReadResourceString(null, 7, 193701812)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutAskIndicator, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 11, 1, 1264985405)));
            }
            else
            {
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutOrderPrice, ctlQuickComparison.DecodeString(966057705, null, 0)));
            }
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutBuy, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286384, null, 8)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutSell, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176274, 2)));
            // Alert, strike-indicator, size, theoretical and time-value entries are grouped here
            // apart from their neighbours in the grid, so entry order differs from grid order.
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallAlerts, ctlQuickComparison.DecodeString(966057624, null, 2)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutAlerts, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286542, null, 4)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutStrikeIndicator, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176237, 0)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_BID_SIZE, ctlQuickComparison.DecodeString(966057653, null, 6)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_ASK_SIZE, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286545, null, 3)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_BID_SIZE, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176247, 4)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_ASK_SIZE, ctlQuickComparison.DecodeString(966057634, null, 0)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallTheoretical, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286583, null, 6)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutTheoretical, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176202, 7)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_TIMEVALUE, ctlQuickComparison.DecodeString(966057542, null, 4)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_TIMEVALUE, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286484, null, 2)));
            // The fifth use of the volume-analysis guard. All six analysis IDs are added together.
            if (planner.IsAdvancedMode && !WhatIf && WhatIfSettings.HasPermission(UserPermissions.VolumeAnalysis, 535, 606))
            {
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_BID_ASK_VOLUME, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 26, 2, 1264985411)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_MARKET_PRESSURE, WhatIfSettings.DecodeString(0L, 1052197246, 5)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CALL_LAST_VOLUME_DIRECTION, CtlSimpleChain.ReadResourceString(null, 5, 193701797)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_BID_ASK_VOLUME, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 26, 5, 1264985452)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_MARKET_PRESSURE, WhatIfSettings.DecodeString(5L, 1052197205, 7)));
                chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PUT_LAST_VOLUME_DIRECTION, CtlSimpleChain.ReadResourceString(null, 3, 193701826)));
            }
            // Intrinsic value and break-even for both sides close the list. They are always
            // present.
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallIntrinsicValue, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 8, 8, 1264985466)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.CallBreakEven, WhatIfSettings.DecodeString(4L, 1052197186, 8)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutBreakEven, CtlSimpleChain.ReadResourceString(null, 1, 193701858)));
            chooserItems.Add(new Tuple<object, string>(galdaLio.Options.ChainColumns.PutIntrinsicValue, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 25, 6, 1264985734)));

            // Emptying columnMap first means that after a rebuild each ChainColumns value maps
            // only to the newly created GridColumn. Each columnID appears once in lc, so each key
            // is added at most once.
            columnMap.Clear();
            // nc is the next DisplayIndex to assign. It is increased only when a column is
            // actually added, so hc gets 0 and the tags that produce a GridColumn get 1, 2, 3 and
            // so on without gaps.
            int nc = 0;
            // This runs before any column is added, and hc is the first column added after it.
            IxroLio.Chain.Forms.frmQuickComparison.ClearColumns(superGrid.PrimaryGrid.Columns, 79, 123);

            // hc is a leading column built directly rather than from a GenericColumnTag, and it
            // gets no columnMap entry.
            DevComponents.DotNetBar.SuperGrid.GridColumn hc = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            hc.DisplayIndex = nc++;
            hc.HeaderText = CtlSimpleChain.ReadResourceString(null, 5, 193703108);
            // AutoSizeMode None, with Width and MinimumWidth both 40, keeps this column at exactly
            // 40 however the grid is sized.
            hc.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            hc.Width = 40;
            hc.MinimumWidth = 40;
            hc.ReadOnly = true;
            hc.Tag = null;
            hc.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            // The header text colour is given directly as RGB 255, 223, 127. No tag-driven column
            // sets a header colour here.
            hc.HeaderStyles.Default.TextColor = Color.FromArgb(255, 223, 127);
            superGrid.PrimaryGrid.Columns.Add(hc);
            // The data columns get fixed numbers in planner.ColumnIndexes in the switch below.
            // hc's value is instead derived from the grid: GetPanelSize reads PrimaryGrid, and
            // GetSizeValue takes the result through a ref to gridSize.
            Size gridSize = WhatIfSettings.GetPanelSize(superGrid.PrimaryGrid, 205, 193);
            planner.ColumnIndexes.Add(hc, IxroLio.Chain.Forms.frmQuickComparison.GetSizeValue(ref gridSize, 129, 188));

            // Tags are processed in lc order, which is why the order of the Add calls above
            // defines the grid's left-to-right layout.
            foreach (GenericColumnTag item in lc)
            {
                // This overrides whatever each initializer set, so every generated column is built
                // with AutoSize false. It happens before GetGridColumn receives the tag.
                item.AutoSize = false;
                // The tag's columnID is cast back to ChainColumns so the same value can drive the
                // switch, the GetColumnTitle lookup and the columnMap key.
                galdaLio.Options.ChainColumns columnID = (galdaLio.Options.ChainColumns)item.columnID;
                // The as-cast gives null when GetGridColumn returns null or anything that is not a
                // GridColumn.
                DevComponents.DotNetBar.SuperGrid.GridColumn gc = ctlQuickComparison.GetGridColumn(item, 384, 435) as DevComponents.DotNetBar.SuperGrid.GridColumn;
                // continue comes before nc++, columnMap.Add and Columns.Add. A skipped tag
                // therefore leaves no DisplayIndex gap, no map entry and no ColumnIndexes entry.
                if (gc == null)
                    continue;

                // Only the alert, buy/sell and position columns get an entry in
                // planner.ColumnIndexes: 30, 24 and 45 respectively. All other columns get none.
                switch (columnID)
                {
                    // ColumnIndexes is keyed by the GridColumn object itself, and the entry is
                    // added before the column joins the grid.
                    case galdaLio.Options.ChainColumns.CallAlerts:
                    case galdaLio.Options.ChainColumns.PutAlerts:
                        planner.ColumnIndexes.Add(gc, 30);
                        break;

                    case galdaLio.Options.ChainColumns.CallSell:
                    case galdaLio.Options.ChainColumns.CallBuy:
                    case galdaLio.Options.ChainColumns.PutBuy:
                    case galdaLio.Options.ChainColumns.PutSell:
                        planner.ColumnIndexes.Add(gc, 24);
                        break;

                    case galdaLio.Options.ChainColumns.CallPosition:
                    case galdaLio.Options.ChainColumns.PutPosition:
                        planner.ColumnIndexes.Add(gc, 45);
                        break;

                    default:
                        break;
                }

                // Worked through: in basic mode CallAlerts is the first tag and gets 1, because hc
                // took 0. In advanced mode CallPosition gets 1, CallLegColor 2 and CallAlerts 3.
                gc.DisplayIndex = nc++;
                // The tooltip comes from GetColumnTitle for the column ID, not from the tag's
                // HeaderText or Nome.
                gc.ToolTip = GetColumnTitle(columnID);
                // Sorting is turned off for every generated column, as it is for hc.
                gc.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                // columnMap is filled in the same pass and order as the grid, so it holds exactly
                // the columns that were added.
                columnMap.Add(columnID, gc);
                superGrid.PrimaryGrid.Columns.Add(gc);
            }

            // Freezes one column. hc is the first column this method adds and has DisplayIndex 0.
            superGrid.PrimaryGrid.FrozenColumnCount = 1;
            // Sets the DisplayIndex of each of the first FrozenColumnCount entries in Columns to
            // its position in the collection. With the count at 1, only Columns[0] is touched, and
            // it is set to 0.
            for (int i = 0; i < superGrid.PrimaryGrid.FrozenColumnCount; i++)
            {
                superGrid.PrimaryGrid.Columns[i].DisplayIndex = i;
            }
            // Runs only after every column is in the grid and the frozen count is set.
            INT_AutoSize();
        }
    }
}
