/*
 * Holds the state of a chart control drawn with Direct2D through D2DLib's WinForms control, and
 * builds and shows its right-click menu. BuildContextMenu fills the add submenu with one item per
 * price style, grouped as PriceStyleGroupsExtensions.StylesByGroup lists them. It also subscribes
 * a handler to each fixed menu item and sets the item captions from TooltipTexts. ShowSeriesMenu
 * records which series and indicator the menu acts on, in chartState.SelectedSeries and chartData,
 * enables or disables items from the series' place in the ordered list and its PanelStatus, and
 * then opens the menu. RefreshPanelSelections reads that recorded series, so it does nothing until
 * ShowSeriesMenu has stored one.
 */
#nullable enable
using calneVo;
using StockChartDX.PriceStyles.Settings;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

// ReSharper disable ConvertToLocalFunction
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable RedundantRecordPropertyAccessibilityModifier

namespace StockChartDX
{
	public partial class StockChartControl : D2DControl
	{
		#region Static data

		/// <summary>
		/// Static, so one set is shared by every control of this type; a HashSet keeps each
		/// instance at most once and is not synchronized, so use from more than one thread needs
		/// outside locking.
		/// </summary>
		internal static readonly HashSet<StockChartControl> Instances;

		private static bool   isInitialized;
		private static double defaultBarWidth;
		private static double defaultBarWidth2;
		private static int    activeCount;
		private static ulong  lastFrameTicks;
		private static ulong  frameCounter;

		#endregion

		#region Instance data

		/// <summary>
		/// Set by ShowSeriesMenu to the indicator passed with the series the menu was opened for;
		/// it may be null.
		/// </summary>
		private global::Charting.AverageTrueRangeIndicator? chartData;
		/// <summary>
		/// Cleared by ShowSeriesMenu each time the series menu is opened.
		/// </summary>
		private global::Charting.ChartIndicator?            chartRenderer;
		private IContainer?                                  components;

		/// <summary>
		/// Menu items are wired to their click handlers and given captions in BuildContextMenu;
		/// addMenuItem also receives the generated price-style submenus there.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem  seriesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  indicatorsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  drawingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  timeframeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  indicatorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  addMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem  deleteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  copyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  addMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem  drawingMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  gridMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  colorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  areaMenuItem;
		private System.Windows.Forms.ToolStripMenuItem  deleteMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem  deleteMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem  propertiesMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem  propertiesMenuItem;
		private System.Windows.Forms.ContextMenuStrip   contextMenu;

		private readonly ThreadSafeObject<PriceStyleEnum> priceStyle2;
		private readonly ThreadSafeObject<string>         activeScriptName;

		private EventHandler<OnPaintEventArgs>?                        paintHandler;
		private EventHandler?                                          refreshHandler;
		private EventHandler<OnItemMouseEventArgs>?                    itemMouseHandler;
		private EventHandler?                                          groupChangeHandler;
		private EventHandler?                                          barsCountChangeHandler;
		private EventHandler<OnSeriesMovedEventArgs>?                  seriesMovedHandler;
		private EventHandler<OnOrderCancelledEventArgs>?               orderCancelledHandler;
		private EventHandler<OnOrderQuantityChangeRequestedEventArgs>? orderQuantityHandler;
		private EventHandler?                                          changeHandler;
		private EventHandler<OnHLineDeletedEventArgs>?                 hLineDeletedHandler;
		private EventHandler?                                          beginPanelResizeHandler;
		private EventHandler<OnEndPanelResizeEventArgs>?               endPanelResizeHandler;
		private EventHandler<OnPanelAddedRemovedEventArgs>?            panelAddedRemovedHandler;
		private EventHandler<OnPanelAddedRemovedEventArgs>?            panelRemovedHandler;
		private EventHandler<OnDrawingDeletingEventArgs>?              drawingDeletingHandler;
		private EventHandler<OnChangeChartStyleParametersEventArgs>?   chartStyleChangedHandler;
		private EventHandler<OnChangeChartSelectionArgs>?              chartSelectionHandler;
		private EventHandler?                                          refreshHandler2;
		private EventHandler?                                          resetHandler;
		private EventHandler<OnChangeTooltipArgs>?                     changeTooltipHandler;
		private EventHandler<OnOpenColoredAreasSettingsArgs>?          coloredAreasHandler;
		private EventHandler<OnEditIndicatorScriptArgs>?               editIndicatorScriptHandler;
		private EventHandler<OnPanelsIndexesChangedArgs>?              panelsIndexHandler;
		private EventHandler?                                          chartRefreshHandler;

		/// <summary>
		/// A ConcurrentQueue lets actions be enqueued from any thread without a lock.
		/// </summary>
		internal readonly ConcurrentQueue<Action>                                                pendingActions;
		internal readonly List<D2DColor>                                                         colorPalette;
		/// <summary>
		/// Keyed by Guid; ConcurrentDictionary allows reads and writes from several threads.
		/// </summary>
		internal readonly ConcurrentDictionary<Guid, global::Charting.AverageTrueRangeIndicator> ColoredAreas;
		internal readonly Dictionary<VolumeOverlay, VolumeOverlayParameters>                     VolumeOverlaySettings;
		internal readonly List<global::Charting.ChartObjectStore>                                seriesList;
		internal readonly Dictionary<PriceStyleEnum, PriceStyleParameters>                       priceStyleParameters;
		internal readonly List<global::Charting.PriceRange>                                      panelSeries;
		internal readonly List<global::Charting.PriceRange>                                      overlaySeries;
		internal readonly List<global::Charting.PriceRange>                                      indicatorSeries;
		internal readonly List<DateTime>                                                         Timestamps;
		internal readonly List<int>                                                              indexList;
		/// <summary>
		/// SortedDictionary enumerates its entries in ascending key order.
		/// </summary>
		internal readonly SortedDictionary<int, double>                                          priceLevels;
		internal          global::Charting.CursorController                                      cursorManager;
		internal          string?                                                                StatusText;

		internal int  Offset;
		internal int  ZoomFactor;
		internal bool needsRedraw;
		internal bool ShowVolume;

		internal double    MinPriceStep;
		internal int       LineThickness;
		internal D2DColor  downColorValue;
		internal int       LastIndex;
		internal int       CandleWidth;
		/// <summary>
		/// The new modifier hides Control.ForeColor, so code that reaches this control through a
		/// Control or D2DControl reference gets the inherited property and not this field.
		/// </summary>
		internal new D2DColor ForeColor;
		internal D2DColor  fillColor;
		internal int       ChartWidth;
		internal D2DColor  GridColor2;
		internal global::Charting.ChartCursorHandler Legend;
		internal float                                topMargin;
		internal global::Charting.ChartPainter        AxisHelper;
		internal float                                bottomMargin;
		internal bool                                 horizontalSeparatorsEnabled;
		internal bool IsDragging;

		internal PriceStyleEnum        priceStyle;
		internal global::Charting.SeriesIndicator ActiveIndicator;
		internal string?               SelectedLabel;
		internal bool                  IsLoaded;
		internal bool                  isRecalculating;
		internal D2DSize               ChartSize;

		internal VolumeOverlay      activeVolumeOverlay;
		internal global::Charting.FontSizeFitter Crosshair;
		internal bool                 IsCrosshairVisible;
		internal D2DPoint             origin;

		internal bool isDragging;
		internal bool AutoRange;
		internal bool ShowAxes;
		internal bool ShowTimeAxis;
		internal int   FirstVisibleIndex;
		internal D2DColor gridColor;
		internal int       plotWidth;
		internal int       minBars;
		internal YAxisScaleType  yAxisScale;
		internal int                 PanelHeight;

		internal int rightPadding;
		internal global::Charting.ChartPainter2 PanelHost;
		internal int refreshInterval;
		internal System.Drawing.Font TextFont;
		internal System.Drawing.Font ChartFont;
		internal bool HasFocus;

		private readonly ThreadSafeObject<string>     cultureName;
		private readonly int                          ownerThreadId;
		private readonly System.Runtime.InteropServices.HandleRef windowHandle;
		private readonly global::Charting.RenderState   renderer;

		private bool                    isLocked;
		/// <summary>
		/// A System.Threading.Timer runs its callback on a thread-pool thread, not on the UI thread
		/// that owns the control.
		/// </summary>
		private System.Threading.Timer? renderTimer;
		private D2DColor                backColor, lineColor;
		private int           baseIndex;

		private global::Charting.DrawingObjectBase activeChart;
		private string?       Title;
		private bool          isDragging2;

		private float             dpiScale;
		private int               dragStartIndex, dragEndIndex;
		private bool              extraTimePrecisionEnabled;
		private D2DColor          hoverColor;

		private MouseEventArgs pendingMouseArgs;
		private bool           hasMouse;
		private bool           isMouseDown;
		private int            hoverIndex;

		private bool                 isCrossHairHidden;
		private D2DPoint             lastMousePoint;
		private int                  chartHeight, precisionDigits;
		private bool                 selectionActive;

		private string? pendingKey, infoText;
		private ObjectType         objectType;
		private string? fontFamilyName;
		private float              fontSizeValue;
		private D2DColor           backgroundColor;
		private string? labelText;

		private D2DColor    primaryColor, secondaryColor, tertiaryColor;
		private float       opacity;
		private D2DColor    hoverFill;

		/// <summary>
		/// Holds the series selected by ShowSeriesMenu along with the menu items that act on that
		/// series; BuildContextMenu wires those items and RefreshPanelSelections reads
		/// SelectedSeries.
		/// </summary>
		private OnItemMouseEventArgs.ChartMenuState chartState;

		#endregion

		#region Private methods

		/// <summary>
		/// Each call adds a full set of group submenus and subscribes every handler with +=, so
		/// calling it a second time would duplicate the submenus and make each click run its
		/// handler twice; call it once per control.
		/// </summary>
		private void BuildContextMenu()
		{
			// Each group becomes a submenu under addMenuItem, with one child item per style in
			// that group, in the order StylesByGroup yields them.
			foreach (KeyValuePair<PriceStyleGroups, PriceStyleEnum[]> item in PriceStyleGroupsExtensions.StylesByGroup)
			{
				var group = new System.Windows.Forms.ToolStripMenuItem (PriceStyleGroupsExtensions.AsText (item.Key));

				addMenuItem.DropDownItems.Add (group);

				foreach (PriceStyleEnum style in item.Value)
				{
					// The Tag carries the style enum value, because every style item shares one
					// click handler, which tells the choices apart by that value.
					var x = new System.Windows.Forms.ToolStripMenuItem (PriceStyleEnumExtensions.AsText (style))
					{
						Tag = style
					};
					
					// The same OnSettingsMenuClicked handler serves every style item.
					x.Click += OnSettingsMenuClicked;
					
					group.DropDownItems.Add (x);
				}
			}
			
			// DropDownOpening fires each time the add submenu is about to open, so
			// UpdateMenuItemStates can adjust the items just before they are shown.
			addMenuItem.DropDownOpening       += UpdateMenuItemStates;
			chartState.PanelSelectionsItem.Click += RefreshPanelSelections;
			seriesMenuItem.Click              += HandleMenuRefresh;
			deleteMenuItem.Click              += ResetPanelIndex;
			indicatorsMenuItem.Click          += ToggleOverlay;
			chartState.SelectSeriesItem.Click += SelectSeriesIndex;
			chartState.MoveUpItem.Click       += MoveSeriesUpClicked;
			chartState.MoveDownItem.Click     += MoveSeriesDownClicked;
			chartState.ActivateItem.Click     += ActivateSelectedSeries;
			copyMenuItem.Click                += EnableSelectedSeries;
			addMenuItem2.Click                += LockSelectedSeries;
			chartState.PanelOrderItem.Click   += RefreshPanelOrder;
			chartState.PanelLayoutItem.Click  += RefreshPanelLayout;
			propertiesMenuItem.Click          += ToggleSelectedPanelFlag;
			chartState.RedrawItem.Click       += QueueRedraw;
			indicatorMenuItem.Click           += ApplySeriesIndexChanged;
			areaMenuItem.Click                += RefreshPanelVisibility;
			drawingsMenuItem.Click            += RefreshPanelScale;
			deleteMenuItem3.Click             += ResetToNoSelection;
			colorMenuItem.Click               += ToggleSelectedPanelAndReset;
			timeframeMenuItem.Click           += ApplySeriesIndexOnClick;
			drawingMenuItem.Click             += MoveSeriesUpOnClick;
			chartState.MoveDownItem2.Click    += MoveSeriesDownOnClick;
			deleteMenuItem2.Click             += ActivateSeriesOnClick;
			chartState.EnableItem.Click       += EnableSeriesOnClick;
			propertiesMenuItem2.Click         += LockSeriesOnClick;
			gridMenuItem.Click                += QueueRelayout;

			// Several items get the same caption (for example, Panels is used for PanelsItem,
			// PanelOrderItem and areaMenuItem), so two items with the same text can still run
			// different handlers.
			chartState.PanelsItem.Text          = global::Charting.TooltipTexts.Panels();
			chartState.PanelSelectionsItem.Text = global::Charting.TooltipTexts.PanelSelections();
			seriesMenuItem.Text                 = global::Charting.TooltipTexts.Refresh();
			deleteMenuItem.Text                 = global::Charting.TooltipTexts.ResetSelection();
			chartState.SelectSeriesItem.Text    = global::Charting.TooltipTexts.SelectSeries();
			indicatorsMenuItem.Text             = global::Charting.TooltipTexts.ShowOverlay();
			chartState.MoveUpItem.Text          = global::Charting.TooltipTexts.MoveUp();
			chartState.MoveDownItem.Text        = global::Charting.TooltipTexts.MoveDown();
			chartState.ActivateItem.Text        = global::Charting.TooltipTexts.Activate();
			copyMenuItem.Text                   = global::Charting.TooltipTexts.Enable();
			addMenuItem2.Text                   = global::Charting.TooltipTexts.Lock();
			chartState.PanelOrderItem.Text      = global::Charting.TooltipTexts.Panels();
			chartState.PanelLayoutItem.Text     = global::Charting.TooltipTexts.PanelLayout();
			propertiesMenuItem.Text             = global::Charting.TooltipTexts.TogglePanel();
			chartState.RedrawItem.Text          = global::Charting.TooltipTexts.Redraw();
			indicatorMenuItem.Text              = global::Charting.TooltipTexts.SelectSeries();
			areaMenuItem.Text                   = global::Charting.TooltipTexts.Panels();
			drawingsMenuItem.Text               = global::Charting.TooltipTexts.PanelLayout();
			deleteMenuItem3.Text                = global::Charting.TooltipTexts.ResetSelection();
			colorMenuItem.Text                  = global::Charting.TooltipTexts.TogglePanel();
			timeframeMenuItem.Text              = global::Charting.TooltipTexts.SelectSeries();
			drawingMenuItem.Text                = global::Charting.TooltipTexts.MoveUp();
			chartState.MoveDownItem2.Text       = global::Charting.TooltipTexts.MoveDown();
			deleteMenuItem2.Text                = global::Charting.TooltipTexts.Activate();
			chartState.EnableItem.Text          = global::Charting.TooltipTexts.Enable();
			propertiesMenuItem2.Text            = global::Charting.TooltipTexts.Lock();
			gridMenuItem.Text                   = global::Charting.TooltipTexts.Redraw();
		}

		/// <summary>
		/// Returns false and shows nothing when series is null, when GetOrderedSeries does not
		/// return a List of ChartObjectStore, or when that list does not contain series. Apart from
		/// the null case, chartState.SelectedSeries, chartData, chartRenderer and the overlay
		/// caption are already changed before those checks, so a false return can still leave them
		/// updated. The x and y arguments are client coordinates.
		/// </summary>
		internal bool ShowSeriesMenu
		(
			 global::Charting.ChartObjectStore?          series,
			 global::Charting.AverageTrueRangeIndicator? indicator,
			 int                                         x,
			 int                                         y
		)
		{
			if (series == null) return false;

			chartState.SelectedSeries = series;
			chartData     = indicator;
			chartRenderer = null;

			// A null indicator or GetIsLoaded() returning false both give the ShowOverlay caption;
			// HideOverlay appears only when an indicator is present and reports true.
			indicatorsMenuItem.Text = indicator?.GetIsLoaded() == true ?
						 global::Charting.TooltipTexts.HideOverlay () :
						 global::Charting.TooltipTexts.ShowOverlay();

			object? groups = GetOrderedSeries ();

			// The type pattern also fails when GetOrderedSeries returns null, which ends the
			// method with false.
			if (!(groups is List<global::Charting.ChartObjectStore> list))
				return
					 false;
				
			if (!list.Contains (series))
				return false;

			// The Contains check above guarantees IndexOf finds the series, so i is at least 0.
			int     i  = list.IndexOf (series);
			// Any nonzero PanelStatus counts as having a status; it chooses between the activate
			// and enable items and the item wired to LockSelectedSeries.
			bool hasStatus = series.PanelStatus != 0;
			               
			// With three series and the selected one at index 0, Move up is disabled and Move down
			// is enabled; at index 2 it is the reverse. With a single series, both are disabled
			// and the reorder group is hidden.
			chartState.MoveUpItem.Enabled   = i != 0;
			chartState.MoveDownItem.Enabled = i != list.Count - 1;
			// Activate and the item wired to EnableSelectedSeries need at least two series and a
			// zero PanelStatus; the item wired to LockSelectedSeries is enabled only when
			// PanelStatus is nonzero.
			chartState.ActivateItem.Enabled = list.Count > 1 && !hasStatus;
			copyMenuItem.Enabled            = list.Count > 1 && !hasStatus;
			addMenuItem2.Enabled            = hasStatus;

			chartState.ReorderGroup.Visible = list.Count > 1;
			// ContextMenuStrip.Show(Point) expects screen coordinates, so the client point is
			// converted with PointToScreen first.
			contextMenu.Show(PointToScreen(new System.Drawing.Point(x, y)));
			return true;
		}

		/// <summary>
		/// Reapplies the current priceStyle through ChangePriceStyle with false if any entry in the
		/// selected series' Indicators2 is an AverageTrueRangeIndicator. It returns after the first
		/// match, so ChangePriceStyle runs at most once per click. Nothing happens when no series
		/// is selected or when no entry matches.
		/// </summary>
		private void RefreshPanelSelections (object? sender, EventArgs e)
		{
			if (chartState.SelectedSeries == null)
				return;

			foreach (KeyValuePair<string, global::Charting.ChartIndicator2> item in chartState.SelectedSeries.Indicators2)
			{
				if (item.Value is global::Charting.AverageTrueRangeIndicator)
				{
					ChangePriceStyle (priceStyle, false);

					return;
				}
			}
		}

		/// <summary>
		/// Forwards a click on seriesMenuItem to RaiseDataRequested and ignores the sender and the
		/// event arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void HandleMenuRefresh(object? sender, EventArgs e) => RaiseDataRequested();

		#endregion
	}
}
