/*
 * Wraps a string in a holder object and gathers static helpers that each guard one property read,
 * property write or call on a chart, grid, gauge, feed or control object. Every helper does its
 * work only when its two key arguments, combined with XOR, equal a constant fixed in that helper.
 * If they don't, setters and void calls do nothing and getters return a fallback value. The nested
 * class only groups references to a parameters object and the controls shown with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeedUI;
using DevComponents.Instrumentation;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;


namespace App.Charting
{
  internal sealed class TextWrapper
  {
    private HeikinAshiStyleEditor.TextHolder textHolder;

    /// <summary>
    /// The holder is created here and never replaced by the shown code, so Text() always returns
    /// this constructor argument.
    /// </summary>
    public TextWrapper(string text)
    {
      textHolder = new HeikinAshiStyleEditor.TextHolder();
      textHolder.StoredText = text;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Text()
    {
      return textHolder.StoredText;
    }

    public override string ToString()
    {
      // Passes the stored text and two fixed integers to GetFileBaseName, so the result depends
      // wholly on that method.
      return miraFen.Resources.DataManager.GetFileBaseName<string>(Text(), 727, 744);
    }

    static TextWrapper()
    {
      // Runs once, before the type's first use, so resource registration happens before ToString
      // or any helper can run.
      miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
    }

    internal static void SetComboBoxStyle<T0>(T0 comboBox, ComboBoxStyle style, int key1, int key2) where T0 : System.Windows.Forms.ComboBox
    {
      // Example: key1 = 100 and key2 = 13 give 100 ^ 13 = 105, so the style is applied. Any other
      // pair leaves the combo box unchanged.
      if ((key1 ^ key2) - 105 == 0)
      {
        comboBox.DropDownStyle = style;
      }
    }

    internal static ExpressionColors GetFilterExprColors<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
    {
      object result = null;
      if ((key1 ^ key2) - 40 == 0)
      {
        result = grid.FilterExprColors;
      }
      // The as cast yields null when the keys don't match or the property value isn't an
      // ExpressionColors.
      return result as ExpressionColors;
    }

    internal static double GetPointsBoxSize<T0>(T0 parameters, int key1, short key2) where T0 : PointAndFigureParameters
    {
      // This constant, not zero, is returned when the keys don't match. Callers can't tell it
      // apart from a real box size of the same value.
      double result = 0.5308222594330639;
      if ((key1 ^ key2) - 73 == 0)
      {
        result = parameters.PointsBoxSize;
      }
      return result;
    }

    internal static D2DColor GetUpOutlineColor<T0>(T0 parameters, short key1, int key2) where T0 : HeikinAshiParameters
    {
      // default(D2DColor) is the fallback when the keys don't match, so a wrong key pair reads as
      // an all-default color.
      D2DColor result = default(D2DColor);
      if ((key1 ^ key2) - 25 == 0)
      {
        result = parameters.UpOutlineColor;
      }
      return result;
    }

    internal static void StopHistory(Guid contextId, char key1, char key2)
    {
      if ((key2 ^ key1) - 73 == 0)
      {
        DataFeed.HistoryContextManager.Stop(contextId);
      }
    }

    internal static object GetLineStudyParam2<T0, T1>(T0 chart, T1 key, int index, short key1, int key2) where T0 : StockChartControl where T1 : class
    {
      object result = null;
      if ((key2 ^ key1) - 110 == 0)
      {
        // The key must be a string or null. Any other non-null object makes this cast throw
        // InvalidCastException.
        result = chart.GetLineStudyParam((string)(object)key, index);
      }
      return result;
    }

    internal static bool EndsWithText<T0, T1>(T0 text, T1 suffix, int key1, char key2) where T0 : class where T1 : class
    {
      bool result = false;
      if ((key1 ^ key2) - 39 == 0)
      {
        // Both arguments must be strings. A null text throws NullReferenceException and a null
        // suffix makes EndsWith throw ArgumentNullException.
        result = ((string)(object)text).EndsWith((string)(object)suffix);
      }
      return result;
    }

    internal static void UpdateAffectedBars<T0>(T0 chart, int affectedBars, int key1, int key2) where T0 : StockChartControl
    {
      if ((key1 ^ key2) - 30 == 0)
      {
        chart.UpdateByAffectedBars(affectedBars);
      }
    }

    internal static bool NotifyPrice<T0>(T0 line, double price, char key1, short key2) where T0 : miraFen.ChartHLine
    {
      bool result = false;
      if ((key1 ^ key2) - 114 == 0)
      {
        result = line.NotifyPrice(price);
      }
      return result;
    }

    internal static void SetBackgroundImage<T0, T1>(T1 control, T0 image, int key1, short key2) where T0 : D2DBitmap where T1 : D2DControl
    {
      if ((key1 ^ key2) - 27 == 0)
      {
        control.BackgroundImage = image;
      }
    }

    internal static int GetPeriodicity(DataFeed.Periodicity periodicity, int interval, char key1, char key2)
    {
      int result = 0;
      if ((key1 ^ key2) - 79 == 0)
      {
        result = DataFeed.ChartSelection.GetPeriodicity(periodicity, interval);
      }
      return result;
    }

    internal static void SetPricePopupSide<T0>(T0 book, DataFeedUI.TextBoxPriceControl.PopupSide side, char key1, char key2) where T0 : DataFeed.CtlBaseBook
    {
      if ((key1 ^ key2) - 29 == 0)
      {
        book.PricePopupSide = side;
      }
    }

    internal static Size GetControlSize<T0>(T0 control, short key1, short key2) where T0 : Control
    {
      Size result = default(Size);
      if ((key2 ^ key1) - 117 == 0)
      {
        result = control.Size;
      }
      return result;
    }

    internal static void SetGaugeValue<T0>(T0 label, double value, short key1, short key2) where T0 : GaugeCustomLabel
    {
      if ((key1 ^ key2) - 65 == 0)
      {
        label.Value = value;
      }
    }

    internal static TickMarkLayout GetTickMarkLayout<T0>(T0 tickMark, int key1, int key2) where T0 : GaugeTickMarkBase
    {
      object result = null;
      if ((key1 ^ key2) - 27 == 0)
      {
        result = tickMark.Layout;
      }
      // Null is returned both on a key mismatch and when Layout is not a TickMarkLayout.
      return result as TickMarkLayout;
    }

    /// <summary>
    /// Plain field container with no logic. Whoever creates it must fill every field, because
    /// nothing here sets them.
    /// </summary>
    internal sealed class VolumeByPriceControls
    {
      internal VolumeByPriceParameters VolumeParams;
      internal PanelEx UpperPanel;
      internal Label TitleLabel;
      internal Label ValueLabel;
      internal Label MinLabel;
      internal Label MaxLabel;
      internal ComboBoxEx StyleCombo;
      internal ColorPickerButton ColorButton;
      internal Label StatusLabel;
    }
  }
}
