/*
 * A sealed attribute that holds a byte array, plus a set of static generic helpers. Each helper
 * does exactly one thing: it reads a property, sets a property or calls a method on an argument
 * whose type comes from the charting, UI, market-data or portfolio libraries. The static
 * constructor calls SimulationOptions.RegisterResourceResolver before any of these helpers can
 * run. Most helpers ignore their numeric arguments, and only SetSuperTabCloseOptions uses them to
 * choose what to do.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
  [Marker]
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
  internal sealed partial class PayloadAttribute : Attribute
  {
    /// <summary>
    /// Set only by the constructor, so the array reference is fixed after construction, but its
    /// elements can still be changed.
    /// </summary>
    public readonly byte[] Payload;

    public PayloadAttribute(byte[] payload)
    {
      // Keeps the reference to the caller's array, so later changes the caller makes to that array
      // show up here; null is stored as given.
      this.Payload = payload;
    }

    [System.Security.SecuritySafeCritical]
    static PayloadAttribute()
    {
      SimulationOptions.RegisterResourceResolver();
    }

    [System.Security.SecuritySafeCritical]
    internal static string GetAssemblyLocation<T>(T assembly, int key, int salt) where T : Assembly
    {
      return assembly.Location;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetTitleText<T, T1>(T titleStyle, T1 text, short key, int salt) where T : Nevron.Chart.NScaleTitleStyle where T1 : class
    {
      // The class-constrained argument is cast to string through object, so a non-string object
      // throws InvalidCastException, while null is assigned as null.
      titleStyle.Text = (string)(object)text;
    }

    [System.Security.SecuritySafeCritical]
    internal static Font GetFont<T>(T fontData, int key, short salt) where T : beeUI.FontData
    {
      // The result is cast to Font through object, so any other returned type throws instead of
      // converting.
      return (Font)(object)fontData.GetFont();
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetItemName<T, T1>(T1 item, T name, short key, short salt) where T : class where T1 : DevComponents.DotNetBar.BaseItem
    {
      // Uses the same cast through object as SetTitleText: a non-string name throws, and null
      // clears the name.
      item.Name = (string)(object)name;
    }

    [System.Security.SecuritySafeCritical]
    internal static Color GetBackgroundTopColor<T>(T settings, short key, int salt) where T : PortfolioViewMarginsPieChartSettings
    {
      return settings.BackgroundTopColor;
    }

    [System.Security.SecuritySafeCritical]
    internal static Axis GetAxisY<T>(T chartArea, int key, char salt) where T : ChartArea
    {
      return chartArea.AxisY;
    }

    [System.Security.SecuritySafeCritical]
    internal static int GetBorderWidth<T>(T properties, int key, short salt) where T : DataPointCustomProperties
    {
      return properties.BorderWidth;
    }

    [System.Security.SecuritySafeCritical]
    internal static double GetLotSize<T>(T security, short key, short salt) where T : galdaLio.Security
    {
      return security.LotSize;
    }

    [System.Security.SecuritySafeCritical]
    internal static int GetLeft(ref Rectangle rectangle, int key, short salt)
    {
      return rectangle.Left;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetControlMargin<T>(T control, System.Windows.Forms.Padding margin, char key, short salt) where T : Control
    {
      control.Margin = margin;
    }

    [System.Security.SecuritySafeCritical]
    internal static double GetNonHedgeAtNow<T>(T data, int key, char salt) where T : PortfolioHedgeHistoryData
    {
      return data.NonHedgeAtNow;
    }

    [System.Security.SecuritySafeCritical]
    internal static string GetAxisLabel<T>(T properties, int key, char salt) where T : DataPointCustomProperties
    {
      return properties.AxisLabel;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetToolStripItemText<T, T1>(T1 item, T text, char key, char salt) where T : class where T1 : ToolStripItem
    {
      // A text argument that is not a string throws InvalidCastException, and null is assigned as
      // null.
      item.Text = (string)(object)text;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetSuperTabCloseOptions<T>(T tabControl, bool value, short key, int salt) where T : DevComponents.DotNetBar.SuperTabControl
    {
      // The XOR of salt and key picks the property to set. For example, salt 5 with key 4 gives 1
      // and sets AutoCloseTabs, and salt 3 with key 3 gives 0 and sets
      // CloseButtonOnTabsAlwaysDisplayed. Any other result leaves the control unchanged.
      switch (salt ^ key)
      {
        case 0:
          tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
          break;
        case 1:
          tabControl.AutoCloseTabs = value;
          break;
      }
    }

    [System.Security.SecuritySafeCritical]
    internal static double GetRealizedThetaAssetCurrency<T>(T context, char key, char salt) where T : StrategyContext
    {
      return context.RealizedTheta_AssetCurrency;
    }

    [System.Security.SecuritySafeCritical]
    internal static Color GetPositiveValuesColor<T>(T settings, short key, char salt) where T : PortfolioViewGreeksSettings
    {
      return settings.PositiveValuesColor;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetOptionPaymentForeignDomestic<T>(T security, FXPaymentForeignDomesticEnum value, char key, int salt) where T : galdaLio.Security
    {
      security.OptionPaymentForeignDomestic = value;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetGridColor<T>(T settings, Color color, int key, int salt) where T : PortfolioViewHedgeHistoryDataSettings
    {
      settings.GridColor = color;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetBackgroundColorBottom<T>(T template, Color color, short key, short salt) where T : PayoffChartTemplate
    {
      template.BackgroundColorBottom = color;
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.Editors.InputButtonSettings GetButtonCustom2<T>(T control, char key, short salt) where T : DevComponents.Editors.VisualControlBase
    {
      return control.ButtonCustom2;
    }

    [System.Security.SecuritySafeCritical]
    internal static elbeRen.FXVolatilityTermStructure GetVolatilityTermStructure<T>(T name, bool create, char key, short salt) where T : class
    {
      // Hands the name, cast to string, and the create flag straight to GetInstance, and returns
      // whatever that lookup gives back.
      return elbeRen.FXVolatilityTermStructure.GetInstance((string)(object)name, create);
    }

    [System.Security.SecuritySafeCritical]
    internal static DataFeed.BarInterface GetBarItem<T>(T series, int index, int key, char salt) where T : DataFeed.BarSerieInterface
    {
      // The as cast returns null, rather than throwing, when the item at index does not implement
      // BarInterface, so callers must check the result for null.
      return (object)series.GetItem(index) as DataFeed.BarInterface;
    }

    [System.Security.SecuritySafeCritical]
    internal static void HideSuperTooltip<T>(T tooltip, char key, char salt) where T : DevComponents.DotNetBar.SuperTooltip
    {
      // Forwards the call to the tooltip's HideTooltip method with nothing added.
      tooltip.HideTooltip();
    }
  }
}
