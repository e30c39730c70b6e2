namespace brameDor.Resources.UserControls;

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using App.Ribbon;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
internal sealed partial class DataManager
{
    private static System.Resources.ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [SecuritySafeCritical]
    static DataManager()
    {
        frmDataLogin.HookResourceResolve();
    }

    internal DataManager()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
                resourceMan = new System.Resources.ResourceManager(
                    "brameDor.Resources.UserControls.DataManager",
                    RibbonNewsReader.GetAssembly<Type>(typeof(DataManager), 963, 966));

            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    internal static string GetLocalizedText() =>
        RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, CultureInfo,
            string>(ResourceManager, DataFeedGridForm.DecryptString(28, 470646713, 8, 'Î'), resourceCulture, 105, 104);

    internal static string GetLocalizedLabel() =>
        RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, CultureInfo,
            string>(ResourceManager, RibbonNew.DecodeString(15, null, 6, 1391151931), resourceCulture, 830, 831);

    internal static string GetLocalizedCaption() =>
        RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, CultureInfo,
            string>(ResourceManager, frmUIPreview.DecodeString(13, 7, 8, 1081817609), resourceCulture, 536, 537);

    internal static string GetLocalizedMessage() =>
        RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, CultureInfo,
            string>(ResourceManager, DataFeedGridForm.DecryptString(15, 470646638, 4, '½'), resourceCulture, 188, 189);
}
