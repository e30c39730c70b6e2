/*
 * A WinForms user control that hosts a Nevron Cartesian chart, a data grid and a panel of buttons
 * for a TPO profile view. Most public flags are thin proxies: each reads or writes a field of the
 * TPOOptions object held by GroupInfo and then refreshes the chart control. NumYSteps triggers
 * Recalculate, and GroupByWeek rebuilds the data through HandleDataAvailable while showing a
 * status panel. The two public events store their subscribers in delegate fields: one in
 * GroupInfo.ValueChanged and the other in the local selectionChanged field.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using DataFeed;
using beeUI;
using zalneBex;

using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.UI.WinForm.Controls;
using System.Runtime.InteropServices;

namespace velroLio
{
    /// <summary>
    /// Профиль исполнения
    /// </summary>
    public partial class TPOChart : UserControl
    {
      private System.Guid chartId;
      private TPOMouseLocationInfo mouseLocation;
      internal NCartesianChart CartesianChart;
      private NCustomSeries CustomSeries;
      private System.Guid sessionId;
      private ChartSelection selection;
      private Point AnchorPoint;
      private double AxisMaximum;
      internal double VisibleStart;
      internal double VisibleEnd;
      private NPrintManager printManager;
      private BarSerie barSeries;
      private bool IsDragging;
      private int DragStartX;
      /// <summary>
      /// Backing store for NumYSteps, which counts vertical intervals.
      /// </summary>
      private int PanelWidth;
      private EventHandler selectionChanged;
      private NChartControl chartControl;
      private Button applyButton;
      private NDataGridView GridView;
      private Button closeButton;
      private Button loadButton;
      private Button exportButton;
      private Button printButton;
      private Button ActionButton;
      private DataGridViewTextBoxColumn valueColumn;
      private Button helpButton;
      private Label StatusLabel;
      private PanelEx headerPanel;
      private PanelEx ControlPanel;
      /// <summary>
      /// Source of Options and owner of the ValueChanged delegate that OnTemplateApplied subscribes
      /// to.
      /// </summary>
      private TPOProfitGroupInfo.ChartControls GroupInfo;

      [DllImport("user32.dll", EntryPoint = "GetFocus")]
      private static extern IntPtr GetFocus();

      internal NChartControl GetChartControl()
      {
        return chartControl;
      }

      /// <summary>
      /// The setter calls UpdateHistory on every assignment, even when the same or a null selection
      /// is assigned.
      /// </summary>
      public ChartSelection Selection { get { return selection; } set { selection = value; UpdateHistory(); } }

      public System.Guid ID
      {
        get { return chartId; }
        set { chartId = value; }
      }
      /// <summary>
      /// Количество интервалов по вертикали(высоте)
      /// </summary>
      public int NumYSteps
      {
        get { return PanelWidth; }
        set
        {
          // Recalculation runs only on a real change: setting 30 twice in a row recalculates once.
          if (PanelWidth != value)
          {
            PanelWidth = value;
            Recalculate();
          }
        }
      }

      /// <summary>
      /// Every flag below follows one pattern. The getter returns false when Options is null. The
      /// setter silently drops the value in that case; otherwise it stores the value and repaints
      /// the chart.
      /// </summary>
      public bool Race { get { if (Options != null) return Options.IsInitialBalanceVisible; else return false; } set { if (Options != null) { Options.IsInitialBalanceVisible = value; chartControl.Refresh(); } } }
      public bool OpeningRange { get { if (Options != null) return Options.IsOpenRangeLineVisible; else return false; } set { if (Options != null) { Options.IsOpenRangeLineVisible = value; chartControl.Refresh(); } } }
      public bool ACT { get { if (Options != null) return Options.IsPOCLineVisible; else return false; } set { if (Options != null) { Options.IsPOCLineVisible = value; chartControl.Refresh(); } } }
      public bool ACTVolume { get { if (Options != null) return Options.IsPOCVolumeLineVisible; else return false; } set { if (Options != null) { Options.IsPOCVolumeLineVisible = value; chartControl.Refresh(); } } }
      
      public bool TradesArea { get { if (Options != null) return Options.IsValueAreaVisible; else return false; } set { if (Options != null) { Options.IsValueAreaVisible = value; chartControl.Refresh(); } } }
      public bool TradesAreaVolume { get { if (Options != null) return Options.IsValueAreaVolumeVisible; else return false; } set { if (Options != null) { Options.IsValueAreaVolumeVisible = value; chartControl.Refresh(); } } }
      public bool EnableExtensions { get { if (Options != null) return Options.IsReferenceLineEnabled; else return false;} set { if (Options != null) { Options.IsReferenceLineEnabled = value; chartControl.Refresh(); } } }
      public bool Volume { get { if (Options != null) return Options.IsVolumeBarVisible; else return false; } set { if (Options != null) { Options.IsVolumeBarVisible = value; chartControl.Refresh(); } } }
      /// <summary>
      /// This flag is inverted: setting VolumeOverlay to true stores false in
      /// IsVolumeBarOverlayVisible, and the getter negates it back.
      /// </summary>
      public bool VolumeOverlay { get { if (Options != null) return !Options.IsVolumeBarOverlayVisible; else return false; } set { if (Options != null) { Options.IsVolumeBarOverlayVisible = !value; chartControl.Refresh(); } } }

      public bool SplitLetters { get { if (Options != null) return Options.SplitLetters; else return false; } set { if (Options != null) { Options.SplitLetters = value; chartControl.Refresh(); } } }
      public bool GroupByWeek { 
        get {
          if (Options != null) return Options.GroupByWeek; else return false;
        } 
        set
        {
          // The rebuild below runs only when Options exists and the grouping actually changes.
          if (Options != null && Options.GroupByWeek != value)
          {
            // The status text, visible panel and disabled slider signal that a rebuild is in
            // progress. Refresh repaints first, so the message appears before the synchronous work
            // blocks the UI thread.
            StatusLabel.Text = Resources.ResourceAccessor.ResourceText6();
            ControlPanel.Visible = true;
            GroupInfo.PriceRangeSlider.Enabled = false;
            App.Formatting.TpoOptionsControl.ShowControl(this, 'Ȳ', 610);
            Refresh();
            // Tracks failure so the finally block can decide whether the status panel stays up.
            bool disabled = false;

            try
            {
              Options.GroupByWeek = value;
              // Reprocesses the stored session and bar series with the new grouping. If this
              // throws, Options.GroupByWeek keeps the new value.
              HandleDataAvailable(sessionId, barSeries);
            }
            catch (System.Exception ex)
            {
              // The exception is logged and swallowed rather than rethrown. The panel then stays
              // visible with the error text, and the slider stays disabled.
              SerializationSupport.LogError(GetMainLogger(101, 'P'), ex, 58, 117);
              disabled = true;
              StatusLabel.Text = Resources.ResourceAccessor.ResourceText4();
            }
            finally
            {
              // On success the panel hides and the slider is re-enabled; on failure both stay in
              // their busy or error state.
              ControlPanel.Visible = disabled;
              GroupInfo.PriceRangeSlider.Enabled = !disabled;
            }
          }
        }
      }

      /// <summary>
      /// Falls back to Left when Options is null.
      /// </summary>
      public RaceAndORPositionEnum RaceOpeningRangePositions { get { if (Options != null) return Options.IBAndORPosition; else return RaceAndORPositionEnum.Left; } set { if (Options != null) { Options.IBAndORPosition = value; chartControl.Refresh(); } } }

      /// <summary>
      /// Options is read from GroupInfo on each access rather than cached here.
      /// </summary>
      public TPOOptions Options { get { return GroupInfo.Options; } }

      /// <summary>
      /// Subscribers are stored in GroupInfo.ValueChanged, so they run whenever that delegate is
      /// invoked.
      /// </summary>
      public event EventHandler OnTemplateApplied
      {
        add
        {
          EventHandler handler2;
          EventHandler eventHandler = GroupInfo.ValueChanged;
          // Lock-free update: the combined delegate is written only if the field still holds the
          // value read. Otherwise the loop retries, so a concurrent add or remove never loses a
          // handler.
          do
          {
            handler2 = eventHandler;
            EventHandler handler3 = (EventHandler)System.Delegate.Combine(handler2, value);
            eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref GroupInfo.ValueChanged, handler3, handler2);
          } while (eventHandler != handler2);
        }
        remove
        {
          EventHandler handler2;
          EventHandler eventHandler = GroupInfo.ValueChanged;
          // Same retry loop as add, but with Delegate.Remove; removing a handler that was never
          // added leaves the field unchanged.
          do
          {
            handler2 = eventHandler;
            EventHandler handler3 = (EventHandler)System.Delegate.Remove(handler2, value);
            eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref GroupInfo.ValueChanged, handler3, handler2);
          } while (eventHandler != handler2);
        }
      }

      /// <summary>
      /// Returns an empty string when there is no selection or no symbol selection, otherwise the
      /// symbol name.
      /// </summary>
      public string Title { get { if (selection == null) return string.Empty; if (selection.SymbolSelection == null) return string.Empty; return selection.SymbolSelection.Name; } }
      /// <summary>
      /// Subscribers are kept in the selectionChanged field using the same compare-and-swap loop as
      /// OnTemplateApplied.
      /// </summary>
      public event EventHandler OnTitleChanged
      {
        add
        {
          EventHandler handler2;
          EventHandler eventHandler = selectionChanged;
          do
          {
            handler2 = eventHandler;
            EventHandler handler3 = (EventHandler)System.Delegate.Combine(handler2, value);
            eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler3, handler2);
          } while (eventHandler != handler2);
        }
        remove
        {
          EventHandler handler2;
          EventHandler eventHandler = selectionChanged;
          do
          {
            handler2 = eventHandler;
            EventHandler handler3 = (EventHandler)System.Delegate.Remove(handler2, value);
            eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler3, handler2);
          } while (eventHandler != handler2);
        }
      }
    }
}
