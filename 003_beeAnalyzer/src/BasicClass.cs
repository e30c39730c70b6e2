using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using fenviLin;
using Microsoft.VisualBasic;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Controls;
using beeUI;
using Nevron.UI;
using System.Linq.Expressions;
using Nevron.UI.WinForm.Controls;
namespace beeAnalyzer
{
    #region "ENUM E STRUTTURE DATI"

    // NOTA: D'ora in poi aggiungere i tipi di dati (enum, struct ecc.) all'interno delle regioni

    /// <summary>
    /// Standard dialog buttons combination used with custom dialogs
    /// </summary>
    public enum DialogButtonsCombination
    {
        OK,
        OK_NO,
        OK_NO_CANCEL
    }

    /// <summary>
    /// Main interface to implement for custom dialogs helper
    /// </summary>
    public interface IDialogManager
    {
        /// <summary>
        /// Asks whether to save the open report; the returned value decides whether closing goes
        /// ahead, waits for a save or is abandoned.
        /// </summary>
        MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string Title, string Message, controller.ImageType ImageType, IWin32Window form);

        RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string Title, string Message, controller.ImageType ImageType, IWin32Window form);

        RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, string Message, controller.ImageType ImageType, IWin32Window form);

        /// <summary>
        /// Returns true when the user chooses to close even though writing the report to disk
        /// failed.
        /// </summary>
        bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title, string Message, controller.ImageType ImageType, IWin32Window form);
    }


    /// <summary>
    /// All three save-prompt result enums share the values 100, 101 and 102 for save, discard and
    /// cancel, so callers can map one onto another by number; keep them aligned when adding
    /// members.
    /// </summary>
    public enum MostraRichiestaSalvataggioSuReportAperto_ReturnValues
    {
        SalvaPrimaDiChiudere = 100,
        ChiudiSubito = 101,
        CancellaRichiesta = 102
    }

    public enum RichiestaSalvataggioSuChiusuraReport_ReturnValues
    {
        OK_SalvaIlReportPrimaDiChiudere = 100,
        No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente = 101,
        CancellaRichiesta = 102
    }

    public enum RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues
    {
        OK_SalvaIlReportCorrente = 100,
        No_ApriIlNuovoReporteNONSalvareIlReportAttuale = 101,
        CancellaRichiesta = 102
    }

    /// <summary>
    /// Interface used to retrieve ribbon bars of a specialized form exposing description
    /// </summary>
    public interface ISpecializedRibbonBar
    {
        List<RibbonBar> GetRibbonBars();
    }

    /// <summary>
    /// Interface used to show online help
    /// </summary>
    public interface IDynamicHelpViewer
    {
        void ShowDynamicHelp(string itemKey);
    }

    /// <summary>
    /// Le lingue supportate
    /// </summary>
    public enum Lingua
    {
        /// <summary>
        /// Default is 0, so an unset Lingua field reads as Default rather than as any real
        /// language.
        /// </summary>
        ITA = 1,
        ENG = 2,
        ESP = 3,
        DE = 4,
        Default = 0
    }

    /// <summary>
    /// la simbologia da usarsi in caso di valori NaN (Not a number)
    /// </summary>
    public enum DoubleToStringNaNSymbol
    {
        /// <summary>
        /// NaN and NA are the two ways a non-numeric double may be written as text.
        /// </summary>
        NaN,
        NA
    }

    /// <summary>
    /// modes for applying generic ajuster to edit generic graphic like size coordinates and alike
    /// </summary>
    public enum GeneralReportTemplateApplicationMode_Enum
    {
        LoadFromDefaultFile,
        UseCompleteReport
    }
    #endregion

    #region "TIPI ENUM"

    #region "GRAFICI"

    /// <summary>
    /// i tipo di grafico supportati
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// Values start at 1, so a zero ChartType matches no named chart kind.
        /// </summary>
        EQ_Line = 1,
        EQ_Area = 2,
        /// <summary>
        /// These numbers are explicit, so new kinds go at the end to keep existing values
        /// unchanged.
        /// </summary>
        EQ_SubTrade = 3,
        TRADE_Total = 4,
        TRADE_Winning = 5,
        TRADE_Loosing = 6,
        Monthly_NetProfit = 7,
        Monthly_Average = 8,
        Efficiency_Entry = 9,
        Efficiency_Exit = 10,
        Efficiency_Total = 11,
        DrawDown = 12,
        DrawDown_PL = 13,
        RunUp = 14,
        RunUp_PL = 15,
        Maximum_Adverse_Excursion = 16,
        Maximum_Adverse_Excursion_perc = 17,
        Maximum_Favorable_Excursion = 18,
        Maximum_Favorable_Excursion_perc = 19,
        Aggregate_EQ = 20,
        Aggregate_GANTT = 21,
        Aggregate_Monthly_Standard = 22,
        Aggregate_Monthly_Averaged = 23,
        /// <summary>
        /// generic measure for signals analysis  mathod
        /// </summary>
        Signal_GenericMeasure = 24
    }

    /// <summary>
    /// definisce il metodo predefinito da usarsi per il colore quando il valore è zero
    /// </summary>
    public enum BadColorMethod
    {
        /// <summary>
        /// Chooses how a value of exactly zero is coloured, since zero is neither a gain nor a
        /// loss.
        /// </summary>
        ZeroIsBad,
        ZeroIsGood,
        ZeroIsNeutral
    }

    public enum GraphDimensions
    {
        _2D,
        _3D
    }


    /// <summary>
    /// enumeratroe che definisce i mesi dell'anno
    /// </summary>
    public enum _Mese
    {
        /// <summary>
        /// Numbered 1 to 12 to match calendar month numbers, so a month number can be cast
        /// directly.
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
        Dicembre = 12
    }

    #endregion

    #endregion
}
