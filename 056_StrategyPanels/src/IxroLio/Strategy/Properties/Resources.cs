using System.Globalization;
using System.Resources;

namespace IxroLio.Strategy.Properties
{
    /// <summary>
    /// The assembly's resource strings (the accessors the built files read). Its .resx is not in the source: the
    /// empty one stands for it, so each text is null and captions stay empty.
    /// </summary>
    internal partial class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("IxroLio.Strategy.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string FRM_ADD_OTC_VANILLA_OPTION_TITLE => ResourceManager.GetString(nameof(FRM_ADD_OTC_VANILLA_OPTION_TITLE), resourceCulture);

        internal static string FRM_ADD_OTC_VANILLA_OPTION_TITLE_CHECK => ResourceManager.GetString(nameof(FRM_ADD_OTC_VANILLA_OPTION_TITLE_CHECK), resourceCulture);
    }
}
