/*
 * A WinForms part control that hosts gamma exposure views on a tab control with strikes, expiries
 * and history tabs, and passes strategy, theme, zoom and crosshair settings to whichever views
 * currently exist. Background work hands results back to the UI thread through two single-slot
 * thread-safe holders and a control queue, which WndProc drains when window messages 1025, 1026
 * and 1027 arrive. Load state (cancellation source, running flag, last refresh time, components
 * and the view-changed handlers) lives in expiryController. Disposal cancels any running load and
 * waits for the running flag to clear before releasing the views.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeTheoreticals;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using GammaExposureCharts;
using OpenInterest;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.GammaExposure.Views;

public partial class CtlViewGammaExposure : AbstractPartControl
{
	/// <summary>
	/// Single slot for a surfaces result; message 1025 swaps it back to null and passes the flag
	/// and collection it held to RefreshSurfaces.
	/// </summary>
	private readonly ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>> theoreticalSurfaces;

	/// <summary>
	/// Single slot for progress data; message 1026 empties it and passes the string and three
	/// integers to UpdateProgress.
	/// </summary>
	private readonly ThreadSafeObject<Tuple<string, int, int, int>> exportRequest;

	private GammaExposureChartControl2 chartHost2;

	private GammaExposureChartControl dataLoader;

	private GammaExposurePanel calculator;

	/// <summary>
	/// Views queued for disposal on the UI thread; message 1027 drains the whole queue.
	/// </summary>
	private readonly ConcurrentQueue<Control> pendingControls;

	private ChartHost chartHost;

	private bool crosshairEnabled;

	private EventHandler openSettingsHandler;

	private PanelEx mainPanel;

	private SuperTabControl tabControl;

	private SuperTabControlPanel strikesTabPanel;

	private SuperTabItem strikesTab;

	private SuperTabItem expiriesTab;

	private ButtonX refreshButton;

	private SuperTabControlPanel historyTabPanel;

	private SuperTabItem historyTab;

	/// <summary>
	/// Holds the shared load state: cancellation source, IsRunning flag, LastRefresh, Components,
	/// the DataSource panel and the delegate behind OnViewChanged.
	/// </summary>
	private IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.TabLoadState expiryController;

	/// <summary>
	/// Each view is read into a local once and skipped when null, so this can run before every tab
	/// has built its view.
	/// </summary>
	public void ApplyTemplate()
	{
		GammaExposureChartControl2 strikesView = chartHost2;
		if (strikesView != null)
		{
			strikesView.RefreshAnnotations();
		}
		GammaExposureChartControl expiryView = dataLoader;
		if (expiryView != null)
		{
			expiryView.ApplyChartTheme();
		}
		GammaExposurePanel summaryView = calculator;
		if (summaryView != null)
		{
			summaryView.ApplyStrategy();
		}
		GammaExposurePanel dataSource = expiryController.DataSource;
		if (dataSource != null)
		{
			dataSource.ApplyStrategy();
		}
	}

	/// <summary>
	/// Same null-tolerant pattern as ApplyTemplate, calling each view's own reset or redraw method.
	/// </summary>
	public void ResetZoom()
	{
		GammaExposureChartControl2 strikesView = chartHost2;
		if (strikesView != null)
		{
			strikesView.ResetAxes();
		}
		GammaExposureChartControl expiryView = dataLoader;
		if (expiryView != null)
		{
			expiryView.ResetChartScales();
		}
		GammaExposurePanel summaryView = calculator;
		if (summaryView != null)
		{
			summaryView.RefreshChart();
		}
		GammaExposurePanel dataSource = expiryController.DataSource;
		if (dataSource != null)
		{
			dataSource.RefreshChart();
		}
	}

	private void UpdateViewFromStrategy(object sender, EventArgs e)
	{
		// Returns early when there is no strategy or it resolves no underlying, so nothing is
		// cleared or rebuilt.
		if (strategy == null)
		{
			return;
		}
		if (IxroLio.GammaExposure.Resources.CtlStrikes.GetUserDefinedUnderlying<StrategyContext>(strategy, '\u02F7', 766) == null)
		{
			return;
		}
		// A new by-strike open interest store is built from the underlying's security symbol
		// before the selected view is rebuilt.
		IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.ClearOpenInterest<OpenInterestDB>(new OpenInterestByStrikeDB(SyntheticGexEstimator.GetSecuritySymbol<Security>(IxroLio.GammaExposure.Resources.CtlStrikes.GetUserDefinedUnderlying<StrategyContext>(strategy, '\u025E', 599), '\u0241', 578)), 33, 21);
		int num = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetSelectedTabIndex<SuperTabControl>(tabControl, 769, '\u0339');
		// Only the selected tab is rebuilt: index 0 rebuilds the strikes view, index 1 the expiry
		// view, and any other index, such as the history tab, rebuilds nothing.
		if (num == 0)
		{
			ReleaseStrikesView();
			InitializeStrikesTab();
		}
		else if (num == 1)
		{
			ReleaseExpiryView();
			InitializeExpiryTab();
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override StrategyContext Strategy
	{
		get
		{
			return base.Strategy;
		}
		set
		{
			// The base strategy is set first, then pushed to the strikes, expiry and summary views
			// that already exist.
			base.Strategy = value;
			if (chartHost2 != null)
			{
				IxroLio.GammaExposure.Resources.CtlStrikes.SetStrategy<AbstractPartControl, StrategyContext>(chartHost2, value, 'x', 45);
			}
			if (dataLoader != null)
			{
				IxroLio.GammaExposure.Resources.CtlStrikes.SetStrategy<AbstractPartControl, StrategyContext>(dataLoader, value, '\u038E', 987);
			}
			if (calculator != null)
			{
				calculator.Strategy = value;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public eTabStripAlignment TabAlignment
	{
		get
		{
			return GetTabAlignment<SuperTabControl>(tabControl, 80, 's');
		}
		set
		{
			IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTabAlignment<SuperTabControl>(tabControl, value, 852, 772);
			// Text is set horizontal only for Left or Right alignment; Top or Bottom sets it
			// false.
			tabControl.HorizontalText = (value == eTabStripAlignment.Left || value == eTabStripAlignment.Right);
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public SelectedViewEnum SelectedView
	{
		get
		{
			// Index 2 maps to History; any unmatched index, such as -1 with no selection, falls
			// back to Strikes.
			switch (IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetSelectedTabIndex<SuperTabControl>(tabControl, 586, '\u0272'))
			{
			case 0:
				return SelectedViewEnum.Strikes;
			case 1:
				return SelectedViewEnum.Expiries;
			case 2:
				return SelectedViewEnum.History;
			default:
				return SelectedViewEnum.Strikes;
			}
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool HasCrosshair
	{
		get
		{
			return crosshairEnabled;
		}
		set
		{
			// The flag is kept even when no view exists, so the getter still reports the last
			// value set.
			crosshairEnabled = value;
			if (chartHost2 != null)
			{
				chartHost2.ShowPanel = value;
			}
			if (dataLoader != null)
			{
				dataLoader.ShowMenu = value;
			}
			if (calculator != null)
			{
				calculator.IsLabelVisible = value;
			}
			if (expiryController.DataSource != null)
			{
				expiryController.DataSource.IsLabelVisible = value;
			}
		}
	}

	public event EventHandler OnViewChanged
	{
		// Subscribers are stored in expiryController.CompletedHandler, not in this class; the
		// CompareExchange loop retries when another thread changed the delegate between the read
		// and the swap, so no concurrent add is lost.
		add
		{
			EventHandler eventHandler = expiryController.CompletedHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref expiryController.CompletedHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		// Same lock-free retry loop, removing the handler with Delegate.Remove.
		remove
		{
			EventHandler eventHandler = expiryController.CompletedHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref expiryController.CompletedHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	public event EventHandler OnOpenSettings
	{
		// Lock-free add on openSettingsHandler, the delegate raised by RaiseOpenSettings.
		add
		{
			EventHandler eventHandler = openSettingsHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref openSettingsHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = openSettingsHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref openSettingsHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	public CtlViewGammaExposure()
	{
		// The holders, running flag and queue are created before BuildLayout, and BuildLayout runs
		// before tabControl is first used below.
		expiryController = new IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.TabLoadState();
		theoreticalSurfaces = new ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>>(null);
		exportRequest = new ThreadSafeObject<Tuple<string, int, int, int>>(null);
		expiryController.IsRunning = new ThreadSafeBool(false);
		pendingControls = new ConcurrentQueue<Control>();
		// DateTime.MinValue is earlier than any real refresh time.
		expiryController.LastRefresh = DateTime.MinValue;
		BuildLayout();
		SuperTabLinearGradientColorTable backgroundColors = IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetSuperTabGradientTable<SuperTabColorTable>(GammaExposureData.GetTabStripColor<SuperTabControl>(tabControl, 154, '\u008E'), 323, '\u012A');
		MetroColorGeneratorParameters parameters = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetMetroColorParameters(926, 998);
		Color[] colors = new Color[1]
		{
			GammaExposurePanel.GetCanvasColor(ref parameters, '\u01D5', '\u018F')
		};
		// The tab strip background gradient gets a single generated color.
		SetGradientColors<SuperTabLinearGradientColorTable>(backgroundColors, colors, 246, '\u00E8');
		SuperTabControlBoxStateColorTable closeBoxColors = GammaExposureData.GetControlBoxDefaultState<SuperTabColorTable>(GammaExposureData.GetTabStripColor<SuperTabControl>(tabControl, 676, '\u02B0'), 396, '\u01B9');
		parameters = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetMetroColorParameters(200, 176);
		// The close box image contrasts with the generated color: luminance above 127, say 200,
		// gives Black; 127 or below gives the named color.
		closeBoxColors.Image = IxroLio.GammaExposure.Resources.CtlStrikes.GetLuminanceValue(GammaExposurePanel.GetCanvasColor(ref parameters, '\u02BF', '\u02E5'), 739, 702) > 127 ? Color.Black : GammaExposureCalculator.GetNamedColor(748, 722);
		tabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
		tabControl.SelectedTabIndex = 0;
		// The tab handlers are attached after SelectedTabIndex is set to 0, so that initial
		// selection does not reach them.
		tabControl.SelectedTabChanging += new EventHandler<SuperTabStripSelectedTabChangingEventArgs>(OnSelectedTabChanging);
		tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(OnSelectedTabChanged);
		// The expiry-by-trading-class panel is shown only to users with that permission.
		expiryController.LayoutPanel.Visible = UserInfo.HasPermission(UserPermissions.ExposureByTradingClassExpiry);
		// The strikes view is built here because tab 0 is the initial selection.
		InitializeStrikesTab();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Cancellation is requested only if it has not been already.
			if (expiryController.Cancellation != null && !IxroLio.GammaExposure.Resources.CtlStrikes.IsCancellationRequested<CancellationTokenSource>(expiryController.Cancellation, 446, '\u01E9'))
			{
				GammaExposureData.CancelAndDispose<CancellationTokenSource>(expiryController.Cancellation, 110, 11);
			}
			// The loop body runs at least once and repeats until IsRunning reads false, so the
			// views are released only after background work has stopped touching them.
			do
			{
				GammaExposurePanel.SleepFor(10, 'G', 20);
				GammaExposureCalculator.TryYield(453, 399);
			}
			while (ReadBoolValue<ThreadSafeBool>(expiryController.IsRunning, 939, 898));
			ReleaseStrikesView();
			ReleaseExpiryView();
			ReleaseSummaryView();
			chartHost = null;
			if (expiryController.Cancellation != null)
			{
				GammaExposureData.CancelAndDispose<CancellationTokenSource>(expiryController.Cancellation, 685, 713);
				// The source is cleared so later null checks treat it as gone.
				expiryController.Cancellation = null;
			}
			if (expiryController.Components != null)
			{
				expiryController.Components.Dispose();
				expiryController.Components = null;
			}
		}
		base.Dispose(disposing);
	}

	protected override void WndProc(ref Message m)
	{
		// 1025 to 1027 are WM_USER plus 1 to 3; any other message goes to the base handler.
		switch ((uint)ReadWindowMessage(ref m, 550, 605))
		{
		case 1025u:
		{
			// Set(null) empties the slot, so a repeated message with nothing new held fails the
			// type test and does nothing.
			object item = theoreticalSurfaces.Set(null);
			if (item is Tuple<bool, TheoreticalSurfacesCollection> surfaces)
			{
				RefreshSurfaces(surfaces.Item1, surfaces.Item2);
			}
			return;
		}
		case 1026u:
		{
			object item = exportRequest.Set(null);
			if (item is Tuple<string, int, int, int> progress)
			{
				UpdateProgress(progress.Item1, progress.Item2, progress.Item3, progress.Item4);
			}
			return;
		}
		case 1027u:
		{
			Control control;
			// Every queued control is dequeued; one of none of the three view types is dropped
			// without disposal.
			while (pendingControls.TryDequeue(out control))
			{
				if (control is GammaExposureChartControl2 strikesView)
				{
					DisposeStrikesView(strikesView);
				}
				else if (control is GammaExposureChartControl expiryView)
				{
					DisposeExpiryView(expiryView);
				}
				else if (control is GammaExposurePanel summaryView)
				{
					DisposeSummaryView(summaryView);
				}
			}
			return;
		}
		default:
			base.WndProc(ref m);
			return;
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void RaiseOpenSettings(object sender, EventArgs e)
	{
		// The delegate is copied to a local so a concurrent remove between the null check and the
		// call cannot leave it null.
		EventHandler obj = openSettingsHandler;
		if (obj != null)
		{
			obj(sender, e);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private void OnSettingsChanged(object sender, EventArgs e)
	{
		// Any settings change restarts data acquisition.
		BeginAcquisition();
	}
}
