namespace calneVo
{
    /// <summary>
    /// Values are explicit and not contiguous, so the numeric code is what matters, not declaration
    /// order; WATCHLIST_RANGE_BARS and DYNAMIC_WATCHLIST sit out of numeric order. Changing a
    /// number changes which permission it means, so existing numbers should stay fixed.
    /// </summary>
    public enum UserPermissions
    {
        BEE_TRADER = 41,
        FOLLOW_ME = 43,
        ORDERS_BOOK = 46,
        OVERSPREAD = 54,
        BEE_DPD = 64,
        BEE_MARKET_STRATEGY = 65,
        OVERSPREAD_QUALITY_PARAMS = 66,
        OPTIONS = 67,
        VEGA_IN_VEGA_OUT = 68,
        BEE_RALNETEC = 69,
        MB_MANGIMI_TRADES_EXPORT = 71,
        OPTIONS_PORTFOLIO_EXPORT = 72,
        WATCHLIST_RANGE_BARS = 76,
        OPTIONS_STRATEGY_EXTENSIONS = 73,
        OPTIONS_PORTFOLIO_EXTENSIONS = 74,
        OPTIONS_EXTENSIONS = 75,
        VOLATILITY_CONE_PROBABILITY = 78,
        TARF_OPTIONS = 79,
        OPTIONS_EXOTICS = 80,
        OPTIONS_ADDITIONAL_PAYOFF_LINE = 81,
        RALVAVIK_EXTENSIONS = 82,
        BID_ASK_VOLUME = 85,
        FENDETIX_ONLY = 86,
        GALLALOR_EXTENSIONS = 87,
        DYNAMIC_WATCHLIST = 60,
        EXPORT_OPEN_INTEREST = 93,
        FREE_LICENSE = 94,
        GAMMA_SCALPING = 95,
        GAMMA_EXPOSURE_REAL_TIME = 96,
        GAMMA_EXPOSURE_HEDGE = 97,
        CONVERSION_STRATEGY_FINDER = 98,
        ADVANCED_PUT_CALL_PARITY = 99,
        PREMIUM_INTELLIGENCE = 100,
        // its code is not in the source: a number no licence grants, so the Bloomberg data check refuses
        BLOOMBERG_DATA = 1000,
        // its code is not in the source: a number no licence grants, so the MetaStock feed's login check refuses
        Metastock = 1001,
        // its code is not in the source: a number no licence grants, so the legs grid (060) keeps the option state column hidden
        AdvancedAnalysis = 1002,
        // its code is not in the source: a number no licence grants, so the gamma exposure strikes chart's export item stays hidden
        ExportData = 1003,
        // its code is not in the source: a number no licence grants, so the option pain chart's queue window item stays hidden
        ShowQueueWindow = 1004,
        // its code is not in the source: a number no licence grants, so the watchlist grid (036) keeps its trading columns hidden
        Trading = 1005,
        // its code is not in the source: a number no licence grants, so the watchlist grid's (036) extra menu item stays hidden
        DataManagerAdvanced = 1006,
        // its code is not in the source: a number no licence grants, so the watchlist grid's (036) additional-data menu item stays hidden
        DataManagerContextMenu_GetAdditionalData = 1007,
        // its code is not in the source: a number no licence grants, so 052's risk/reward chart keeps its administrator panels hidden
        Administrator = 1008,
        // its code is not in the source: a number no licence grants, so 052's payoff settings keep the advanced colour button hidden
        PayoffAdvancedColors = 1009,
        // its code is not in the source: a number no licence grants, so 052's payoff settings keep the advanced exposure box hidden
        PayoffAdvancedOptions = 1010,
        // its code is not in the source: a number no licence grants, so 009's chart control keeps its DX book hidden
        BookDX = 1011,
        // its code is not in the source: a number no licence grants, so the gamma exposure view (048) keeps its trading class and expiry tab hidden
        ExposureByTradingClassExpiry = 1012,
        // its code is not in the source: a number no licence grants, so the gamma exposure history panel's (048) synthetic GEX menu item stays hidden
        SynthethicGex = 1014,
        // its code is not in the source: a number no licence grants, so the open interest by expiry chart (051) keeps its archive menu item hidden
        ViewArchives = 1015,
        // its code is not in the source: a number no licence grants, so the open interest panel (051) keeps its fourth menu item hidden
        NinjaTrader_Integration = 1016,
        // its code is not in the source: a number no licence grants, so the open interest per strike chart (051) keeps its chart menu item hidden
        DeveloperAccess = 1017,
        // Its code is not in the source: a number no licence grants, so the ribbon's orders, simulation, welcome, feeds, Monte Carlo and about items (033 MainRibbonForm.StartTab.cs) stay hidden or disabled
        FullAccess = 1101,
        // Its code is not in the source: a number no licence grants, so 033's chart tool buttons (MainRibbonForm.ChartPanels.cs) stay refused
        PermChartTools = 1102,
        // Its code is not in the source: a number no licence grants, so 033's volatility calculator stays refused
        VolatilityCalculator = 1103,
        // Its code is not in the source: a number no licence grants, so 033's portfolio windows (MainForm.Events.cs, MainForm.ChartHandlers.cs) stay refused
        Portfolio = 1104,
        // Its code is not in the source: a number no licence grants, so 033's option strategy windows (MainRibbonForm.SymbolSelection.cs) stay refused
        OptionStrategies = 1105,
        // Its code is not in the source: a number no licence grants, so 033's option evaluator messages (MainRibbonForm.PortfolioCalculator.cs) stay refused
        OPZIONI_ICEBERG = 1106,
        // Its code is not in the source: a number no licence grants, so 033's real-time and tick chart checks (MainRibbonForm.ChartApplyClicks.cs) refuse it
        TradingCommercial = 1107,
        // Its code is not in the source: a number no licence grants, so 033's welcome panel keeps its chart and forecasting items hidden
        Chart1 = 1108,
        // Its code is not in the source: a number no licence grants, so 033's new-feature notice for the sidebar (MainForm.Constructor.cs) is not shown
        grdvv_sidebar = 1109,
        // Its code is not in the source: a number no licence grants, so 033's trigger levels button stays hidden
        TriggerLevels = 1110,
        // Its code is not in the source: a number no licence grants, so 033's tick chart check (MainRibbonForm.ChartApplyClicks.cs) refuses it
        Tick = 1111,
        // Its code is not in the source: a number no licence grants, so 033's help button stays hidden
        Support = 1112,
        // Its code is not in the source: a number no licence grants, so 033's scanner window (MainRibbonForm.SymbolSelection.cs) stays refused
        Scanner = 1113,
        // Its code is not in the source: a number no licence grants, so 033's real-time chart check (MainRibbonForm.ChartApplyClicks.cs) refuses it
        RtData = 1114,
        // Its code is not in the source: a number no licence grants, so 033's volatility analysis tool button (MainRibbonForm.ChartPanels.cs) stays refused
        PermVolatilityAnalysis = 1115,
        // Its code is not in the source: a number no licence grants, so 033's strategy planning tool button (MainRibbonForm.ChartPanels.cs) stays refused
        PermStrategyPlanning = 1116,
        // Its code is not in the source: a number no licence grants, so 033's results tool button (MainRibbonForm.ChartPanels.cs) stays refused
        PermResults = 1117,
        // Its code is not in the source: a number no licence grants, so 033's news ribbon item stays hidden
        News = 1118,
        // Its code is not in the source: a number no licence grants, so 033's permission check button stays hidden
        Monitoring = 1119,
        // Its code is not in the source: a number no licence grants, so 033's strategy comparison (05.Volatility.cs) creates no strategy
        IcebergStrategyFinder = 1120,
        // Its code is not in the source: a number no licence grants, so 033's welcome panel keeps its forecasting item hidden
        DataMode = 1121,
        // Its code is not in the source: a number no licence grants, so 033's welcome panel keeps its data item hidden
        Data = 1122,
        // Its code is not in the source: a number no licence grants, so 033's conversion search button stays hidden
        ConversionSearch = 1123,
        // Its code is not in the source: a number no licence grants, so 033's chart selection (MainRibbonForm.PanelOpeners.cs) stays refused
        Charting = 1124,
        // Its code is not in the source: a number no licence grants, so 033's chart selector (MainRibbonForm.SymbolSelection.cs) stays refused
        ChartSelector = 1125,
        // Its code is not in the source: a number no licence grants, so 033's welcome panel keeps its administrator tools hidden
        AdminTools = 1126,
        // Its code is not in the source: a number no licence grants, so the cointegration scanner (024) keeps its QQ-plot quality column hidden
        ASSETS_ACTIONS_COINTEGRATION = 1013,
        // Their codes are not in the source: numbers no licence grants, so 047's option chain keeps these features off
        VolumeAnalysis = 1127,
        ProbabilityCalculations = 1128,
        WhatIf = 1129,
        Unbundle = 1130,
        ReportDesigner = 1131,
        // Its code is not in the source: a number no licence grants, so 033's volatility comparison (MainRibbonForm.HistoricalImpliedComparison.cs) stays refused
        CUSTOM13 = 1132,
        // Its code is not in the source: a number no licence grants, so the portfolio settings' correlation tab (053 FrmPortfolioSettings) stays hidden
        LoadStrategy = 1133,
        // Its code is not in the source: a number no licence grants, so 056's strategy settings dialogs keep the exposure tab hidden and unsaved
        AccessToCurrency = 1134,
        // Their codes are not in the source: numbers no licence grants, so 056's ctlStrategy keeps its evaluator tab and hides its diagnostic (summary) tab
        HideStrategyEvaluator = 1135,
        UsabilityStrategyDiagnostic = 1136,
        // Its code is not in the source: a number no licence grants, so the OblaRel feed's (079) broker trading check refuses
        BrokerTrading = 1137,
        // its code is not in the source: a number no licence grants, so 033's portfolio report export (MainRibbonForm.PortfolioReport) stays refused
        PortfolioReport = 1138
    }
}
