/*
 * Holds thin static helpers that read or set one property on a control, chart, slider, tab control
 * or resolve-event argument, or open a save dialog. It also holds two nested classes.
 * SeriesUpdater gives a loaded bar series to its owning TPOChart. If the series holds at least
 * three distinct dates as mapped by CopyDate, LoadSeriesData fills the profile and queues
 * UpdateAxisRanges on the owner's UI thread. Otherwise it stops history loading and shows a status
 * message. PickerPanelControls only groups control references for a colour-picker panel.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using velroLio.Resources;
using App.Formatting;
using DataFeed;

namespace velroLio
{
  public partial class TPOChart : UserControl
  {
    internal static Cursor GetDefaultCursor(char key, short salt)
    {
      return Cursors.Default;
    }

    internal static int GetRectangleWidth(ref Rectangle rectangle, char key, int salt)
    {
      return rectangle.Width;
    }

    internal static string ShowSaveDialog<TFirst, TSecond, TThird>(TFirst first, TSecond second, TThird third, char key, char salt)
      where TFirst : class
      where TSecond : class
      where TThird : class
    {
      // The `as string` casts turn any non-string argument into null before it reaches
      // Globals.SaveDialog.
      return Globals.SaveDialog(first as string, second as string, third as string);
    }

    internal static void SetAutoRefresh<TChart>(TChart chartControl, bool value, short key, int salt) where TChart : NChartControl
    {
      chartControl.AutoRefresh = value;
    }

    internal static void SetTabIndex<TControl>(TControl control, int value, short key, char salt) where TControl : Control
    {
      control.TabIndex = value;
    }

    internal static void SetSliderValue<TSlider>(TSlider slider, double value, char key, short salt) where TSlider : NRangeSlider
    {
      slider.Value = value;
    }

    internal static Assembly ResolveRequestingAssembly<TArgs>(TArgs args, short key, short salt) where TArgs : ResolveEventArgs
    {
      return args.RequestingAssembly;
    }

    internal static void SetTabReorderEnabled<TTabControl>(TTabControl tabControl, bool value, char key, short salt) where TTabControl : SuperTabControl
    {
      tabControl.ReorderTabsEnabled = value;
    }

    /// <summary>
    /// Owner and Series are public fields and must be set before LoadSeriesData runs.
    /// UpdateAxisRanges reads the owner's profile after LoadSeriesData has filled it.
    /// </summary>
    private sealed class SeriesUpdater
    {
      public TPOChart Owner;
      public BarSerie Series;

      internal void LoadSeriesData()
      {
        try
        {
          // Returns early when the owner is disposed, so no disposed control or its group info is
          // touched.
          if (TPOPoint.IsControlDisposed<Control>(Owner, 'Ǵ', 400))
            return;

          // The owner takes the series before the date check, so it keeps it even when the
          // too-few-days branch runs.
          Owner.barSeries = Series;
          List<DateTime> dates = Series.GetDateAsList(-1);
          List<DateTime> days = new List<DateTime>();
          foreach (DateTime date in dates)
          {
            DateTime current = date;
            // Contains is a linear scan, so only mapped values not seen before are added. If three
            // dates map to two distinct values, days.Count is 2 and the short-history branch runs.
            if (!days.Contains(TpoOptionsPanel2.CopyDate(ref current, 929, 'Ψ')))
              days.Add(TpoOptionsPanel2.CopyDate(ref current, 214, 'ß'));
          }

          if (days.Count >= 3)
          {
            // PrepareSeries takes Series by ref and may replace it. The profile is cleared before
            // AddPoints so points from an earlier load do not pile up.
            Owner.PrepareSeries(ref Series);
            Owner.GroupInfo.Profile.Clear();
            Owner.GroupInfo.Profile.AddPoints(Series);
            Owner.GroupInfo.RefreshTimer.Start();
            Owner.ApplyTemplate();
            Owner.Invalidate();
            Owner.Update();
            // BeginInvoke queues the axis update to run later on the owner's thread, after the
            // repaint requested just above.
            Owner.BeginInvoke(new MethodInvoker(UpdateAxisRanges));
            return;
          }

          // A running history request is stopped; the stored session id is reset to Guid.Empty either way.
          if (TPOPointInfo.AreGuidsDifferent(Owner.sessionId, Guid.Empty, 259, 281))
            KeyResolver.StopHistory(Owner.sessionId, '˫', 646);
          Owner.sessionId = Guid.Empty;
          Owner.GroupInfo.Profile.Clear();

          // The symbol-specific text is used only when both the selection and its SymbolSelection
          // differ from null. Otherwise the generic text is shown.
          if (TPOViewPoint.AreSelectionsDifferent<ChartSelection, ChartSelection>(Owner.selection, null, 209, 137)
              && KeyResolver.AreSymbolSelectionsDifferent<SymbolSelection, SymbolSelection>(Owner.selection.SymbolSelection, null, 943, 917))
          {
            TPOChart.SetControlNameAndText<string, Control>(Owner.StatusLabel, TPOViewPoint.FormatText<string, object>(ResourceAccessor.ResourceText5(), ChartOptionsForm.GetSymbolName<SymbolSelection>(Owner.selection.SymbolSelection, 755, 761), '\\', 122), 'ˎ', 'ʭ');
          }
          else
          {
            TPOChart.SetControlNameAndText<string, Control>(Owner.StatusLabel, ResourceAccessor.ResourceText4(), '×', '´');
          }
        }
        catch (Exception ex)
        {
          // Errors are logged and swallowed, so callers never see a failure.
          Logger.Main.Error(ex);
        }
      }

      internal void UpdateAxisRanges()
      {
        try
        {
          if (TPOPoint.IsControlDisposed<Control>(Owner, 'Ȥ', 576))
            return;

          NRange1DD sliderRange;
          NRange1DD axisRange;
          // The slider range sets the slider bounds, and the axis range sets the axis minimum on
          // GroupInfo and the maximum on the owner.
          Owner.GroupInfo.Profile.GetAxisRanges(out sliderRange, out axisRange);
          Owner.GroupInfo.AxisMinimum = axisRange.Begin;
          Owner.AxisMaximum = axisRange.End;
          WatermarkPainter.SetSliderMinimum<NRangeSlider>(Owner.GroupInfo.RangeSlider, ResourceAccessor.FloorValue(sliderRange.Begin, 'Ͳ', 836), '\u009F', 201);
          SerializationSupport.SetMaximum<NRangeSlider>(Owner.GroupInfo.RangeSlider, KeyResolver.CeilingValue(sliderRange.End, 452, 511), 1001, 938);
          TPOProfitGroupInfo.SetControlEnabled<Control>(Owner.GroupInfo.RangeSlider, true, 701, 742);
          // Selects the last 3 units of the slider. For example, a maximum of 20 gives a range of
          // 17 to 20, and a begin value below the slider minimum is possible when the span is
          // under 3.
          Owner.GroupInfo.RangeSlider.Range = new NRange1DD(ChartOptionsForm.GetSliderMaximum<NRangeSlider>(Owner.GroupInfo.RangeSlider, 216, 'Ë') - 3d, Owner.GroupInfo.RangeSlider.Maximum);
          // The control panel is hidden only after the ranges are set, and only when no exception
          // was thrown.
          Owner.ControlPanel.Visible = false;
        }
        catch (Exception ex)
        {
          Logger.Main.Error(ex);
        }
      }
    }

    /// <summary>
    /// Holds references only and has no behaviour: a container, a layout panel, a title label, a
    /// button panel, six colour picker buttons and a check box.
    /// </summary>
    internal sealed class PickerPanelControls
    {
      internal IContainer Components;
      internal beeTableLayoutPanel LayoutPanel;
      internal Label TitleLabel;
      internal PanelEx ButtonPanel;
      internal ColorPickerButton BackColorButton;
      internal ColorPickerButton ForeColorButton;
      internal ColorPickerButton BorderColorButton;
      internal ColorPickerButton GridColorButton;
      internal ColorPickerButton AxisColorButton;
      internal ColorPickerButton LabelColorButton;
      internal CheckBoxX EnableCheckBox;
    }
  }
}
