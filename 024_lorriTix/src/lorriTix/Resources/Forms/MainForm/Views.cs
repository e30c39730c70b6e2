using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;

namespace lorriTix.Resources.Forms.MainForm
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class Views
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal Views()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Resources
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("lorriTix.Resources.Forms.MainForm.Views", typeof(Views).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string GetCaptionText()
        {
            return Resources.GetString("WrongLength", resourceCulture);
        }

        internal static string GetHeaderText()
        {
            return Resources.GetString("LookForCombinations", resourceCulture);
        }

        internal static string GetFooterText()
        {
            return Resources.GetString("CandidatesSelection", resourceCulture);
        }

        internal static string GetSymbolText()
        {
            return Resources.GetString("ResetAssets", resourceCulture);
        }

        internal static string GetMessageText()
        {
            return Resources.GetString(global::lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542937152), resourceCulture);
        }

        internal static string GetPromptText()
        {
            return Resources.GetString(App.Charting.PairChartControl.DecodeString(5, 34843539, 9, typeof(ctlCointegrationResult.CalculateState)), resourceCulture);
        }

        internal static string GetNoticeText()
        {
            return Resources.GetString(global::lorriTix.Resources.Classes.Filters.DecodeString(3, 'ð', 1780460815, 3), resourceCulture);
        }

        internal static string GetDetailText()
        {
            return Resources.GetString(App.Charting.SpreadUtilities.GetCachedString(null, 0, 1529762904), resourceCulture);
        }

        internal static string GetWarningText()
        {
            return Resources.GetString(Common.DecodeString(null, null, 1098416121, 5), resourceCulture);
        }

        internal static string GetTooltipText()
        {
            return Resources.GetString(ctlSpreadViewTechnical.DecodeString(2, 6, 1381633393, null), resourceCulture);
        }

        internal static string GetLegendText()
        {
            return Resources.GetString(global::lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 18, null, 1323793401), resourceCulture);
        }

        internal static string GetAxisText()
        {
            return Resources.GetString(global::lorriTix.Resources.Classes.Filters.DecodeCachedString(2, 28, null, 1323793392), resourceCulture);
        }

        internal static string GetDialogText()
        {
            return Resources.GetString(frmSpreadSymbols.DecodeSymbolKey(typeof(global::lorriTix.Properties.Resources), 54064308, null, 6), resourceCulture);
        }

        internal static string GetButtonText()
        {
            return Resources.GetString(App.Charting.PairChartControl.DecodeString(6, 34843588, 11, typeof(Scanner_it)), resourceCulture);
        }
    }
}
