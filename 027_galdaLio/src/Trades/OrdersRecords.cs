using System.ComponentModel.DataAnnotations;

namespace galdaLio.Trades
{
    /// <summary>
    /// NONE is value 0, so a default record carries no greek correction.
    /// </summary>
    public enum OrderCorrectionType
    {
        [Display(Name = "None")] NONE,
        [Display(Name = "Rho")] RHO,
        [Display(Name = "Vega")] VEGA,
        [Display(Name = "Theta")] THETA,
        [Display(Name = "Gamma")] GAMMA,
        [Display(Name = "Delta")] DELTA
    }

    /// <summary>
    /// Display names are the labels shown for an order's origin; append new sources at the end so
    /// stored numeric values stay valid.
    /// </summary>
    public enum OrderSource
    {
        [Display(Name = "Manual")] MANUAL,
        [Display(Name = "Hedging")] HEDGING,
        [Display(Name = "Plan")] PLAN,
        [Display(Name = "Script")] SCRIPT,
        [Display(Name = "Exercise")] EXERCISE,
        [Display(Name = "Settlement")] SETTLEMENT,
        [Display(Name = "Search")] SEARCH,
        [Display(Name = "Gamma Scalping")] GAMMA_SCALPING,
        [Display(Name = "What-If Settlement")] WHATIF_SETTLEMENT,
        // the order ticket's (060 frmBuySell) orders; its display text is not in the source
        Portfolio,
        // the orders 047's option chain controls add (ctlComparison.StrategyClearing establishes a comparison's trades); display texts not in the source
        ToEstablish,
        // the what-if planner panel's underlying trades (047 WhatIfPlannerPanel.InitializeComponent)
        UserInput,
        // the trades 059's premium intelligence grid puts in the strategies it saves (PremiumIntelligenceGrid.StrategySaving)
        HistoricalOData,
        // the workflow's orders, which 056's full-auto order notice captions (frmFullAutoOrderNotification); display text not in the source
        Workflow,
        // the trades 053's Gallalor importer adds for a file's positions (GallalorImport.StrategyFiles); display text not in the source
        PaperTrading
    }
}
