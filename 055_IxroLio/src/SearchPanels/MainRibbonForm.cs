/*
 * Runs a ribbon window whose document area is a dock manager, with one tab per strategy editor,
 * and keeps the ribbon's leg buttons matched to the active tab. The constructor builds the
 * application menu and three ribbon tabs while dock layout is suspended, then restores the saved
 * quick access toolbar. Tabs are made by CreateDockContainer and found again by matching the
 * control inside each tab's PanelDockContainer. Closing handlers prune a stack of tab Guids so the
 * previously active tab is selected again. The static OpenForms and ActiveForm fields let static
 * helpers search every open window for the tab that hosts a control.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.Resources;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;

namespace SearchPanels
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Registry shared by every instance. FindOwnerForm and SelectDockItem search it,
		/// GetOrCreateInstance falls back to its first entry, and FormClosed removes the closing
		/// form from it.
		/// </summary>
		internal static readonly List<MainRibbonForm> OpenForms;
		/// <summary>
		/// Hides Form.ActiveForm with this type's own tracking. The Activated handler sets it, and
		/// FormClosed clears it only when it still points at the closing form.
		/// </summary>
		internal static new MainRibbonForm ActiveForm;
		/// <summary>
		/// Fallback used when no active dock container is reported. OnActiveDockContainerChanged
		/// updates it and clears it only once no bar holds any item.
		/// </summary>
		private DockContainerItem lastActiveItem;
		/// <summary>
		/// Guids of activated tabs, with the most recent on top. RememberActiveItem pushes each
		/// activation, so the same tab can appear more than once. OnDockTabClosing removes every
		/// copy belonging to a closing tab.
		/// </summary>
		private readonly Stack<Guid> activeItemHistory;
		private IContainer components;
		private RibbonControl ribbonControl;
		private QatCustomizeItem qatCustomizeItem;
		private DockSite dockSite1;
		private DockSite dockSite2;
		private DockSite dockSite3;
		private DockSite dockSite4;
		private DockSite dockSite5;
		private ImageList imageList;
		internal TabItemRef TabHolder;
		/// <summary>
		/// Holds the add, edit and remove leg buttons and the ribbon tab selected at startup, all
		/// filled in by BuildLegsTab.
		/// </summary>
		internal ButtonSetRef ButtonHolder;
		internal PanelTabRef PanelTabHolder;
		/// <summary>
		/// Shared state read throughout the form: DockManager, DocumentBar, ApplicationButton, the
		/// ClosingItems map and StrategyCounter.
		/// </summary>
		private CheckBoxHelper.ManagerState state;

		static MainRibbonForm()
		{
			OpenForms = new List<MainRibbonForm>();
		}

		public MainRibbonForm()
		{
			state = new CheckBoxHelper.ManagerState();
			// Used as a set of tabs waiting to close; the stored value is always 1.
			// RefreshDockItems fills it and OnDockTabClosed empties it.
			state.ClosingItems = new ConcurrentDictionary<DockContainerItem, int>();
			activeItemHistory = new Stack<Guid>();
			TabHolder = new TabItemRef();
			// Starts at 1, so the first tab from AddNewStrategy is numbered 1.
			state.StrategyCounter = 1;
			ButtonHolder = new ButtonSetRef();
			PanelTabHolder = new PanelTabRef();
			InitializeComponent();
			// The icon path is the base directory joined with two resolved segments. The icon is
			// set only when the file exists, so a missing file leaves the default icon in place.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CtlCollectionEditor.ResolveText(typeof(StringResources), 2121843493, null, 8), TableLayoutHelper.DecodeString(null, 1911054102, 2));
			if (File.Exists(iconPath))
				Icon = new Icon(iconPath);
			// Creates the window handle before the dock events are hooked.
			// OnActiveDockContainerChanged and OnDockTabClosing call BeginInvoke, which needs a
			// handle to post to.
			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();
			_ = Handle;
			state.DockManager.ActiveDockContainerChanged += OnActiveDockContainerChanged;
			state.DockManager.DockTabClosing += OnDockTabClosing;
			state.DockManager.DockTabClosed += OnDockTabClosed;
			state.DockManager.BarDock += OnBarDock;
			// Layout stays suspended while the tabs are built, and is resumed once they are done.
			state.DockManager.SuspendLayout = true;
			// Call order matters. BuildLegsTab sets ButtonHolder.SelectedTab and the three leg
			// buttons, which are read at the end of the constructor. The ribbon tabs are added in
			// this order: Legs, Window, Home.
			BuildApplicationMenu();
			BuildLegsTab();
			BuildWindowTab();
			BuildHomeTab();
			state.DockManager.SuspendLayout = false;
			CtlAutoBriefRunning.EnableAutoTooltips(ribbonControl, 359, 'ċ');
			ribbonControl.BeforeQatCustomizeDialog += OnBeforeQatCustomizeDialog;
			ribbonControl.AfterQatCustomizeDialog += OnAfterQatCustomizeDialog;
			// Restores the layout saved by OnAfterQatCustomizeDialog. An empty or missing value
			// keeps the default toolbar.
			string qatLayout = Iceberg.Search.QATLayout;
			if (!string.IsNullOrEmpty(qatLayout))
				ribbonControl.QatLayout = qatLayout;
			// No tab exists yet, so GetCurrentStrategy returns null and UpdateCommandButtons
			// starts with all three leg buttons disabled.
			ribbonControl.SelectedRibbonTabItem = ButtonHolder.SelectedTab;
			UpdateCommandButtons();
		}

		/// <summary>
		/// Returns null when the active tab hosts any other kind of control, or when there is no
		/// tab at all.
		/// </summary>
		internal StrategyEditorControl2 GetCurrentStrategy()
		{
			return GetActiveContent() as StrategyEditorControl2;
		}

		/// <summary>
		/// Reuses ActiveForm when it is still alive. Otherwise it takes the first entry of
		/// OpenForms, which is not checked for disposal. A new form is built only when neither
		/// exists. The chosen form is always brought to front and shown.
		/// </summary>
		public static MainRibbonForm GetOrCreateInstance()
		{
			MainRibbonForm form = null;
			if (ActiveForm != null && !ActiveForm.IsDisposed && !ActiveForm.Disposing)
				form = ActiveForm;
			else if (OpenForms.Count > 0)
				form = OpenForms[0];
			if (form == null)
				form = new MainRibbonForm();
			form.BringToFront();
			form.Show();
			return form;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Closes every dock tab before the form goes away, so each tab's closing and closed
		/// handlers run and dispose its panel.
		/// </summary>
		private void MainRibbonForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			RefreshDockItems();
		}

		private void MainRibbonForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			OpenForms.Remove(this);
			if (ActiveForm == this)
				ActiveForm = null;
		}

		private void MainRibbonForm_Activated(object sender, EventArgs e)
		{
			ActiveForm = this;
		}

		/// <summary>
		/// Enables or disables the leg buttons from the strategy editor in the active tab, if there
		/// is one.
		/// </summary>
		private void UpdateCommandButtons()
		{
			ButtonHolder.UpdateButtonStates(GetCurrentStrategy());
		}

		/// <summary>
		/// Returns a flat snapshot of the items on every bar. Callers can then close tabs while
		/// looping without changing a bar's collection under them. An exception is logged and the
		/// items gathered so far are returned, so the result is never null.
		/// </summary>
		internal List<DockContainerItem> CollectDockItems()
		{
			List<DockContainerItem> items = new List<DockContainerItem>();
			try
			{
				foreach (Bar bar in state.DockManager.Bars)
				{
					if (bar == null || bar.Items == null)
						continue;
					foreach (DockContainerItem item in bar.Items)
						items.Add(item);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			return items;
		}

		/// <summary>
		/// Closes all tabs through the document bar, whichever bar each tab sits on. Layout is
		/// suspended during the work, and the earlier suspend state is restored in finally rather
		/// than simply turned off.
		/// </summary>
		internal void RefreshDockItems()
		{
			bool wasSuspended = state.DockManager.SuspendLayout;
			try
			{
				state.DockManager.SuspendLayout = true;
				List<DockContainerItem> items = CollectDockItems();
				if (items == null)
					return;
				foreach (DockContainerItem item in items)
				{
					if (item == null)
						continue;
					// Each item is marked before its close is requested. AddOrUpdate sets the
					// value to 1 whether or not the key exists, so a repeated item is counted
					// once.
					state.ClosingItems.AddOrUpdate(item, 1, (key, value) => 1);
					state.DocumentBar.CloseDockTab(item);
				}
				// Pumps messages until OnDockTabClosed has removed every marked item with
				// TryRemove. This lets queued close work and BeginInvoke callbacks run before the
				// method returns.
				while (state.ClosingItems.Count > 0)
					Application.DoEvents();
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			finally
			{
				state.DockManager.SuspendLayout = wasSuspended;
			}
		}

		/// <summary>
		/// Closes one tab on the bar that holds it, then picks a neighbour to select. Example with
		/// three tabs: closing index 2 (the last) selects index 1, while closing index 0 keeps
		/// index 0, which is now the former second tab. Closing a sole tab gives index -1, so
		/// nothing is selected. A bar left empty is removed unless it is the document bar, which
		/// always stays.
		/// </summary>
		internal void DetachDockItem(DockContainerItem item)
		{
			if (item == null)
				return;
			Bar emptyBar = null;
			foreach (Bar bar in state.DockManager.Bars)
			{
				if (bar == null || bar.Items == null)
					continue;
				if (!bar.Items.Contains(item))
					continue;
				int index = bar.Items.IndexOf(item);
				if (index == bar.Items.Count - 1)
					index--;
				bar.CloseDockTab(item);
				if (bar.Items.Count == 0 && bar != state.DocumentBar)
				{
					emptyBar = bar;
					break;
				}
				if (index >= 0)
					bar.SelectedDockTab = index;
			}
			// The bar is removed after the loop, because removing it inside the foreach would
			// change the Bars collection being enumerated.
			if (emptyBar != null)
				state.DockManager.RemoveBar(emptyBar);
			UpdateCommandButtons();
		}

		internal void DetachActiveDockItem()
		{
			// Falls back to lastActiveItem when no active container is reported, for example while
			// focus is outside the dock area.
			DockContainerItem item = CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 842, 829);
			if (item == null)
				item = lastActiveItem;
			DetachDockItem(item);
		}

		/// <summary>
		/// Closes every tab except the one that hosts the active content. Nothing happens when the
		/// active content has no tab.
		/// </summary>
		internal void RebuildDockItems()
		{
			DockContainerItem current = FindDockItem(GetActiveContent());
			if (current == null)
				return;
			List<DockContainerItem> others = new List<DockContainerItem>();
			foreach (Bar bar in state.DockManager.Bars)
			{
				if (bar == null || bar.Items == null)
					continue;
				foreach (DockContainerItem item in bar.Items)
				{
					if (item == null || item == current)
						continue;
					others.Add(item);
				}
			}
			// This pass skips items already collected, so each tab is closed once.
			foreach (Bar bar in state.DockManager.Bars)
			{
				if (bar == null || bar.Items == null)
					continue;
				foreach (DockContainerItem item in bar.Items)
				{
					if (item == null || item == current || others.Contains(item))
						continue;
					others.Add(item);
				}
			}
			foreach (DockContainerItem item in others)
				state.DocumentBar.CloseDockTab(item);
		}

		/// <summary>
		/// The kind's numeric value becomes the tab's image index in imageList, which OnBarDock
		/// assigns to every bar. The new tab opens on the active tab's bar when one can be found,
		/// and on the document bar otherwise. It is then selected and its panel focused. The id
		/// goes to the item's constructor.
		/// </summary>
		internal beeDockContainerItem CreateDockContainer(Control content, string text, DockContainerKind kind, Guid id)
		{
			int imageIndex = (int)kind;
			PanelDockContainer panel = new PanelDockContainer();
			if (content != null)
			{
				content.Dock = DockStyle.Fill;
				panel.Controls.Add(content);
			}
			beeDockContainerItem item = new beeDockContainerItem(id);
			item.Text = text;
			item.Control = panel;
			item.ImageIndex = imageIndex;
			Bar targetBar = null;
			// Looks up the active item before the new item is added, so the new tab lands beside
			// whatever was active until now.
			DockContainerItem activeItem = CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 128, 247);
			if (activeItem != null)
				targetBar = SearchResultSortControl.GetBar(state.DockManager, activeItem, 779, '̶') as Bar;
			if (targetBar == null)
				targetBar = state.DocumentBar;
			targetBar.Items.Add(item);
			targetBar.Visible = true;
			targetBar.RecalcLayout();
			targetBar.SelectedDockContainerItem = item;
			panel.Focus();
			return item;
		}

		/// <summary>
		/// Returns the first control inside the tab's PanelDockContainer, which is the control
		/// CreateDockContainer placed there. Returns null for a null item, a different kind of
		/// container, or an empty panel.
		/// </summary>
		internal static Control GetDockContent(DockContainerItem item)
		{
			if (item == null)
				return null;
			PanelDockContainer panel = item.Control as PanelDockContainer;
			if (panel == null)
				return null;
			if (panel.Controls.Count < 1)
				return null;
			return panel.Controls[0];
		}

		/// <summary>
		/// Does nothing when the control is not hosted in a tab of this form.
		/// </summary>
		public void SetDockItemName(Control content, string text)
		{
			DockContainerItem item = FindDockItem(content);
			if (item == null)
				return;
			item.Text = text;
		}

		/// <summary>
		/// Linear search by reference over the snapshot from CollectDockItems; the first tab whose
		/// hosted control is this exact instance wins.
		/// </summary>
		public DockContainerItem FindDockItem(Control content)
		{
			if (content == null)
				return null;
			List<DockContainerItem> items = CollectDockItems();
			if (items == null)
				return null;
			foreach (DockContainerItem item in items)
			{
				if (item == null)
					continue;
				if (GetDockContent(item) == content)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Asks each open form in registry order and returns the first that hosts the control, or
		/// null.
		/// </summary>
		internal static MainRibbonForm FindOwnerForm(Control content)
		{
			if (content == null)
				return null;
			foreach (MainRibbonForm form in OpenForms)
			{
				if (form.FindDockItem(content) != null)
					return form;
			}
			return null;
		}

		/// <summary>
		/// Brings the tab that hosts content to the front of its bar, in whichever open form owns
		/// it. Nothing is closed here. The call is a no-op when no form or tab matches, including
		/// when content is null.
		/// </summary>
		public static void CloseOwnerDock(Control content)
		{
			MainRibbonForm form = FindOwnerForm(content);
			if (form == null)
				return;
			DockContainerItem item = form.FindDockItem(content);
			if (item == null)
				return;
			foreach (Bar bar in form.state.DockManager.Bars)
			{
				if (bar == null)
					continue;
				if (!bar.Items.Contains(item))
					continue;
				bar.SelectedDockContainerItem = item;
				return;
			}
		}

		/// <summary>
		/// Searches every bar of every open form for the tab whose container Guid equals id and
		/// selects the first match. Guid.Empty is ignored, so tabs without an id are never matched.
		/// </summary>
		private static void SelectDockItem(Guid id)
		{
			if (id == Guid.Empty)
				return;
			foreach (MainRibbonForm form in OpenForms)
			{
				if (form == null)
					continue;
				foreach (Bar bar in form.state.DockManager.Bars)
				{
					if (bar == null)
						continue;
					foreach (beeDockContainerItem item in bar.Items)
					{
						if (item == null)
							continue;
						if (StrategyEditorControl.GetContainerGuid(item, 387, 428) != id)
							continue;
						bar.SelectedDockContainerItem = item;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Gives the control hosted in the active tab. It falls back to the last known active tab,
		/// and returns null when there is neither.
		/// </summary>
		private Control GetActiveContent()
		{
			DockContainerItem item = CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 683, 732);
			if (item == null)
				item = lastActiveItem;
			return GetDockContent(item);
		}

		/// <summary>
		/// Also called directly with null arguments from OnDockTabClosed. When nothing is reported
		/// active, lastActiveItem is kept while any tab still exists and cleared only once every
		/// bar is empty. The history push and button update are posted with BeginInvoke, so they
		/// run after the current dock event has finished.
		/// </summary>
		private void OnActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
		{
			try
			{
				if (CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 37, 82) == null)
				{
					int itemCount = 0;
					foreach (Bar bar in state.DockManager.Bars)
					{
						if (bar == null || bar.Items == null)
							continue;
						itemCount += bar.Items.Count;
					}
					// Tabs exist but none is active, so the method returns without queueing
					// RememberActiveItem and leaves the buttons as they are.
					if (itemCount != 0)
						return;
					lastActiveItem = null;
				}
				else
				{
					lastActiveItem = CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 855, 800);
				}
				// BeginInvoke cannot post to a disposed form, so a form that is tearing down stops
				// here.
				if (IsDisposed || Disposing)
					return;
				BeginInvoke(new MethodInvoker(RememberActiveItem));
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Tabs without hosted content return before the try, so their history is not pruned and no
		/// earlier tab is reselected. For other tabs the title is logged. The finally block then
		/// removes every copy of the closing tab's Guid from the history and queues reselection of
		/// the newest remaining entry.
		/// </summary>
		private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
		{
			if (e == null || e.DockContainerItem == null)
				return;
			if (GetDockContent(e.DockContainerItem) == null)
				return;
			try
			{
				SearchUI.SelectLogger(345, 298).Info(CtlDesigner.DecodeStringTable(1L, typeof(StringResources), 192676878, 0) + e.DockContainerItem.Text);
			}
			catch (Exception ex)
			{
				SearchUI.SelectLogger(523, 632).Error(ex);
			}
			finally
			{
				try
				{
					beeDockContainerItem closingItem = e.DockContainerItem as beeDockContainerItem;
					if (closingItem != null)
					{
						// Stack.ToList lists the top first, and pushing back from the last index
						// to the first keeps that order. Example: top to bottom [C, B, A], closing
						// B gives [C, A]. A is pushed, then C, so C is on top again.
						List<Guid> remaining = activeItemHistory.ToList();
						remaining.RemoveAll(id => id == StrategyEditorControl.GetContainerGuid(closingItem, 386, 429));
						activeItemHistory.Clear();
						for (int i = remaining.Count - 1; i >= 0; i--)
							activeItemHistory.Push(remaining[i]);
					}
					if (activeItemHistory.Count > 0)
					{
						Guid previousId = Guid.Empty;
						// Empty Guids are popped and skipped. The chosen Guid leaves the stack
						// here, and RememberActiveItem pushes it back once SelectDockItem
						// activates that tab.
						while (previousId == Guid.Empty)
							previousId = activeItemHistory.Pop();
						BeginInvoke(new MethodInvoker(() => SelectDockItem(previousId)));
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
		}

		/// <summary>
		/// Finishes a close. It removes the item from its bar, selects a neighbour using the same
		/// index rule as DetachDockItem, and drops an emptied bar that is not the document bar. It
		/// disposes the panel along with its child content, then removes the item from
		/// ClosingItems, which is what lets the wait loop in RefreshDockItems end. Finally it
		/// disposes the item. The finally block re-runs the active-change logic so the history and
		/// buttons reflect the remaining tabs.
		/// </summary>
		private void OnDockTabClosed(object sender, DockTabClosingEventArgs e)
		{
			try
			{
				if (e == null || e.DockContainerItem == null)
					return;
				Bar emptyBar = null;
				foreach (Bar bar in state.DockManager.Bars)
				{
					if (bar == null || bar.Items == null)
						continue;
					if (!bar.Items.Contains(e.DockContainerItem))
						continue;
					int index = bar.Items.IndexOf(e.DockContainerItem);
					if (index == bar.Items.Count - 1)
						index--;
					bar.Items.Remove(e.DockContainerItem);
					if (bar.Items.Count == 0 && bar != state.DocumentBar)
					{
						emptyBar = bar;
						break;
					}
					if (index >= 0)
					{
						bar.SelectedDockTab = index;
						break;
					}
				}
				if (emptyBar != null)
					state.DockManager.RemoveBar(emptyBar);
				PanelDockContainer panel = e.DockContainerItem.Control as PanelDockContainer;
				if (panel != null)
					panel.Dispose();
				// The Control reference is cleared after the panel is disposed, so the item no
				// longer points at a disposed panel when it is disposed itself.
				e.DockContainerItem.Control = null;
				int ignored;
				state.ClosingItems.TryRemove(e.DockContainerItem, out ignored);
				e.DockContainerItem.Dispose();
			}
			finally
			{
				OnActiveDockContainerChanged(this, null);
			}
		}

		/// <summary>
		/// Runs whenever a bar docks. It reapplies the same tab style, layout and image lists to
		/// every bar, not only the one that just docked. Assigning imageList here is what lets the
		/// ImageIndex chosen in CreateDockContainer find its image.
		/// </summary>
		private void OnBarDock(object sender, EventArgs e)
		{
			foreach (Bar bar in state.DockManager.Bars)
			{
				if (bar == null)
					continue;
				CtlUnderlyingList.ApplyBarOptions(bar, true, 600, 528);
				CtlUnderlyingList.ApplyBarOptions(bar, false, 239, 166);
				CtlUnderlyingList.ApplyBarOptions(bar, true, 397, 455);
				SearchResultsView.SetBarDocking(bar, false, 952, 'Ϥ');
				SearchResultsPanel.ConfigureBar(bar, true, 'a', '"');
				CtlUnderlyingList.ApplyBarOptions(bar, true, 4, 79);
				bar.DockTabAlignment = eTabStripAlignment.Top;
				LegEditorControl2.SetBarState(bar, true, 'Ŀ', 358);
				CtlUnderlyingList.SetBarDoubleClickBehavior(bar, eDoubleClickBarBehavior.Default, 372, 353);
				LegEditorControl2.SetBarState(bar, false, '̩', 883);
				bar.LayoutType = eLayoutType.DockContainer;
				bar.Stretch = true;
				bar.Style = eDotNetBarStyle.OfficeMobile2014;
				bar.TabNavigation = true;
				bar.TabStop = false;
				bar.Images = imageList;
				bar.ImagesLarge = imageList;
				bar.ImagesMedium = imageList;
				bar.WrapItemsDock = true;
			}
		}

		/// <summary>
		/// Adds five commands to the application button: new, open templates, save, close and exit.
		/// BeginGroup puts a separator before close and another before exit.
		/// </summary>
		private void BuildApplicationMenu()
		{
			ButtonItem newStrategyButton = new ButtonItem();
			newStrategyButton.Text = SearchUI.LocalizedString43();
			ButtonItem openTemplatesButton = new ButtonItem();
			openTemplatesButton.Text = SearchUI.LocalizedString44();
			ButtonItem saveStrategyButton = new ButtonItem();
			saveStrategyButton.Text = SearchUI.LocalizedString45();
			ButtonItem closeStrategyButton = new ButtonItem();
			closeStrategyButton.Text = SearchUI.LocalizedString42();
			closeStrategyButton.BeginGroup = true;
			ButtonItem exitButton = new ButtonItem();
			exitButton.Text = SearchUI.LocalizedString41();
			exitButton.BeginGroup = true;
			newStrategyButton.Click += OnNewStrategyClick;
			openTemplatesButton.Click += OnOpenTemplatesClick;
			saveStrategyButton.Click += OnSaveStrategyClick;
			closeStrategyButton.Click += OnCloseStrategyClick;
			exitButton.Click += OnExitClick;
			state.ApplicationButton.SubItems.AddRange(new BaseItem[] { newStrategyButton, openTemplatesButton, saveStrategyButton, closeStrategyButton, exitButton });
		}

		/// <summary>
		/// Builds the Home tab with a website bar and a help bar, each holding buttons with images
		/// read from files under the base directory. Each of those files must exist, because
		/// Image.FromFile throws when a path is missing. The panel is added to the ribbon's
		/// controls and the tab to its items, so both show.
		/// </summary>
		private void BuildHomeTab()
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			RibbonTabItem homeTab = new RibbonTabItem();
			homeTab.Text = SearchUI.LocalizedString51();
			homeTab.Style = eDotNetBarStyle.OfficeMobile2014;
			TabHolder.Tab = homeTab;
			RibbonPanel homePanel = new RibbonPanel();
			homePanel.Dock = DockStyle.Fill;
			homeTab.Panel = homePanel;

			RibbonBar websiteBar = new RibbonBar();
			websiteBar.LicenseKey = CtlDesigner.DecodeStringTable(4L, typeof(CtlSearchInProgress), 192676163, 5);
			websiteBar.Text = SearchUI.LocalizedString46();
			websiteBar.ItemSpacing = 4;
			ItemContainer websiteContainer = new ItemContainer();
			websiteContainer.ItemSpacing = 4;
			ButtonItem websiteButton = new ButtonItem();
			websiteButton.Text = SearchUI.LocalizedString52();
			websiteButton.ImagePosition = eImagePosition.Top;
			websiteButton.Click += OpenWebsite;
			websiteButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(ControlBinder.Entry), 2121843498, null, 7), TableLayoutHelper.DecodeString(null, 1911052427, 6)), true);
			websiteButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(LegEditorControl3.LegIndexFilter), 2121843496, null, 5), SearchResultsGrid.LookupString(3, null, 231282237)), true);
			websiteContainer.SubItems.Add(websiteButton);
			websiteBar.Items.Add(websiteContainer);
			homeTab.Panel.Controls.Add(websiteBar);

			RibbonBar helpBar = new RibbonBar();
			helpBar.LicenseKey = CtlDesigner.DecodeStringTable(3L, typeof(CtlWizardFutureSize), 192676162, 4);
			helpBar.Text = SearchUI.LocalizedString47();
			helpBar.ItemSpacing = 4;
			ItemContainer helpContainer = new ItemContainer();
			helpContainer.ItemSpacing = 4;
			ButtonItem noticeButton = new ButtonItem();
			noticeButton.Text = SearchUI.LocalizedString50();
			noticeButton.ImagePosition = eImagePosition.Top;
			ButtonItem releaseNotesButton = new ButtonItem();
			releaseNotesButton.Text = SearchUI.LocalizedString48();
			releaseNotesButton.ImagePosition = eImagePosition.Top;
			ButtonItem userGuideButton = new ButtonItem();
			userGuideButton.Text = SearchUI.LocalizedString49();
			userGuideButton.ImagePosition = eImagePosition.Top;
			noticeButton.Click += ShowNotice;
			releaseNotesButton.Click += ShowReleaseNotes;
			userGuideButton.Click += OpenUserGuide;
			helpContainer.SubItems.Add(noticeButton);
			helpContainer.SubItems.Add(releaseNotesButton);
			helpContainer.SubItems.Add(userGuideButton);
			helpBar.Items.Add(helpContainer);
			noticeButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchEditorPanel), 2121843500, null, 1), TableLayoutHelper.DecodeString(null, 1911052447, 3)), true);
			noticeButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SymbolSelectorPanel), 2121843501, null, 0), SearchResultsGrid.LookupString(1, null, 231282227)), true);
			releaseNotesButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(CtlSearchResultsList), 2121843498, null, 7), StrategyPanel.LookupDecodedString(620196901, 3, 2)), true);
			releaseNotesButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(CtlSimpleResultsList.ResultItem), 2121843502, null, 3), CtlCollectionEditor.ResolveText(typeof(CtlMasterStrategy.PageDownloader), 2121844721, null, 2)), true);
			userGuideButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(CtlMasterStrategy.TabItemColorPalette), 2121843501, null, 0), SearchMainForm.ResolveString('x', 7, 956785649, 6L)), true);
			userGuideButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchBriefPanel), 2121843498, null, 7), StrategyEditorControl2.DecodeStringEntry(6, typeof(LegEditorControl.StrikeFilterHandlers), null, 1048177640)), true);
			homeTab.Panel.Controls.Add(helpBar);
			ribbonControl.Controls.Add(homeTab.Panel);
			ribbonControl.Items.Add(homeTab);
		}

		/// <summary>
		/// Builds the Legs tab with add, edit and remove leg buttons. It also gives ButtonHolder
		/// those buttons and this tab, which the constructor and UpdateCommandButtons rely on, so
		/// this method must run before either reads ButtonHolder.
		/// </summary>
		private void BuildLegsTab()
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			RibbonTabItem legsTab = new RibbonTabItem();
			legsTab.Text = SearchUI.LocalizedString56();
			legsTab.Style = eDotNetBarStyle.OfficeMobile2014;
			ButtonHolder.SelectedTab = legsTab;
			RibbonPanel legsPanel = new RibbonPanel();
			legsPanel.Dock = DockStyle.Fill;
			legsTab.Panel = legsPanel;

			RibbonBar legsBar = new RibbonBar();
			legsBar.LicenseKey = CtlDesigner.DecodeStringTable(6L, typeof(CtlSimpleResultsList.PropertyValueReader), 192676161, 7);
			legsBar.Text = SearchUI.LocalizedString56();
			legsBar.ItemSpacing = 4;
			ItemContainer legsContainer = new ItemContainer();
			legsContainer.ItemSpacing = 4;
			ButtonItem addLegButton = new ButtonItem();
			addLegButton.Text = SearchUI.LocalizedString53();
			addLegButton.ImagePosition = eImagePosition.Top;
			ButtonItem editLegButton = new ButtonItem();
			editLegButton.Text = SearchUI.LocalizedString55();
			editLegButton.ImagePosition = eImagePosition.Top;
			ButtonItem removeLegButton = new ButtonItem();
			removeLegButton.Text = SearchUI.LocalizedString54();
			removeLegButton.ImagePosition = eImagePosition.Top;
			addLegButton.Click += OnAddLegClick;
			editLegButton.Click += OnEditLegClick;
			removeLegButton.Click += OnRemoveLegClick;
			addLegButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchResultsView.ReplaceFilterClosure), 2121843500, null, 1), StrategyEditorControl2.DecodeStringEntry(5, typeof(CtlMasterStrategy.PageDownloader), null, 1048177559)), true);
			addLegButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(FormSimpleTemplateSelection.PreviewClosure), 2121843503, null, 2), CtlDesigner.DecodeStringTable(12L, typeof(FormSimpleTemplateSelection.ImageHolder), 192677848, 3)), true);
			editLegButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchResultSortControl), 2121843498, null, 7), TableLayoutHelper.DecodeString(null, 1911052456, 1)), true);
			editLegButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(LegStrikesEditor), 2121843496, null, 5), SearchResultsGrid.LookupString(4, null, 231282212)), true);
			removeLegButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchLegPanel), 2121843499, null, 6), StrategyPanel.LookupDecodedString(620197335, 13, 3)), true);
			removeLegButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(StrategyEditorControl.StrategyTabState), 2121843499, null, 6), CtlCollectionEditor.ResolveText(typeof(LegEditorControl2), 2121844718, null, 1)), true);
			legsContainer.SubItems.Add(addLegButton);
			legsContainer.SubItems.Add(editLegButton);
			legsContainer.SubItems.Add(removeLegButton);
			legsBar.Items.Add(legsContainer);
			// Primary is add, Tertiary is edit and Secondary is remove. UpdateButtonStates enables
			// add whenever a strategy is active, but edit and remove only when that strategy has a
			// selection.
			ButtonHolder.PrimaryButton = addLegButton;
			ButtonHolder.TertiaryButton = editLegButton;
			ButtonHolder.SecondaryButton = removeLegButton;
			legsTab.Panel.Controls.Add(legsBar);
			ribbonControl.Controls.Add(legsTab.Panel);
			ribbonControl.Items.Add(legsTab);
		}

		/// <summary>
		/// Builds the Window tab. It has a window list button that starts disabled, and three close
		/// commands: close the active tab, close all tabs, and close all but the active tab.
		/// </summary>
		private void BuildWindowTab()
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			RibbonTabItem windowTab = new RibbonTabItem();
			windowTab.Text = SearchUI.LocalizedString61();
			windowTab.Style = eDotNetBarStyle.OfficeMobile2014;
			PanelTabHolder.Tab = windowTab;
			RibbonPanel windowPanel = new RibbonPanel();
			windowPanel.Dock = DockStyle.Fill;
			windowTab.Panel = windowPanel;

			RibbonBar windowBar = new RibbonBar();
			windowBar.LicenseKey = CtlDesigner.DecodeStringTable(12L, typeof(CtlAutoBriefCollectionEditor.ComponentMenuHandler), 192676167, 1);
			windowBar.Text = SearchUI.LocalizedString61();
			windowBar.ItemSpacing = 4;
			ItemContainer windowListContainer = new ItemContainer();
			windowListContainer.ItemSpacing = 4;
			ButtonItem windowListButton = new ButtonItem();
			windowListButton.Text = SearchUI.LocalizedString60();
			windowListButton.ImagePosition = eImagePosition.Top;
			windowListButton.AutoExpandOnClick = true;
			windowListContainer.SubItems.Add(windowListButton);
			windowBar.Items.Add(windowListContainer);
			windowListButton.Enabled = false;

			ItemContainer closeContainer = new ItemContainer();
			closeContainer.ItemSpacing = 4;
			ButtonItem closeActiveButton = new ButtonItem();
			closeActiveButton.Text = SearchUI.LocalizedString57();
			closeActiveButton.ImagePosition = eImagePosition.Top;
			ButtonItem closeAllButton = new ButtonItem();
			closeAllButton.Text = SearchUI.LocalizedString58();
			closeAllButton.ImagePosition = eImagePosition.Top;
			ButtonItem closeOthersButton = new ButtonItem();
			closeOthersButton.Text = SearchUI.LocalizedString59();
			closeOthersButton.ImagePosition = eImagePosition.Top;
			closeActiveButton.Click += OnCloseActiveClick;
			closeAllButton.Click += OnCloseAllClick;
			closeOthersButton.Click += OnCloseOthersClick;
			closeContainer.SubItems.Add(closeActiveButton);
			closeContainer.SubItems.Add(closeAllButton);
			closeContainer.SubItems.Add(closeOthersButton);
			windowBar.Items.Add(closeContainer);
			closeActiveButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SearchEditorPanel), 2121843501, null, 0), SearchMainForm.ResolveString('k', 3, 956785628, 9L)), true);
			closeActiveButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(StrategyPanel), 2121843497, null, 4), StrategyEditorControl2.DecodeStringEntry(7, typeof(CtlConversionStrategySearch), null, 1048177536)), true);
			closeAllButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(StrategyBinder), 2121843497, null, 4), CtlDesigner.DecodeStringTable(15L, typeof(FormSimpleTemplateSelection.EventForwarder), 192677804, 7)), true);
			closeAllButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(CtlPayoffPreview.PayoffRequest), 2121843499, null, 6), TableLayoutHelper.DecodeString(null, 1911052484, 1)), true);
			closeOthersButton.Image = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(SymbolSelectionForm), 2121843503, null, 2), SearchResultsGrid.LookupString(5, null, 231282186)), true);
			closeOthersButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, CtlCollectionEditor.ResolveText(typeof(CtlUnderlyingList.SelectionMatcher), 2121843498, null, 7), StrategyPanel.LookupDecodedString(620197313, 8, 3)), true);
			windowTab.Panel.Controls.Add(windowBar);
			ribbonControl.Controls.Add(windowTab.Panel);
			ribbonControl.Items.Add(windowTab);
		}

		/// <summary>
		/// Returns null, and opens no tab, for an empty path, a missing file, or a loaded object
		/// that is not a SearchStrategy. A loaded strategy gets a tab titled with the file name and
		/// a fresh Guid. When activate is true, CloseOwnerDock brings the new tab to the front.
		/// </summary>
		internal StrategyEditorControl2 CreateSearchStrategy(string path, bool activate)
		{
			StrategyBinder binder = new StrategyBinder();
			binder.OwnerForm = this;
			if (string.IsNullOrEmpty(path))
				return null;
			if (!File.Exists(path))
				return null;
			Exception loadError = null;
			object loaded = ImagePreviewControl.LoadStrategy(path, true, ref loadError, 'Ʊ', 502);
			if (!(loaded is SearchStrategy))
				return null;
			binder.Strategy = new StrategyEditorControl2 { Strategy = (SearchStrategy)loaded };
			// The binder keeps the form and the editor. Selection changes refresh the leg buttons,
			// and the saved handler retitles the tab with the strategy's name.
			binder.Strategy.AddSelectionChangedHandler(new EventHandler(binder.OnStrategyUpdated));
			binder.Strategy.AddSavedHandler(new EventHandler(binder.OnStrategyStopped));
			CreateDockContainer(binder.Strategy, Path.GetFileName(path), default(DockContainerKind), Guid.NewGuid());
			if (activate)
				CloseOwnerDock(binder.Strategy);
			return binder.Strategy;
		}

		/// <summary>
		/// Opens an empty strategy editor in a new tab and brings it to the front. The tab's id is
		/// the editor's own StrategyId rather than a new Guid.
		/// </summary>
		internal void AddNewStrategy()
		{
			TabStrategyBinder binder = new TabStrategyBinder();
			binder.OwnerForm = this;
			binder.Strategy = new StrategyEditorControl2();
			binder.Strategy.AddSelectionChangedHandler(new EventHandler(binder.OnTabStrategyUpdated));
			binder.Strategy.AddSavedHandler(new EventHandler(binder.OnTabStrategyStopped));
			// The counter only grows for the life of the form, so numbers are not reused after
			// tabs close. Example: the third call formats its title with 3 and leaves the counter
			// at 4.
			int number = state.StrategyCounter;
			state.StrategyCounter = number + 1;
			CreateDockContainer(binder.Strategy, string.Format(SearchUI.LocalizedString35(), number), default(DockContainerKind), binder.Strategy.StrategyId);
			CloseOwnerDock(binder.Strategy);
		}

		/// <summary>
		/// Turns off glass on the quick access toolbar customize dialog before it is shown.
		/// </summary>
		private static void OnBeforeQatCustomizeDialog(object sender, QatCustomizeDialogEventArgs e)
		{
			QatCustomizeDialog dialog = e.Dialog as QatCustomizeDialog;
			if (dialog != null)
				dialog.EnableGlass = false;
		}

		/// <summary>
		/// Saves the customized toolbar layout so the next form's constructor can restore it.
		/// </summary>
		private void OnAfterQatCustomizeDialog(object sender, QatCustomizeDialogEventArgs e)
		{
			Iceberg.Search.QATLayout = ribbonControl.QatLayout;
		}

		/// <summary>
		/// Runs after BeginInvoke from OnActiveDockContainerChanged. It pushes the Guid of the
		/// active tab, or failing that the last active one, onto the history, skipping Guid.Empty.
		/// It then refreshes the leg buttons. Errors are logged rather than thrown back into the
		/// message loop.
		/// </summary>
		private void RememberActiveItem()
		{
			try
			{
				beeDockContainerItem item = CtlSearchResultsList.GetActiveDockContainer(state.DockManager, 43, 92) as beeDockContainerItem;
				if (item == null)
					item = lastActiveItem as beeDockContainerItem;
				if (item != null)
				{
					Guid id = StrategyEditorControl.GetContainerGuid(item, 785, 830);
					if (id != Guid.Empty)
						activeItemHistory.Push(id);
				}
				UpdateCommandButtons();
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void OnNewStrategyClick(object sender, EventArgs e)
		{
			AddNewStrategy();
		}

		private void OnOpenTemplatesClick(object sender, EventArgs e)
		{
			// Anything other than a string array, such as a cancelled dialog, gives null and the
			// method returns.
			string[] files = MoneynessRangePanel.OpenMultiSelectDialog(SearchUI.LoadErrorText(), IxroLio.UI.Global.searchTemplatesFolder, 869, 'ͥ') as string[];
			if (files == null)
				return;
			if (files.Length < 1)
				return;
			// Files open without activation. Only the last call's result is brought to front, so
			// when the last file fails to load, nothing is activated, even if earlier files
			// opened.
			StrategyEditorControl2 lastStrategy = null;
			for (int i = 0; i < files.Length; i++)
				lastStrategy = CreateSearchStrategy(files[i], false);
			CloseOwnerDock(lastStrategy);
		}

		private void OnSaveStrategyClick(object sender, EventArgs e)
		{
			// Save, add, edit and remove do nothing when the active tab holds no strategy editor.
			GetCurrentStrategy()?.SaveStrategy();
		}

		/// <summary>
		/// Closes the tab of the active strategy editor through DetachDockItem, so the neighbour
		/// selection and empty-bar cleanup apply.
		/// </summary>
		private void OnCloseStrategyClick(object sender, EventArgs e)
		{
			StrategyEditorControl2 strategy = GetCurrentStrategy();
			if (strategy == null)
				return;
			DockContainerItem item = FindDockItem(strategy);
			if (item == null)
				return;
			DetachDockItem(item);
		}

		private void OnExitClick(object sender, EventArgs e)
		{
			Close();
		}

		private void OnAddLegClick(object sender, EventArgs e)
		{
			GetCurrentStrategy()?.AddLeg();
		}

		private void OnEditLegClick(object sender, EventArgs e)
		{
			GetCurrentStrategy()?.EditLeg();
		}

		private void OnRemoveLegClick(object sender, EventArgs e)
		{
			GetCurrentStrategy()?.RemoveLeg();
		}

		/// <summary>
		/// The three Window tab commands map to DetachActiveDockItem, RefreshDockItems and
		/// RebuildDockItems.
		/// </summary>
		private void OnCloseActiveClick(object sender, EventArgs e)
		{
			DetachActiveDockItem();
		}

		private void OnCloseAllClick(object sender, EventArgs e)
		{
			RefreshDockItems();
		}

		private void OnCloseOthersClick(object sender, EventArgs e)
		{
			RebuildDockItems();
		}

		/// <summary>
		/// Chooses one of two resolved targets: one when the current language is Italiano, the
		/// other for any other language. Process.Start opens the chosen target.
		/// </summary>
		private static void OpenWebsite(object sender, EventArgs e)
		{
			if (AutoBriefPanel2.GetCurrentLanguage('Ŋ', 367) != LanguageSettings.Language.Italiano)
				Process.Start(CtlDesigner.DecodeStringTable(0L, typeof(StrategyEditorControl2.ColumnTagSource), 192676950, 5));
			else
				Process.Start(StrategyPanel.LookupDecodedString(620197024, 13, 7));
		}

		private static void ShowNotice(object sender, EventArgs e)
		{
			Process.Start(TableLayoutHelper.DecodeString(null, 1911053059, 2));
		}

		private static void ShowReleaseNotes(object sender, EventArgs e)
		{
			Process.Start(StrategyEditorControl2.DecodeStringEntry(8, typeof(SearchResultsView.StrategyPartNames), null, 1048177225));
		}

		/// <summary>
		/// Uses the same language rule as OpenWebsite to choose between two resolved targets.
		/// </summary>
		private static void OpenUserGuide(object sender, EventArgs e)
		{
			if (AutoBriefPanel2.GetCurrentLanguage('Ɂ', 612) != LanguageSettings.Language.Italiano)
				Process.Start(TableLayoutHelper.DecodeString(null, 1911053092, 6));
			else
				Process.Start(CtlCollectionEditor.ResolveText(typeof(SearchWizardPanel), 2121842766, null, 3));
		}

		internal sealed class TabItemRef
		{
			public RibbonTabItem Tab;
		}

		/// <summary>
		/// Groups the leg buttons and the startup ribbon tab so that UpdateButtonStates can change
		/// them together.
		/// </summary>
		internal sealed class ButtonSetRef
		{
			public ButtonItem PrimaryButton;
			public ButtonItem SecondaryButton;
			public ButtonItem TertiaryButton;
			public RibbonTabItem SelectedTab;

			/// <summary>
			/// Example: an active strategy with no selection enables add but disables edit and
			/// remove. With no active strategy, all three are disabled.
			/// </summary>
			public void UpdateButtonStates(StrategyEditorControl2 strategy)
			{
				if (strategy != null)
				{
					bool hasSelection = strategy.HasSelection;
					PrimaryButton.Enabled = true;
					TertiaryButton.Enabled = hasSelection;
					SecondaryButton.Enabled = hasSelection;
					return;
				}
				PrimaryButton.Enabled = false;
				TertiaryButton.Enabled = false;
				SecondaryButton.Enabled = false;
			}
		}

		internal sealed class PanelTabRef
		{
			public RibbonTabItem Tab;
		}

		/// <summary>
		/// Links a strategy editor loaded from a file to its form. Selection changes refresh the
		/// buttons, and a save retitles the tab with the strategy's name.
		/// </summary>
		internal sealed class StrategyBinder
		{
			public MainRibbonForm OwnerForm;
			public StrategyEditorControl2 Strategy;

			internal void OnStrategyUpdated(object sender, EventArgs e)
			{
				OwnerForm.UpdateCommandButtons();
			}

			internal void OnStrategyStopped(object sender, EventArgs e)
			{
				// SetDockItemName does nothing when the editor's tab has already been closed.
				OwnerForm.SetDockItemName(Strategy, Strategy.StrategyName);
			}
		}

		/// <summary>
		/// Does the same work as StrategyBinder for editors created empty by AddNewStrategy.
		/// </summary>
		internal sealed class TabStrategyBinder
		{
			public MainRibbonForm OwnerForm;
			public StrategyEditorControl2 Strategy;

			internal void OnTabStrategyUpdated(object sender, EventArgs e)
			{
				OwnerForm.UpdateCommandButtons();
			}

			internal void OnTabStrategyStopped(object sender, EventArgs e)
			{
				OwnerForm.SetDockItemName(Strategy, Strategy.StrategyName);
			}
		}
	}
}
