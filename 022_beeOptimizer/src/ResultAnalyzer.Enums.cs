/*
 * Declares, nested inside ResultAnalyzer, a dialog-manager interface and the enums it uses: each
 * of its four methods takes a title, a message, an ImageType and an owner window. Three of the
 * methods return their own answer enum, and the fourth returns a bool.
 */
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using beeOptimizer;
using beeOptimizer.My;
using beeOptimizer.My.Resources;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using Nevron.Chart;
using DataFeed;
using DevComponents.DotNetBar;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {

        /// <summary>
        /// Every member has the same parameter list, and the IWin32Window argument is the owner
        /// window for the prompt.
        /// </summary>
        public interface IDialogManager
        {
            MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string Title, string Message, ImageType ImageType, System.Windows.Forms.IWin32Window form);
            RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string Title, string Message, ImageType ImageType, System.Windows.Forms.IWin32Window form);
            RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string Title, string Message, ImageType ImageType, System.Windows.Forms.IWin32Window form);
            bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string Title, string Message, ImageType ImageType, System.Windows.Forms.IWin32Window form);
        }

        /// <summary>
        /// The numbering starts at 1, so a default ImageType value of zero matches no named member.
        /// </summary>
        public enum ImageType
        {
            Question = 1,
            Errore = 2,
            Exclamation = 3
        }

        /// <summary>
        /// The three answer enums all use the codes 100, 101 and 102 in that order, and 102 is
        /// always CancellaRichiesta. A zero default matches none of their members.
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
    }
}
