using System.ComponentModel;
using System.Globalization;

namespace beeChart.Resources
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmOptimizeParameter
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

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string Ⴃ(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string ႨႳ(object unused, int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string ႳႼ()
        {
            return string.Empty;
        }

        internal static string ႣႰ()
        {
            return string.Empty;
        }

        internal static string DecodeName(object unused, int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string ႥႠ()
        {
            return string.Empty;
        }

        internal static string ႥႳ()
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, string unused, int salt, char key)
        {
            return string.Empty;
        }

        internal static string DecodeString(object unused, int id, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeText(int id, int salt, int length)
        {
            return string.Empty;
        }

        /// <summary>
        /// Reads the named text from the given resources in the given culture.
        /// </summary>
        internal static string LookupResourceString<T0, T1, T2>(T1 manager, T0 name, T2 culture, char key, char salt) where T0 : class where T1 : global::System.Resources.ResourceManager where T2 : global::System.Globalization.CultureInfo
        {
            return manager.GetString(name as string, culture);
        }

        internal static System.Windows.Forms.TableLayoutControlCollection GetControls<T0>(T0 panel, int key1, char key2) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static void SetMousePointer<T0>(T0 chart, STOCKCHARTXLib.MousePointer pointer, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.MousePointer = pointer;
        }
    }
}
