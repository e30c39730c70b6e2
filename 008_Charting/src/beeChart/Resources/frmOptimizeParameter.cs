using System.ComponentModel;
using System.Globalization;

namespace beeChart.Resources
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class frmOptimizeParameter
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal frmOptimizeParameter()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("beeChart.Resources.frmOptimizeParameter", typeof(frmOptimizeParameter).Assembly);
                }
                return resourceMan;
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

        internal static string GetLocalizedText()
        {
            return ResourceManager.GetString(frmOrderCancelOrder.DecodeString(771366017, 4, 11), resourceCulture);
        }

        internal static string GetCachedText()
        {
            return ResourceManager.GetString(frmOrderCancelOrder.DecodeString(771366872, 4, 0), resourceCulture);
        }

        internal static string GetLabelText()
        {
            return ResourceManager.GetString(global::Charting.ControllerSelectionForm.LookupString('×', 5, 1681117341), resourceCulture);
        }
    }
}
