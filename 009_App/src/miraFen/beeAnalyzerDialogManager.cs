/*
 * Implements the dialog-manager interface with task dialogs that ask whether to close after a
 * failed disk save, or whether to save a report before closing it, before acting on an opened
 * report, or before opening a new one. Each prompt takes its title, message and button captions
 * from the resource class, and uses the window passed in as the dialog's owner. The integer the
 * dialog returns becomes a bool or a per-question enum. A static constructor registers resource
 * resolution before any member runs. The rest of the class is small static generic helpers, each
 * setting one property or making one call on a chart, gauge scale, row style or history control,
 * plus two holder types for dialog controls.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using beeAnalyzer;
using static beeAnalyzer.controller;

namespace miraFen
{
    public partial class beeAnalyzerDialogManager : IDialogManager
    {
        /// <summary>
        /// Runs once, before the first instance or static member of this class is used, so the
        /// resource lookups in the dialog methods already have their resolver registered.
        /// </summary>
        static beeAnalyzerDialogManager()
        {
            Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        /// <summary>
        /// Shows the two-button save-error dialog and returns true only when the dialog returns
        /// 100; any other value, such as 101, returns false.
        /// </summary>
        public bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            return OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(Resources.beeAnalyzerDialogManager.SaveErrorTitle(), Resources.beeAnalyzerDialogManager.SaveErrorMessage(), new string[] { Resources.beeAnalyzerDialogManager.SaveErrorFirstButton(), Resources.beeAnalyzerDialogManager.SaveErrorSecondButton() }, form, ValueEventArgs.DecodeString(6, 1311280770, null, 20), ValueEventArgs.DecodeString(4, 1311280768, null, 23), false, ValueEventArgs.DecodeString(6, 1311280770, null, 13), 746, 724) == 100;
        }

        public RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {

            int result = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(Resources.beeAnalyzerDialogManager.SaveReportTitle(), Resources.beeAnalyzerDialogManager.SaveReportMessage(), new string[] { Resources.beeAnalyzerDialogManager.SaveReportOkButton(), Resources.beeAnalyzerDialogManager.SaveReportNoButton(), Resources.beeAnalyzerDialogManager.SaveReportCancelButton() }, form, ValueEventArgs.DecodeString(1, 1311280773, null, 12), ValueEventArgs.DecodeString(8, 1311280780, null, 18), false, ValueEventArgs.DecodeString(6, 1311280770, null, 20), 841, 887);
            // A result of 100 maps to saving before closing and 101 maps to closing without
            // saving. Any other value, including one that is not expected, falls to
            // CancellaRichiesta.
            switch (result)
            {
                case 100:
                    return RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
                case 101:
                    return RichiestaSalvataggioSuChiusuraReport_ReturnValues.No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente;
                default:
                    return RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta;
            }
        }

        public MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int result = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(Resources.beeAnalyzerDialogManager.SaveReportTitle(), Resources.beeAnalyzerDialogManager.SaveReportMessage(), new string[] { Resources.beeAnalyzerDialogManager.SaveReportOkButton(), Resources.beeAnalyzerDialogManager.SaveReportNoButton(), Resources.beeAnalyzerDialogManager.SaveReportCancelButton() }, form, ValueEventArgs.DecodeString(2, 1311280774, null, 31), ValueEventArgs.DecodeString(7, 1311280771, null, 18), false, ValueEventArgs.DecodeString(6, 1311280770, null, 17), 679, 665);
            // Same mapping as the closing prompt: 100 saves first, 101 closes at once, and every
            // other value cancels.
            switch (result)
            {
                case 100:
                    return MostraRichiestaSalvataggioSuReportAperto_ReturnValues.SalvaPrimaDiChiudere;
                case 101:
                    return MostraRichiestaSalvataggioSuReportAperto_ReturnValues.ChiudiSubito;
                default:
                    return MostraRichiestaSalvataggioSuReportAperto_ReturnValues.CancellaRichiesta;
            }
        }

        public RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, string Message, ImageType ImageType, IWin32Window form)
        {
            int result = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(Resources.beeAnalyzerDialogManager.NewReportTitle(), Resources.beeAnalyzerDialogManager.NewReportMessage(), new string[] { Resources.beeAnalyzerDialogManager.NewReportOkButton(), Resources.beeAnalyzerDialogManager.NewReportNoButton(), Resources.beeAnalyzerDialogManager.NewReportCancelButton() }, form, ValueEventArgs.DecodeString(8, 1311280780, null, 24), ValueEventArgs.DecodeString(8, 1311280780, null, 20), false, ValueEventArgs.DecodeString(3, 1311280775, null, 5), 544, 542);
            // For the new-report prompt, 100 saves the current report, 101 opens the new one
            // without saving, and anything else cancels.
            switch (result)
            {
                case 100:
                    return RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.OK_SalvaIlReportCorrente;
                case 101:
                    return RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.No_ApriIlNuovoReporteNONSalvareIlReportAttuale;
                default:
                    return RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta;
            }
        }

        /// <summary>
        /// Sets the intrabar volume colour; the generic constraint accepts any subtype of the
        /// parameter class without a cast.
        /// </summary>
        internal static void ApplyIntrabarsColor<TParameters>(TParameters parameters, unvell.D2DLib.D2DColor color, short firstKey, int secondKey) where TParameters : StockChartDX.IntrabarsVolumeParameters
        {
            parameters.Color = color;
        }

        /// <summary>
        /// Returns CultureInfo.CurrentCulture of the calling thread as it is at the moment of the
        /// call.
        /// </summary>
        internal static CultureInfo GetCultureFromChars(char firstKey, char secondKey)
        {
            return CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Returns the Thread object for whichever thread executes this call.
        /// </summary>
        internal static Thread GetCurrentThread(int firstKey, short secondKey)
        {
            return Thread.CurrentThread;
        }

        /// <summary>
        /// Sends one string to one of three chart text targets, chosen by the XOR of the two keys
        /// minus 62.
        /// </summary>
        internal static void ApplyChartText<TText, TChart>(TChart chart, TText text, int firstKey, int secondKey)
          where TText : class where TChart : StockChartDX.StockChartControl
        {
            // The double cast through object lets a generic class argument be used as a string. A
            // non-null value of another type throws InvalidCastException, while null passes
            // through as null.
            string value = (string)(object)text;
            // Example: keys 60 and 2 give 60 ^ 2 = 62, so case 0 sets the symbol. Keys 61 and 2
            // give 63, so case 1 adds user-defined text. An XOR of 64 selects case 2. Any other
            // result matches no case and changes nothing.
            switch ((firstKey ^ secondKey) - 62)
            {
                case 0:
                    chart.Symbol = value;
                    break;
                case 1:
                    chart.AddUserDefinedText(value);
                    break;
                case 2:
                    chart.TextAreaFontName = value;
                    break;
            }
        }

        /// <summary>
        /// Sets a named object's weight on the chart, after the same object-to-string cast used in
        /// ApplyChartText.
        /// </summary>
        internal static void SetObjectWeightOnChart<TChart, TName>(TChart chart, TName name, int weight, int firstKey, int secondKey)
          where TChart : StockChartDX.StockChartControl where TName : class
        {
            chart.SetObjectWeight((string)(object)name, weight);
        }

        /// <summary>
        /// Sets a table row style's height; how that number is read, as pixels or as a percentage,
        /// depends on the row style's SizeType.
        /// </summary>
        internal static void SetRowHeight<TRowStyle>(TRowStyle rowStyle, float height, short firstKey, int secondKey) where TRowStyle : RowStyle
        {
            rowStyle.Height = height;
        }

        /// <summary>
        /// Sets the dash style used for the line of an area price style.
        /// </summary>
        internal static void SetAreaLineStyle<TParameters>(TParameters parameters, unvell.D2DLib.D2DDashStyle lineStyle, short firstKey, short secondKey)
          where TParameters : StockChartDX.PriceStyles.Settings.AreaParameters
        {
            parameters.LineStyle = lineStyle;
        }

        /// <summary>
        /// Sets the border colour of a gauge scale.
        /// </summary>
        internal static void SetScaleBorderColor<TScale>(TScale scale, Color color, char firstKey, short secondKey) where TScale : DevComponents.Instrumentation.GaugeScale
        {
            scale.BorderColor = color;
        }

        /// <summary>
        /// Returns the assembly that defines the given Type; a null argument throws
        /// NullReferenceException on the property access.
        /// </summary>
        internal static Assembly GetTypeAssembly<TType>(TType type, char firstKey, char secondKey) where TType : Type
        {
            return type.Assembly;
        }

        /// <summary>
        /// Passes the chart selection to the history-parameters control's ApplyParameters.
        /// </summary>
        internal static void ApplyHistoryParameters<TControl, TSelection>(TControl control, TSelection selection, int firstKey, char secondKey) where TControl : DataFeed.CtlHistoryParameters where TSelection : DataFeed.ChartSelection
        {
            control.ApplyParameters(selection);
        }

        /// <summary>
        /// A reference-type holder for one title label, so every place sharing an instance sees the
        /// same Label assignment.
        /// </summary>
        internal sealed class LabelHolder
        {
            internal Label TitleLabel;
        }

        /// <summary>
        /// A value type that bundles references to a dialog's buttons, panels and check-box list,
        /// plus a free Tag. Copying it copies the references, so every copy still points at the
        /// same controls.
        /// </summary>
        internal struct DialogControls
        {
            internal object Tag;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal DevComponents.DotNetBar.Controls.GroupPanel OptionsPanel;
            internal beeUI.beeCheckBoxList CheckBoxList;
            internal DevComponents.DotNetBar.Controls.GroupPanel ActionPanel;
        }
    }
}
