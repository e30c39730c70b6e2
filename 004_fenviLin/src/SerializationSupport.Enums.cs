using System;

namespace fenviLin
{
    

    public enum Mese
    {
        /// <summary>
        /// Numbering starts at 1, matching DateTime.Month.
        /// </summary>
        Gennaio = 1,
        Febbraio = 2,
        Marzo = 3,
        Aprile = 4,
        Maggio = 5,
        Giugno = 6,
        Luglio = 7,
        Agosto = 8,
        Settembre = 9,
        Ottobre = 10,
        Novrembre = 11,
        Dicembre = 12,
    }

    

    public enum ItaretionMethod
    {
        ByDataSerie = 1,
        ByExecutedOrders = 2,
        // Names the chart's backtest menus pass (another version's methods); Calcola runs neither.
        Parameters = 3,
        Custom = 4,
        OnMarketDepthClick = 5,
    }

   
    /// <summary>
    /// Values are powers of two, so options combine with bitwise OR, e.g. CalcoliBase | Liste = 5.
    /// </summary>
    [Flags]
    public enum BeckTestEngineOptions
    {        
        None = 0,
        CalcoliBase = 1,
        CalcoliAvanzati = 2,
        Liste = 4,
        // Names the chart's backtest menus pass (another version's options); the engine reads none of them.
        Quotes = 8,
        QuotesEntryComeOpenEntryForbiddenWhenTickData = 16,
        SendMails = 32,
        SaveReport = 64,
        CloseAfterTermination = 128,
        // As a new result starts (BackTestResults: None).
        Default = None
    }

    [Flags]
    public enum EngineOptions
    {
        NONE = 0,
        CalculateAll = 1,
        CalculateBasic = 2,
    }

    

    /// <summary>
    /// Tipi di segnale di mercato in ambito simulazione di trading (backtesting)
    /// </summary>
    public enum SignalType
    {
        ST_NoTrade = 0,
        ST_Buy = 1,
        ST_Sell = 2,
        ST_ExitShort = 3,
        ST_Short = 4,
        ST_ExitLong = 5,
        ST_TakeProfit = 6,
        ST_StopLoss = 7,
        ST_EXIT = 8,
        ST_TrailingStop = 9,
        // Another build's position states, named by 003 Tools.SignalColors.cs (GetColor1BySygnalType, GetSynteticStringBySygnalType).
        Standby = 10,
        Long = 11,
        Short = 12,
        Short_ClosedBeforeTrigger = 13,
        Long_ClosedBeforeTrigger = 14,
        PositionOpened = 15,
        Blank = 16,
        EmergencyStop = 17,
    }

    

    /// <summary>
    /// Intervalli temporali espressi in minuti
    /// </summary>
    public enum TimeFrame
    {
        noTimeFrame = 0,
        mm_01_minutes = 1,
        mm_05_minutes = 5,
        mm_10_minutes = 10,
        mm_15_minutes = 15,
        mm_30_minutes = 30,
        h_1_hours = 60,
        h_4_hours = 240,
        /// <summary>
        /// Values are minutes, so a day is 24 × 60 = 1440 and a week 7 × 1440 = 10080.
        /// </summary>
        d_1_days = 1440,
        d_7_days = 10080,
        /// <summary>
        /// A month counts as 31 days here, 31 × 1440 = 44640 minutes, so shorter months are
        /// overstated.
        /// </summary>
        mo_1_Month = 44640,
        /// <summary>
        /// A year is 365 × 1440 = 525600 minutes, with no leap day.
        /// </summary>
        Y_1_Years = 525600,
    }

    

    static public partial class SerializationSupport
    {

    }
}
