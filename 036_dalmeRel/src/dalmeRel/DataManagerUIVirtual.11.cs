/*
 * Builds the column set for the data manager's watchlist grid, describing each column as a
 * GenericColumnTag. Each tag holds a header, a separate internal name (Nome), alignment, a
 * ColumnId, flags for frozen, filter, read-only and visibility, sizing, and optional editor,
 * renderer or cell types with a tooltip. A fixed base set is always built. Then up to two
 * permission-gated groups are appended: configuration columns, then tick-trading columns. The
 * method is static and keeps no state, so the permissions are checked again on every call and the
 * result reflects them at that moment.
 */
using calneVo;
using beeUI;
using DataFeed;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;
using System;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Returns a freshly constructed list on every call, so a caller may reorder, remove or
        /// edit entries without touching any other caller's copy. The list order is exactly the
        /// order the initializers appear in: the base set first, then the configure group, then the
        /// tick-trading group. Its length therefore depends only on the two permission checks.
        /// </summary>
        private static List<GenericColumnTag> BuildColumns()
        {
            // Base set of 33 columns, present for every user. Symbol is the only one with Frozen =
            // true. Every tag here sets Filter = false. Eighteen tags set IsVisible = false, among
            // them ID, Reference, Position, MicroChart, Currency and all the commission and
            // tick-size columns. Tags that don't set IsVisible or ReadOnly fall back to
            // GenericColumnTag's own defaults. Only Symbol and Pos set ReadOnly = false
            // explicitly. Only four tags use AutoSize = false with a fixed Width: ID 70, Provider
            // 70, Pos 60 and MicroChart 100. Many autosized tags instead set a MinWidth floor of
            // 70 or 100. Symbol uses GridTextBoxXEditControl as its editor, and MicroChart uses
            // GridMicroChartEditControl as both editor and renderer. HeaderText and Nome are
            // independent values, so the header "Volume" has the Nome "LastVolume" and "Provider"
            // has "Data Feed Name". Code that matches columns by one of these will not find them
            // by the other. Some headers, names and tooltips come from resource or helper calls
            // rather than literals.
            List<GenericColumnTag> ret = new List<GenericColumnTag>(){
                    new GenericColumnTag{AutoSize = true, HeaderText = "Symbol", Nome = "Symbol", Alignment = Alignment.MiddleLeft, columnID = ColumnId.Symbol, Frozen = true, Filter = false, ReadOnly = false, EditorType = typeof(GridTextBoxXEditControl), Tooltip ="The symbol"},
                    new GenericColumnTag{AutoSize = false, HeaderText = "ID", Nome = "ID", Alignment = Alignment.MiddleLeft, columnID = ColumnId.SymbolId, Frozen = false, Filter = false, IsVisible=false, Width = 70, Tooltip ="The Symbol ID on the datafeed"},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Reference", Nome = "Symbol Ref",  Alignment = Alignment.MiddleLeft, columnID = ColumnId.Symbol_Reference, Frozen = false, Filter = false, IsVisible=false, Tooltip="The symbol reference to the broker" },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Description", Nome = "Description",  Alignment = Alignment.MiddleLeft, columnID = ColumnId.Symbol_Description, Frozen = false, Filter = false, Tooltip = "The Symbol description"},
                    new GenericColumnTag{AutoSize = false, HeaderText = "Provider", Nome = "Data Feed Name",  Alignment = Alignment.MiddleLeft, columnID = ColumnId.Provider_Name, Frozen = false, Filter = false, ReadOnly = true, Width=70, Tooltip = "The Data Provider name" },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Bid", Nome = "Bid",  Alignment = Alignment.MiddleRight, columnID = ColumnId.BID, Frozen = false, Filter = false, ReadOnly = true, MinWidth = 100 },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Volume", Nome = "LastVolume",  Alignment = Alignment.MiddleRight, columnID = ColumnId.LastVolume, Frozen = false, Filter = false, MinWidth = 70 },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Ask", Nome = "Ask",  Alignment = Alignment.MiddleRight, columnID = ColumnId.ASK, Frozen = false, Filter = false, ReadOnly = true, MinWidth = 100 },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Spread", Nome = "Spread",  Alignment = Alignment.MiddleRight, columnID = ColumnId.Spread, Frozen = false, Filter = false, MinWidth = 70 },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Daily Var%", Nome = "Daily Variation%",  Alignment = Alignment.MiddleRight, columnID = ColumnId.DailyVariationPercent, Frozen = false, Filter = false, ReadOnly = true, MinWidth = 100, Tooltip= "Variation % for last bar based on daily data" },
                    new GenericColumnTag{AutoSize = true, HeaderText = "BarVar%", Nome = "Current Bar Variation %",  Alignment = Alignment.MiddleRight, columnID = ColumnId.CurrentBarVariation, Frozen = false, Filter = false, MinWidth = 70, Tooltip = "Variation % for last bar based on the current time frame"},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText71(), Nome = SettingsForm.DecodeString(124040059, 5L, 8), Alignment = Alignment.MiddleRight, columnID = ColumnId.Column47, Frozen = false, Filter = false, MinWidth = 70, Tooltip = Resources.DataManagerUI2.LocalizedText94()},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Time Frame", Nome = "Time Frame", Alignment = Alignment.MiddleRight, columnID = ColumnId.TimeFrame, Frozen = false, Filter = false, Tooltip = "Timeframe"},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText44(), Nome = frmDataManagerIndicatorParameters2.DecryptString(13, 1661189936, 7), Alignment = Alignment.MiddleRight, columnID = ColumnId.Column13, Frozen = false, Filter = false, Tooltip = Resources.DataManagerUI2.Column13Tooltip()},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Position", Nome = "Position", Alignment = Alignment.MiddleRight, columnID = ColumnId.Position, Frozen = false, Filter = false, IsVisible = false, Tooltip="The watchlist position"},
                    new GenericColumnTag{AutoSize = false, HeaderText = "Pos", Nome = "Pos", Alignment = Alignment.MiddleLeft, columnID = ColumnId.Position_Side, Frozen = false, Filter = false, ReadOnly = false, Width=60, MinWidth = 16, Tooltip ="The watchlist position direction"},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Pos. Size", Nome = "Position Size",  Alignment = Alignment.MiddleLeft, columnID = ColumnId.Position_Size, Frozen = false, Filter = false, ReadOnly = true, Tooltip = Resources.DataManagerUI2.PositionSizeTooltip() },
                    new GenericColumnTag{AutoSize = true, HeaderText = "P & L %", Nome = "P & L %",  Alignment = Alignment.MiddleLeft, columnID = ColumnId.Position_ProfitLossPercent, Frozen = false, Filter = false, ReadOnly = true, Tooltip = Resources.DataManagerUI2.LocalizedText83() },
                    new GenericColumnTag{AutoSize = false, HeaderText = Resources.DataManagerUI2.LocalizedText27(), Nome = Resources.DataManager.DecodeString(0, 94397781, 1), Alignment = Alignment.MiddleLeft, columnID = ColumnId.MicroChart, Frozen = false, Filter = false, Width = 100, MinWidth = 16, EditorType = typeof(GridMicroChartEditControl), RenderType = typeof(GridMicroChartEditControl), IsVisible = false, Tooltip = Resources.DataManagerUI2.LocalizedText91()},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Currency", Nome = "Currency", Alignment = Alignment.MiddleRight, columnID = ColumnId.Currency, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.CurrencyTooltip() },
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText59(), Nome = Resources.DataManager.DecodeString(1, 94397772, 3), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column20, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.Column20Tooltip()},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText39(), Nome = SettingsForm.DecodeString(124039936, 8L, 1), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column21, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.Column21Tooltip()},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText26(), Nome = frmDataManagerIndicatorParameters2.DecryptString(11, 1661189970, 1), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column22, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.LocalizedText90()},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText31(), Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ChartSelectionForm), 2, 1935498263), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column23, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.LocalizedText93()},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText60(), Nome = Resources.DataManager.DecodeString(1, 94397764, 7), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column24, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.Column24Tooltip()},
                    new GenericColumnTag{AutoSize = true, HeaderText = Resources.DataManagerUI2.LocalizedText36(), Nome = SettingsForm.DecodeString(124039966, 13L, 5), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column46, Frozen = false, Filter = false, IsVisible = false, Tooltip = Resources.DataManagerUI2.LocalizedText99()},
                    new GenericColumnTag{AutoSize = true, HeaderText = "Tick Size", Nome = "Tick Size", Alignment = Alignment.MiddleRight, columnID = ColumnId.TickSize, Frozen = false, Filter = false, IsVisible = false, Tooltip="The symbol tick size" },
                    new GenericColumnTag{AutoSize = true, HeaderText = "Tick Value", Nome = "Tick Value", Alignment = Alignment.MiddleRight, columnID=ColumnId.TickValue, Frozen = false, Filter = false, IsVisible = false, Tooltip = "The tick value"},
                    new GenericColumnTag{AutoSize=true, HeaderText="Price Decimal Places", Nome ="Price Decimal Places", Alignment = Alignment.MiddleRight, columnID = ColumnId.PriceDecimalPlaces, Frozen=false, Filter=false, IsVisible=false, Tooltip="The number of decimal places of the symbol price" },
                    new GenericColumnTag{AutoSize=true, HeaderText ="Commission %", Nome="Commission %", Alignment = Alignment.MiddleRight, columnID = ColumnId.CommissionPercent, Frozen=false, Filter=false, IsVisible=false, Tooltip="The symbol commission %" },
                    new GenericColumnTag{ AutoSize=true, HeaderText="Fixed Commission", Nome="Fixed Commission",Alignment=Alignment.MiddleRight, columnID = ColumnId.FixedCommission, Frozen = false, Filter=false, IsVisible=false, Tooltip ="The fixed commission taken from the commission % or the broker." },
                    new GenericColumnTag{AutoSize=true, HeaderText="Calc Mode", Nome="Calc Mode", Alignment = Alignment.MiddleRight, columnID = ColumnId.CalcMode, Frozen=false, Filter=false, IsVisible=false, Tooltip ="The instrument calculation mode"},
                    new GenericColumnTag{AutoSize=true, HeaderText="Margin Req %", Nome = "Margin Req %", Alignment=Alignment.MiddleRight, columnID=ColumnId.MarginRequirement, Frozen=false, Filter=false, IsVisible=false, ReadOnly=true, Tooltip="The margin requirement" }
                };

                // Configuration group of eight columns, added only when the BWL_DM_CONFIGURE
                // permission is held. Decimal Shift is the only editable column in the group,
                // using beeGridDoubleInputEditControl with the "N6" format. The other seven are
                // all ReadOnly = true. Session Info is drawn by CellRenderer at a fixed width of
                // 100. None of these tags sets IsVisible, so their visibility comes from the class
                // default rather than being hidden like most of the base extras.
                if (ControlHelpers.HasPermission(UserPermissions.BWL_DM_CONFIGURE))
                {
                    // AddRange appends after the 33 base tags, so the configure columns always
                    // follow MarginRequirement. With only this permission held, the list has 33 +
                    // 8 = 41 entries.
                    ret.AddRange(new List<GenericColumnTag>(){
                    new GenericColumnTag { AutoSize=true, HeaderText="Decimal Shift", Nome="Decimal Shift", Alignment = Alignment.MiddleRight, columnID=ColumnId.TickSizeDecimalShift, Frozen=false, Filter=false, ReadOnly=false, EditorType=typeof(beeGridDoubleInputEditControl), NumericFormat = "N6", Tooltip="The decimal shift used to calculate the exact tick size. This is used with the tick data." },
                    new GenericColumnTag{AutoSize=false, HeaderText="Session Info", Nome = "Session Info", Alignment=Alignment.MiddleRight, columnID=ColumnId.SessionInfo,Frozen =false, Filter=false, ReadOnly = true, Width=100, MinWidth=16, RenderType=typeof(CellRenderer), Tooltip="The calculated market session information\r\nThis is in the market time."},
                    new GenericColumnTag{AutoSize=true, HeaderText="Time", Nome = "Time", Alignment=Alignment.MiddleRight, columnID=ColumnId.CalculatedSessionInfoTimeLeft, Frozen=false, Filter=false, ReadOnly=true, Tooltip="The session time in seconds to open (if negative), or closing (if positive)"},
                    new GenericColumnTag{AutoSize=true, HeaderText="Opening Time", Nome="Opening_Time", Alignment = Alignment.MiddleRight, columnID = ColumnId.CalculatedSessionInfoOpen, Frozen=false, Filter=false, ReadOnly=true, Tooltip="The session start time. This is in market time." },
                    new GenericColumnTag{AutoSize=true, HeaderText="Closing Time", Nome = "Closing_Time", Alignment = Alignment.MiddleRight, columnID = ColumnId.CalculatedSessionInfoClose, Frozen = false, Filter=false, ReadOnly=true, Tooltip="The session close time. This is in market time."},
                    new GenericColumnTag{ AutoSize=true, HeaderText="Minimum Time to Close(Mins)", Nome="Minimum_Time_to_Close_Mins", Alignment = Alignment.MiddleRight, columnID = ColumnId.MinimumTimeToClose, Frozen=false, Filter=false, ReadOnly=true, Tooltip="The minimum session time needed to close a position. This is in minutes."},
                    new GenericColumnTag{AutoSize=true, HeaderText=Resources.DataManagerUI2.LocalizedText48(), Nome=Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ChartSelectionForm.ColumnSourceItem), 8, 1935498480), Alignment = Alignment.MiddleRight, columnID = ColumnId.Column37, Frozen=false, Filter=false, ReadOnly=true, Tooltip=Resources.DataManagerUI2.LocalizedText49()},
                    new GenericColumnTag{AutoSize=true, HeaderText=Resources.DataManagerUI2.LocalizedText56(), Nome=SettingsForm.DecodeString(124040171, 12L, 6), Alignment = Alignment.MiddleLeft, columnID = ColumnId.Column38, Frozen=false, Filter=false, ReadOnly=true, Tooltip=Resources.DataManagerUI2.LocalizedText57()}
                    });
                }

                // The tick-trading check is independent of the configure check above, so either
                // group, both or neither can be present. That gives four possible list sizes: 33
                // (neither), 41 (configure only), 40 (tick only) or 48 (both). When both are
                // present, the tick columns follow the configure columns.
                if (ControlHelpers.HasPermission(UserPermissions.FEAT_TICK_TRADING))
                {
                    // Seven tick-trading columns, all with AutoSize = false and an explicit Width.
                    // The first three are read-only and supply a custom CellType
                    // (BidAskVolumeCell, MarketPressureCell, LastVolumeDirectionCell) instead of
                    // an editor or renderer. The last four set NumericFormat "N08" and leave
                    // ReadOnly at the class default. The Cumulative Volume Delta header embeds
                    // "\r\n", so its header text spans two lines within its 50-pixel width.
                    ret.AddRange(new List<GenericColumnTag>
                    {
                        new GenericColumnTag{AutoSize=false, HeaderText="Bid Ask Volume", Nome="Bid Ask Volume",  Alignment = Alignment.MiddleRight, columnID=ColumnId.BidAskVolume, Frozen=false, Filter=false, ReadOnly=true, Width=120, MinWidth=50, CellType=typeof(BidAskVolumeCell), Tooltip="Bid Ask Volume"},
                        new GenericColumnTag{AutoSize=false, HeaderText="Market Pressure", Nome = "Market Pressure", Alignment=Alignment.MiddleRight, columnID=ColumnId.MarketPressure, Frozen=false, Filter=false, ReadOnly=true, Width=120, MinWidth=50, CellType=typeof(MarketPressureCell), Tooltip="The current spread/pressure between the market buyers and sellers. This change the represented coloured color of the bid/ask volume." },
                        new GenericColumnTag{AutoSize=false, HeaderText="Last Tick Volume Direction", Nome = "Last_Tick_Volume_Direction", Alignment = Alignment.MiddleRight, columnID = ColumnId.LastTickVolumeDirection, Frozen=false, Filter=false, ReadOnly=true, Width=70, MinWidth=50, CellType = typeof(LastVolumeDirectionCell), Tooltip="The Last processed tick volume direction" },
                        new GenericColumnTag{AutoSize =false, HeaderText="Cumulative\r\nVolume Delta", Nome="Cumulative_Volume_Delta", Alignment=Alignment.MiddleRight, columnID = ColumnId.CumVolDelta, Frozen=false, Filter=false, NumericFormat="N08", Width=50, Tooltip="The session cumulative trade flow delta. For more information, use the TRADES FLOW" },
                        new GenericColumnTag{AutoSize=false, HeaderText="Session Volume", Nome="Session Volume", Alignment = Alignment.MiddleRight, columnID=ColumnId.SessionVolume, Frozen=false, Filter=false, NumericFormat="N08",  Width=75, Tooltip="The session traded volume" },
                        new GenericColumnTag{AutoSize=false, HeaderText="Start Price", Nome="Start_Price", Alignment = Alignment.MiddleRight, columnID=ColumnId.SessionStartPrice, Frozen=false, Filter=false, NumericFormat="N08", Width=75, Tooltip="The session starting price" },
                        new GenericColumnTag{AutoSize=false, HeaderText="Session Val%", Nome ="Session_ValPercent", Alignment = Alignment.MiddleRight, columnID=ColumnId.SessionValPercent, Frozen=false, Filter=false, NumericFormat="N08", Width=60, Tooltip="The calculated profit %" }
                    });
                }
                // Returns the assembled list. A caller that relies on column positions must
                // account for the optional groups. For example, the first configure column sits at
                // index 33 only when BWL_DM_CONFIGURE is held. Without it, index 33 holds the
                // first tick-trading column if FEAT_TICK_TRADING is held, and is out of range
                // otherwise.
                return ret;
        }
    }
}
