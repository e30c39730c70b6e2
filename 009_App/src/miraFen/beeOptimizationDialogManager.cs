/*
 * Answers the result analyzer's save-and-close questions by showing a modal task dialog with
 * localized text and buttons, owned by the caller's window. Each method passes fixed title,
 * message, button labels and extra arguments to OptimizationForm.ShowTaskDialogWithOwner, then
 * turns the returned integer into a yes/no flag or an interface enum value. Code 100 is read as
 * the affirmative answer and 101 as the negative one; in the three-way methods any other code
 * becomes CancellaRichiesta. The class keeps no state, so its methods can be called in any order.
 */
using System.Text;
using System.Windows.Forms;
using App.Charting;

namespace miraFen
{
    /// <summary>
    /// Plugs into the result analyzer through its IDialogManager interface, so the analyzer can ask
    /// these questions without building dialogs itself.
    /// </summary>
    public class beeOptimizationDialogManager : beeOptimizer.ResultAnalyzer.IDialogManager
    {
        /// <summary>
        /// Returns true only when the dialog reports code 100; 101 or any other code gives false.
        /// </summary>
        public bool
        ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title,
                                                          string Message,
                                                          beeOptimizer.ResultAnalyzer.ImageType ImageType,
                                                          System.Windows.Forms.IWin32Window form)
        {
            // Unlike the methods below, this call reads its strings through generated resource
            // properties rather than ResourceManager.GetString, and offers only two buttons, Si
            // and No.
            return OptimizationForm.ShowTaskDialogWithOwner(

             Resources.strings._STR_Errore_di_salavataggio_su_disco_tool_maintitle,
             Resources.strings._STR_Errore_di_salavataggio_su_disco_tool_message,
            new string[] { Resources.strings._STR_Si, Resources.strings._STR_No },
            form,
            "report_error", "",
            false, "helpme", 827,
            773) == 100;
        }

        /// <summary>
        /// Asks whether to save the current report before it is closed and returns one of three
        /// outcomes.
        /// </summary>
        public beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuChiusuraReport_ReturnValues
        RichiestaSalvataggioSuChiusuraReport(string Title, 
                                                   string Message, 
                                                   beeOptimizer.ResultAnalyzer.ImageType ImageType, 
                                                   System.Windows.Forms.IWin32Window form)
        {
            // ResourceManager.GetString returns null for a key it cannot find, so a misspelled key
            // here gives a null label or text instead of a compile error.
            var choice = OptimizationForm.ShowTaskDialogWithOwner(

            Resources.strings.ResourceManager.GetString("_STR_Salvare_il_report_tool_maintitle"),
            Resources.strings.ResourceManager.GetString("_STR_Salvare_il_report_tool_message"),
            new string[] {
                Resources.strings.ResourceManager.GetString("_STR_Si") ,
                Resources.strings.ResourceManager.GetString("_STR_No") ,
                Resources.strings.ResourceManager.GetString("_STR_Annulla") }
            ,
            form,
           "management", "",
           false, "tutorial2", 390,
           440);

            // Starts from CancellaRichiesta so that any code other than 100 or 101 means cancel.
            // For example, a returned 102 matches neither check below and leaves this value
            // unchanged.
            beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuChiusuraReport_ReturnValues val =
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta;

            // The two checks test different values, so at most one of them can change the result.
            if (choice == 100)
                val =
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
            if (choice == 101)
                val =
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuChiusuraReport_ReturnValues.No_ChiudiLlReportSubitoeNONSalvareIlReportCorrente;

            return val;

        }

        /// <summary>
        /// Shows the same title, message and buttons as the close-report question, but maps the
        /// answer onto this method's own return enum.
        /// </summary>
        public beeOptimizer.ResultAnalyzer.MostraRichiestaSalvataggioSuReportAperto_ReturnValues
        RichiestaSalvataggioSuReportAperto(string Title, 
                                       string Message, 
                                       beeOptimizer.ResultAnalyzer.ImageType ImageType, 
                                       System.Windows.Forms.IWin32Window form)
        {
            var choice = OptimizationForm.ShowTaskDialogWithOwner(

           Resources.strings.ResourceManager.GetString("_STR_Salvare_il_report_tool_maintitle"),
           Resources.strings.ResourceManager.GetString("_STR_Salvare_il_report_tool_message"),
           new string[] {
                Resources.strings.ResourceManager.GetString("_STR_Si") ,
                Resources.strings.ResourceManager.GetString("_STR_No") ,
                Resources.strings.ResourceManager.GetString("_STR_Annulla") }
           ,
           form,
          "management", "",
          false, "tutorial2", 267,
          309);

            // Any code other than 100 or 101 leaves CancellaRichiesta, as in the close-report
            // method.
            beeOptimizer.ResultAnalyzer.MostraRichiestaSalvataggioSuReportAperto_ReturnValues val =
                beeOptimizer.ResultAnalyzer.MostraRichiestaSalvataggioSuReportAperto_ReturnValues.CancellaRichiesta;

            if (choice == 100)
                val =
                beeOptimizer.ResultAnalyzer.MostraRichiestaSalvataggioSuReportAperto_ReturnValues.SalvaPrimaDiChiudere;
            if (choice == 101)
                val =
                beeOptimizer.ResultAnalyzer.MostraRichiestaSalvataggioSuReportAperto_ReturnValues.ChiudiSubito;

            return val;
 
        }

        /// <summary>
        /// Asks, before a new report is opened, whether to save the current one, using its own
        /// resource keys for the title and message.
        /// </summary>
        public beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues
        RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, 
                                                   string Message, 
                                                   beeOptimizer.ResultAnalyzer.ImageType ImageType, 
                                                   System.Windows.Forms.IWin32Window form)
        {
            // Offers the same three labels, Si, No and Annulla, as the other three-way questions.
            var choice = OptimizationForm.ShowTaskDialogWithOwner(

            Resources.strings.ResourceManager.GetString("_STR_Apertura_audit_tool_maintitle"),
            Resources.strings.ResourceManager.GetString("_STR_Apertura_audit_tool_message"),
            new string[] {
                Resources.strings.ResourceManager.GetString("_STR_Si") ,
                Resources.strings.ResourceManager.GetString("_STR_No") ,
                Resources.strings.ResourceManager.GetString("_STR_Annulla") }
            ,
            form,
           "tutorial4", "",
           false, "search_help", 54,
           8);
            // Defaults to cancel, so only 100 saves the current report and only 101 opens the new
            // report without saving.
            beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues val = 
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta;

            if (choice == 100)
                val=
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.OK_SalvaIlReportCorrente;
            if (choice == 101)
                val=
                beeOptimizer.ResultAnalyzer.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.No_ApriIlNuovoReporteNONSalvareIlReportAttuale;

            // The caller gets one of three enum values and never the raw dialog code.
            return val;
 

        }



    }
}
