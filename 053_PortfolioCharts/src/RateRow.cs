/*
 * Holds one rate entry (ticker, label, description, name and ratio) and converts it to and from
 * DbBloombergRatesData, with the ticker and name kept inside a TextPair rather than in fields of
 * their own. CopyFrom fills the row from a record and ToData builds a new record back, mapping
 * label to CheapestToDelivery and defaulting the ratio to 1.0 on both paths. Alongside it sit
 * static helpers that each set or read one property on a chart, grid, progress bar, REST request
 * or settings object; three of them pick their target by XORing two integer keys. Two nested
 * classes only hold references to controls and data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.BloombergImport;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using RestSharp;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
  internal sealed class RateRow
  {
    private string label;
    private string description;
    private double ratio;
    /// <summary>
    /// Backs two values at once: GetTicker/SetTicker use its Title and GetName/SetName use its
    /// Description, so replacing this object changes both the ticker and the name.
    /// </summary>
    private PortfolioTabsControl.TextPair textPair = new PortfolioTabsControl.TextPair();

    [SpecialName]
    public string GetTicker()
    {
      return this.textPair.Title;
    }

    [SpecialName]
    public void SetTicker(string m)
    {
      this.textPair.Title = m;
    }

    [SpecialName]
    public string GetLabel()
    {
      return this.label;
    }

    [SpecialName]
    public void SetLabel(string m)
    {
      this.label = m;
    }

    [SpecialName]
    public string GetDescription()
    {
      return this.description;
    }

    [SpecialName]
    public void SetDescription(string m)
    {
      this.description = m;
    }

    [SpecialName]
    public string GetName()
    {
      return this.textPair.Description;
    }

    [SpecialName]
    public void SetName(string m)
    {
      this.textPair.Description = m;
    }

    [SpecialName]
    public double GetRatio()
    {
      return this.ratio;
    }

    [SpecialName]
    public void SetRatio(double m)
    {
      this.ratio = m;
    }

    public RateRow()
    {
      // Every text value starts as an empty string rather than null, and the ratio starts at 1.0,
      // the same fallback CopyFrom uses when the record has no ratio.
      string empty = string.Empty;
      this.SetName(empty);
      this.SetDescription(empty);
      this.SetLabel(empty);
      this.SetTicker(empty);
      this.SetRatio(1.0);
    }

    /// <summary>
    /// A null record returns at once and leaves the row as it was. The ticker is only overwritten
    /// when copyTicker is true, so with the default the row keeps its current ticker and takes
    /// every other value from the record.
    /// </summary>
    public void CopyFrom(DbBloombergRatesData data, bool copyTicker = false)
    {
      if (data == null)
        return;
      if (copyTicker)
        this.SetTicker(PortfolioHistoryForm.GetFileNameWithoutExtension<DbBloombergRatesData>(data, 871, '̮'));
      this.SetLabel(data.CheapestToDelivery);
      this.SetDescription(data.Description);
      this.SetName(data.Name);
      // A record whose Ratio has no value yields 1.0, so a row never holds an undefined ratio.
      this.SetRatio(data.Ratio.HasValue ? data.Ratio.Value : 1.0);
    }

    /// <summary>
    /// Always builds a new record. Ratio is always set, so the record never carries a null ratio,
    /// and Ticker is written even when CopyFrom skipped it, which returns the row's older ticker.
    /// </summary>
    public DbBloombergRatesData ToData()
    {
      DbBloombergRatesData bloombergRatesData = new DbBloombergRatesData();
      bloombergRatesData.Name = this.GetName();
      bloombergRatesData.Description = this.GetDescription();
      bloombergRatesData.CheapestToDelivery = this.GetLabel();
      bloombergRatesData.Ratio = new double?(this.GetRatio());
      bloombergRatesData.Ticker = this.GetTicker();
      return bloombergRatesData;
    }

    /// <summary>
    /// Builds five lines, each a prefix from a resource lookup followed by one value, in the order
    /// ticker, label, description, name, ratio; the ratio line has no trailing newline.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder1 = new StringBuilder();
      StringBuilder stringBuilder2 = stringBuilder1.Append(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(16, 4, 456479621)).Append(this.GetTicker());
      stringBuilder2.AppendLine();
      StringBuilder stringBuilder3 = stringBuilder1.Append(TextDecoder.LookupString(1020529427, 15, 5)).Append(this.GetLabel());
      stringBuilder3.AppendLine();
      StringBuilder stringBuilder4 = stringBuilder1.Append(ChartPartControl3.DecodeString(3, typeof (PortfolioSettingsForm), typeof (GridPartControl.ActionHandler), 1105045134)).Append(this.GetDescription());
      stringBuilder4.AppendLine();
      stringBuilder1.Append(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(5, 1271193296, null, typeof (IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType))).Append(this.GetName()).AppendLine();
      // The ratio is formatted with the invariant culture, so the decimal separator does not
      // change with the machine's regional settings.
      stringBuilder1.Append(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409151, 13, 0)).Append(this.GetRatio().ToString(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713410007, 15, 0), System.Globalization.CultureInfo.InvariantCulture));
      return stringBuilder1.ToString();
    }

    /// <summary>
    /// Runs once, before the first instance is created or any static helper below is called, so the
    /// resource resolver is registered before ToString needs its lookups.
    /// </summary>
    static RateRow()
    {
      SimulationOptions.RegisterResourceResolver();
    }

    internal static void SetGridAutoSize<T0>(T0 panel, ColumnAutoSizeMode mode, char key1, char key2) where T0 : GridPanel
    {
      panel.ColumnAutoSizeMode = mode;
    }

    internal static void SetProgressMaximum<T0>(T0 progressBar, int maximum, short key1, int key2) where T0 : ProgressBarX
    {
      progressBar.Maximum = maximum;
    }

    internal static int MaxOf(int first, int second, int key1, char key2)
    {
      return Math.Max(first, second);
    }

    internal static void AddToolStripItems<T0>(T0 items, ToolStripItem[] newItems, int key1, char key2) where T0 : ToolStripItemCollection
    {
      items.AddRange(newItems);
    }

    internal static void SetDataPointLabelBackColor<T0>(T0 properties, Color color, char key1, short key2) where T0 : DataPointCustomProperties
    {
      properties.LabelBackColor = color;
    }

    internal static void SetChartAreaAlignment<T0>(T0 chartArea, AreaAlignmentStyles style, short key1, int key2) where T0 : ChartArea
    {
      chartArea.AlignmentStyle = style;
    }

    internal static void SetMarkerStyle<T0>(T0 properties, MarkerStyle style, int key1, short key2) where T0 : DataPointCustomProperties
    {
      properties.MarkerStyle = style;
    }

    internal static Color ResolveColor(int key1, int key2)
    {
      // The two keys are XORed and offset by 13. For example key1 = 12 and key2 = 2 give 14, minus
      // 13 is 1, which returns Navy; any result outside 0 to 2 gives Color.Empty.
      switch ((key1 ^ key2) - 13)
      {
        case 0:
          return Color.Yellow;
        case 1:
          return Color.Navy;
        case 2:
          return Color.DarkRed;
        default:
          return Color.Empty;
      }
    }

    internal static void SetDisplayMember<T0, T1>(T1 listControl, T0 member, char key1, char key2) where T0 : class where T1 : ListControl
    {
      // The as cast yields null for any member that is not a string, which clears the display
      // member instead of throwing.
      listControl.DisplayMember = member as string;
    }

    internal static double ReadHedgeAtNow<T0>(T0 history, int key1, char key2) where T0 : PortfolioHedgeHistoryData
    {
      return history.HedgeAtNow;
    }

    internal static Color ResolveGreeksColor<T0>(T0 settings, short key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings
    {
      // Same scheme with an offset of 113: key1 = 112 and key2 = 2 give 114, so case 1 returns the
      // grid colour, while key1 = 113 and key2 = 1 give 112, so -1 returns Color.Empty.
      switch ((key2 ^ key1) - 113)
      {
        case 0:
          return settings.BackgroundBottomColor;
        case 1:
          return settings.GridColor;
        case 2:
          return settings.DeltaColor;
        default:
          return Color.Empty;
      }
    }

    internal static double ReadCurrentValue<T0>(T0 cell, int key1, char key2) where T0 : CurrencyGridCell
    {
      return cell.GetCurrentValue();
    }

    internal static void SetBreakDownForeColor<T0>(T0 settings, Color color, int key1, short key2) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings
    {
      // With an offset of 39, a result of 0 sets the bottom background colour and 1 sets the
      // foreground colour; for example key1 = 39 and key2 = 0 give 0. Any other result leaves the
      // settings untouched.
      switch ((key2 ^ key1) - 39)
      {
        case 0:
          settings.BackgroundBottomColor = color;
          break;
        case 1:
          settings.ForegroundColor = color;
          break;
      }
    }

    internal static void SetRequestFormat<T0>(T0 request, DataFormat format, short key1, int key2) where T0 : RestRequest
    {
      request.RequestFormat = format;
    }

    internal static void WriteStream<T0, T1>(T1 writer, T0 stream, char key1, char key2) where T0 : MemoryStream where T1 : BinaryWriter
    {
      // Hands the whole stream to LoadSave.Write, which decides how it is written through the
      // writer.
      LoadSave.Write(writer, stream);
    }

    /// <summary>
    /// Holds references to a colour settings layout: eight labels, six colour pickers and two
    /// integer inputs, with no behaviour of its own.
    /// </summary>
    internal sealed class ColorSettingsControls
    {
      internal IContainer components;
      internal System.Windows.Forms.Label label1;
      internal System.Windows.Forms.Label label2;
      internal System.Windows.Forms.Label label3;
      internal System.Windows.Forms.Label label4;
      internal System.Windows.Forms.Label label5;
      internal System.Windows.Forms.Label label6;
      internal System.Windows.Forms.Label label7;
      internal System.Windows.Forms.Label label8;
      internal ColorPickerButton colorPicker1;
      internal ColorPickerButton colorPicker2;
      internal ColorPickerButton colorPicker3;
      internal ColorPickerButton colorPicker4;
      internal ColorPickerButton colorPicker5;
      internal ColorPickerButton colorPicker6;
      internal IntegerInput integerInput1;
      internal IntegerInput integerInput2;
    }

    /// <summary>
    /// Groups the portfolio data, the settings panel, the colour settings control and the tab
    /// control with its seven tab items and panels. It only stores references, so whatever creates
    /// it must assign them.
    /// </summary>
    internal sealed class SettingsTabControls
    {
      internal PortfolioData portfolioData;
      internal PortfolioSettingsPanel2 settingsPanel;
      internal ColorSettingsControl colorSettingsControl;
      internal IContainer components;
      internal beeTableLayoutPanel tableLayoutPanel;
      internal SuperTabControl tabControl;
      internal SuperTabItem tabItem1;
      internal ButtonX button1;
      internal SuperTabControlPanel tabPanel1;
      internal SuperTabControlPanel tabPanel2;
      internal SuperTabItem tabItem2;
      internal SuperTabControlPanel tabPanel3;
      internal SuperTabItem tabItem3;
      internal SuperTabControlPanel tabPanel4;
      internal SuperTabControlPanel tabPanel5;
      internal SuperTabItem tabItem4;
      internal ButtonX button2;
      internal SuperTabItem tabItem5;
      internal SuperTabControlPanel tabPanel6;
      internal SuperTabItem tabItem6;
      internal SuperTabControlPanel tabPanel7;
      internal SuperTabItem tabItem7;
      internal PanelEx panelEx;
    }
  }
}
