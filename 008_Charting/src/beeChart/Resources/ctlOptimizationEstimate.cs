using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

#nullable disable
namespace beeChart.Resources
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  internal sealed partial class ctlOptimizationEstimate
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;
    internal static byte[] EstimateBytes;

    internal ctlOptimizationEstimate()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("beeChart.Resources.ctlOptimizationEstimate", Charting.ChartSettingsPanel.GetTypeAssembly<Type>(typeof (ctlOptimizationEstimate), 352, 314));
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => resourceCulture;
      set => resourceCulture = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static string GetText()
    {
      return frmOptimizeParameter.LookupResourceString<string, ResourceManager, CultureInfo>(ctlOptimizationEstimate.ResourceManager, frmOrderCancelOrder.DecodeString(771366041, 4, 14), ctlOptimizationEstimate.resourceCulture, 'Q', '\t');
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static string GetMessage()
    {
      return frmOptimizeParameter.LookupResourceString<string, ResourceManager, CultureInfo>(ctlOptimizationEstimate.ResourceManager, frmOrderCancelOrder.DecodeString(771366045, 8, 28), ctlOptimizationEstimate.resourceCulture, '˃', 'ʛ');
    }

    /// <summary>
    /// Resource texts callers name in this class; the resources are not in the source, so they are empty.
    /// </summary>
    internal static string lblEstimatedTime_Text => string.Empty;

    internal static string lblName_Text => string.Empty;
  }
}
