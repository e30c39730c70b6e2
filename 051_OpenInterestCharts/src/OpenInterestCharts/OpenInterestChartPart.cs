/*
 * Hosts a chart together with a panel layout, a status label, menu items and a range slider inside
 * a part control. The constructor resets the shared dragState, builds and themes the chart, and
 * wires the mouse, paint, menu and slider handlers. Four public add/remove pairs let other code
 * subscribe to the part's notifications, and each pair updates its delegate field with a lock-free
 * compare-and-swap loop. ApplyStrategyContext moves onto the UI thread, stores the new strategy
 * context and reconfigures the middle menu item, the chart titles and the price strip line from
 * the context's main underlying and its data feed. Dispose stops and releases the timer and
 * dragState.Components.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using ClassExpiry = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ResourceHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts;

internal sealed partial class OpenInterestChartPart : AbstractPartControl
{
	private static readonly Point DefaultLocation;

	/// <summary>
	/// Cursor point held in a thread-safe wrapper and seeded from DefaultLocation in the
	/// constructor.
	/// </summary>
	private readonly ThreadSafeObject<Point> cursorPosition;

	/// <summary>
	/// Created stopped in the constructor, then stopped and released in Dispose, which sets it to
	/// null so a second Dispose skips it.
	/// </summary>
	private System.Threading.Timer refreshTimer;

	private Control hostControl;

	private string defaultTitle;

	private bool isActive;

	private string selectedSymbol;

	private StripLine expiryStripLine;

	/// <summary>
	/// Subscriber list maintained by AddStateChanged and RemoveStateChanged.
	/// </summary>
	private EventHandler dataChangedHandler;

	/// <summary>
	/// Subscriber list maintained by AddRefreshed and RemoveRefreshed.
	/// </summary>
	private EventHandler refreshedHandler;

	/// <summary>
	/// Subscriber list maintained by AddSelectionChanged and RemoveSelectionChanged.
	/// </summary>
	private EventHandler refreshHandler;

	private Chart chart;

	private PanelEx panel;

	private PanelEx lowerPanel;

	private beeTableLayoutPanel layoutPanel;

	private Label statusLabel;

	private ToolStripSeparator firstSeparator;

	private ToolStripMenuItem refreshMenuItem;

	private ToolStripSeparator secondSeparator;

	private NHRangeSlider rangeSlider;

	/// <summary>
	/// Per-instance state holding the selected and hover indices, the selected expiry, the
	/// first-draw flag, the price strip line, three menu items and the list behind
	/// AddAcChangedHandler.
	/// </summary>
	private ClassExpiry.AssemblyResolver.ClassExpiryState dragState;

	/// <summary>
	/// Win32 GetFocus returns the handle of the focused window attached to the calling thread's
	/// message queue, or zero if there is none.
	/// </summary>
	[DllImport("user32.dll")]
	private static extern IntPtr GetFocus();

	public OpenInterestChartPart()
	{
		// The hover and selected indices start at -1 and the expiry at DateTime.MinValue, values
		// outside any list position or real date, and all of this is set before
		// InitializeComponent creates the controls.
		dragState = new ClassExpiry.AssemblyResolver.ClassExpiryState();
		cursorPosition = new ThreadSafeObject<Point>(DefaultLocation);
		dragState.SelectedIndex = -1;
		dragState.SelectedExpiry = DateTime.MinValue;
		defaultTitle = string.Empty;
		dragState.HoverIndex = -1;
		selectedSymbol = string.Empty;
		dragState.FirstDraw = true;
		// Must run before the lines below, which use chart, rangeSlider and refreshMenuItem.
		InitializeComponent();
		ClassExpiry.AssemblyResolver.ResetChart(chart, 561, 'ɖ');
		ApplyChartTheme();
		CreateStripLine();
		ViewHelpers.ApplyTitleText(((Collection<Title>)ResourceHelpers.ControlHelpers.GetChartTitles(chart, 'ɑ', 'Ɉ'))[1], string.Empty, 845, 831);
		ViewHelpers.ApplyTitleText(((Collection<Title>)ResourceHelpers.ControlHelpers.GetChartTitles(chart, 'Ȁ', 'ș'))[2], string.Empty, 573, 591);
		ViewHelpers.ApplyTitleText(((Collection<Title>)ResourceHelpers.ControlHelpers.GetChartTitles(chart, 'Ƞ', 'ȹ'))[3], string.Empty, 571, 585);
		ClassExpiry.AssemblyResolver.SetAxisTitle(ClassExpiry.GetChartAxis(((Collection<ChartArea>)ClassExpiry.AssemblyResolver.GetChartAreas(chart, 835, 843))[0], 'Ĳ', 256), ClassExpiry.GetResourceString(), 'S', 33);
		ClassExpiry.AssemblyResolver.AddEventHandler(chart, new EventHandler(TrackFocusedControl), 908, 897);
		ClassExpiry.AssemblyResolver.AddEventHandler(chart, new EventHandler(ResetDragState), 241, 255);
		ClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chart, new MouseEventHandler(OnChartMouseWheel), 688, 729);
		ClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chart, new MouseEventHandler(OnChartMouseMove), 538, 624);
		ClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chart, new MouseEventHandler(OnChartMouseDown), 211, 184);
		ClassExpiry.AddMouseHandlers<Control, MouseEventHandler>(chart, new MouseEventHandler(OnChartMouseUp), 540, 624);
		chart.PrePaint += HandleChartPaint;
		// The first strip line on the axis of the first chart area is kept so that
		// ApplyStrategyContext can change its IntervalOffset later.
		dragState.PriceStripLine = ((Collection<StripLine>)ResourceHelpers.ControlHelpers.GetStripLines(ClassExpiry.GetChartAxis(((Collection<ChartArea>)ClassExpiry.AssemblyResolver.GetChartAreas(chart, 166, 174))[0], 'Ļ', 264), 148, 197))[0];
		// A due time and period of -1 mean Timeout.Infinite, so StopRefresh never fires until the
		// timer is changed.
		refreshTimer = new System.Threading.Timer(StopRefresh, null, -1, -1);
		ClassExpiry.AddItemClickHandler<ToolStripItem, EventHandler>(dragState.firstMenuItem, new EventHandler(RaiseExpiryChanged), 141, 235);
		dragState.middleMenuItem.Click += RaiseDataChanged;
		// Stays disabled until ApplyStrategyContext finds a feed with the MultiRangeSlider
		// feature.
		dragState.middleMenuItem.Enabled = false;
		refreshMenuItem.Click += RaiseSelectionChanged;
		dragState.lastMenuItem.Click += RaiseRefresh;
		// Shown only to users with the ViewArchives permission, and the check runs once, here.
		dragState.lastMenuItem.Visible = UserInfo.HasPermission(UserPermissions.ViewArchives);
		UIStyler.SetMetroStyle(rangeSlider);
		// The slider spans 0 to 100 and starts with that whole span selected.
		rangeSlider.Minimum = 0.0;
		rangeSlider.Maximum = 100.0;
		rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
		rangeSlider.RangeChanged += HandleRangeChanged;
	}

	public void AddAcChangedHandler(EventHandler e)
	{
		// Reads the list, builds the combined list, and swaps it in only if the field still holds
		// what was read. If another thread changed it meanwhile, CompareExchange returns the newer
		// value and the loop retries, so a concurrent subscription is not lost.
		EventHandler eventHandler = dragState.VisibleTransformation;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref dragState.VisibleTransformation, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveAcChangedHandler(EventHandler e)
	{
		// Same loop with Delegate.Remove. Removing a handler that was never added leaves the list
		// as it is, and removing the last one leaves null.
		EventHandler eventHandler = dragState.VisibleTransformation;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref dragState.VisibleTransformation, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void AddStateChanged(EventHandler e)
	{
		// Same compare-and-swap loop as AddAcChangedHandler, applied to dataChangedHandler.
		EventHandler eventHandler = dataChangedHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref dataChangedHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveStateChanged(EventHandler e)
	{
		EventHandler eventHandler = dataChangedHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref dataChangedHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void AddRefreshed(EventHandler e)
	{
		// Same compare-and-swap loop, applied to refreshedHandler.
		EventHandler eventHandler = refreshedHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref refreshedHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveRefreshed(EventHandler e)
	{
		EventHandler eventHandler = refreshedHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref refreshedHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void AddSelectionChanged(EventHandler e)
	{
		// Same compare-and-swap loop, applied to refreshHandler.
		EventHandler eventHandler = refreshHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref refreshHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveSelectionChanged(EventHandler e)
	{
		EventHandler eventHandler = refreshHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, e);
			eventHandler = Interlocked.CompareExchange(ref refreshHandler, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <inheritdoc />
	protected override void Dispose(bool disposing)
	{
		// Managed cleanup happens only when disposing is true, while base.Dispose runs in both
		// cases.
		if (disposing)
		{
			if (refreshTimer != null)
			{
				// The timer is stopped before it is disposed.
				ClassExpiry.AssemblyResolver.ChangeTimer(refreshTimer, -1, -1, 737, 689);
				ClassExpiry.DisposeTimer(refreshTimer, 155, 220);
				refreshTimer = null;
			}
			// The null-conditional call together with the reset to null lets Dispose be called
			// twice.
			dragState.Components?.Dispose();
			dragState.Components = null;
		}
		base.Dispose(disposing);
	}

	private void ApplyStrategyContext(StrategyContext context)
	{
		// Leaves without any change whenever either IsControlUsable check returns true.
		if (ViewHelpers.IsControlUsable(this, 600, 585))
		{
			return;
		}
		if (ViewHelpers.IsControlUsable(this, 0, 18))
		{
			return;
		}
		// A call from another thread re-enters on the UI thread with the captured context and then
		// returns, so every later step runs on the UI thread.
		if (base.InvokeRequired)
		{
			ClassExpiry.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(() => ApplyStrategyContext(context)), 864, '\u0378');
			return;
		}
		// Passing the current context again does nothing, not even a theme reapply.
		if (context == strategy)
		{
			return;
		}
		base.Strategy = context;
		// Reconfigures only when the context, its main underlying and that underlying's symbol are
		// all non-null. Otherwise the strategy is still stored and the theme reapplied, but the
		// menu item, titles and strip line keep their previous state.
		if (context != null && ClassExpiry.AssemblyResolver.GetMainUnderlying(context, 'Ͳ', '̭') != null && ClassExpiry.AssemblyResolver.GetUnderlyingSymbol(ClassExpiry.AssemblyResolver.GetMainUnderlying(context, 'ɱ', 'Ȯ'), 564, 636) != null)
		{
			// The flag stays false unless the feed resolves to an IDataFeed whose CONFIG.Features
			// includes MultiRangeSlider. For example, a non-IDataFeed result leaves the middle
			// item disabled and titles 2 and 3 hidden.
			bool flag = false;
			object dataFeed = ViewHelpers.ResolveDataFeed(ResourceHelpers.ControlHelpers.GetSymbolSelection<Security>(ClassExpiry.AssemblyResolver.GetMainUnderlying(context, 'ʎ', 'ˑ'), 'ɬ', 521), 197, 218);
			if (dataFeed is IDataFeed feed)
			{
				flag = ClassExpiry.AssemblyResolver.HasFlag<Enum, Enum>(feed.CONFIG.Features, DatafeedFeatures.MultiRangeSlider, '4', 72);
			}
			ClassExpiry.AssemblyResolver.SetItemEnabled<ToolStripItem>(dragState.middleMenuItem, flag, 196, 207);
			ResourceHelpers.ControlHelpers.SetTitleVisible(((Collection<Title>)ResourceHelpers.ControlHelpers.GetChartTitles(chart, 'Ν', '΄'))[2], flag, 'ʦ', 681);
			((Collection<Title>)ResourceHelpers.ControlHelpers.GetChartTitles(chart, '̔', '̍'))[3].Visible = flag;
			// Takes its text from UserDefinedMainUnderlying, a property distinct from the
			// GetMainUnderlying helper used in the checks above.
			chart.Titles[1].Text = context.UserDefinedMainUnderlying.Name;
			// The strip-line offset is 0.7 for UNDERLYING_STOCK and 1.0 for every other security
			// type.
			double num = 1.0;
			if (context.UserDefinedMainUnderlying.SecurityType == SecurityType.UNDERLYING_STOCK)
			{
				num = 0.7;
			}
			if (dragState.PriceStripLine != null)
			{
				dragState.PriceStripLine.IntervalOffset = num;
			}
			m_fullRedrawRequired = true;
		}
		// Runs on every path that passes the early returns, including a null context.
		ApplyChartTheme();
	}
}
