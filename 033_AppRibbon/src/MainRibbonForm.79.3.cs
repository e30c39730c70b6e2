/*
 * Nested helper classes of the ribbon form, most of them handling ribbon clicks.
 * ApplyChartSelection pushes one symbol selection onto every live chart of a chart group, and
 * GetOrderManagers builds the list of order manager controls from the connected data feeds. The
 * small sealed classes carry state such as the owner form, a name, a strategy context or a menu
 * button, which a later call needs. Their fields must be set before their methods run.
 * RunForEachName marshals each strategy open onto the owner form's UI thread with Invoke, pausing
 * 250 ms between names, while ResumeStrategy asks the user before clearing a context's suspended
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    #region CLASS: RibbonForm

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ClickHandlers
        {
            /// <summary>
            /// Only the symbol part of the selection is applied, and only to charts in the given
            /// group. It returns silently if the selection, its symbol selection or the group is
            /// null.
            /// </summary>
            internal void ApplyChartSelection(object sender, DataFeed.ChartSelection selection, calneVo.ChartGroup group)
            {
                DataFeed.SymbolSelection symbolSelection = null;
                if (selection != null)
                    symbolSelection = selection.SymbolSelection;

                if (symbolSelection == null)
                    return;

                if (group == null)
                    return;

                foreach (miraFen.ctlChart chart in miraFen.ctlChart.instances)
                {
                    if (chart == null)
                        continue;

                    if (chart.IsDisposed || chart.Disposing)
                        continue;

                    // Charts whose Closing flag is reported as set are skipped, so a chart being
                    // torn down receives no selection change.
                    if (SuperGridView.HasFlag<calneVo.ThreadSafeBool>(chart.Closing, '\u0375', '\u0339'))
                        continue;

                    if (chart.ChartGroup != group)
                        continue;

                    // The new selection is built from the chart's own current selection, so each
                    // chart keeps its other settings and only its symbol is replaced.
                    DataFeed.ChartSelection chartSelection = new DataFeed.ChartSelection(chart.ChartSelection) { SymbolSelection = selection.SymbolSelection };
                    chart.ChangeChartSelection(chartSelection, false);
                }
            }

            /// <summary>
            /// Builds the result from DataManager.ConnectedDataFeeds, and with no feeds the list is
            /// empty. A single feed gets its own control if it supports trading and a new
            /// ctlOrderManager if not. With several feeds, each trading feed adds its own non-null
            /// control, and all non-trading feeds share one ctlOrderManager added at the end. For
            /// example, two trading feeds and one non-trading feed give up to two feed controls
            /// plus one shared manager.
            /// </summary>
            internal List<DataFeed.ctlBaseOrderManager> GetOrderManagers()
            {
                List<DataFeed.ctlBaseOrderManager> managers = new List<DataFeed.ctlBaseOrderManager>();

                if (DataFeed.DataManager.ConnectedDataFeeds.Count < 1)
                    return managers;

                if (DataFeed.DataManager.ConnectedDataFeeds.Count == 1)
                {
                    // With exactly one entry, First picks it, and a null feed yields the empty
                    // list.
                    DataFeed.IDataFeed feed = DataFeed.DataManager.ConnectedDataFeeds.Values.First();
                    if (feed == null)
                        return managers;

                    if (feed.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.Trading))
                    {
                        DataFeed.ctlBaseOrderManager manager = feed.GetOrderManagerControl();
                        if (manager != null)
                            managers.Add(manager);
                    }
                    else
                    {
                        managers.Add(new DataFeed.ctlOrderManager());
                    }

                    return managers;
                }

                // This flag makes any number of non-trading feeds add only one shared
                // ctlOrderManager rather than one each.
                bool needsSharedManager = false;

                foreach (DataFeed.IDataFeed feed in DataFeed.DataManager.ConnectedDataFeeds.Values)
                {
                    if (feed == null)
                        continue;

                    if (feed.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.Trading))
                    {
                        DataFeed.ctlBaseOrderManager manager = feed.GetOrderManagerControl();
                        if (manager != null)
                            managers.Add(manager);
                        continue;
                    }

                    needsSharedManager = true;
                }

                if (needsSharedManager)
                    managers.Add(new DataFeed.ctlOrderManager());

                return managers;
            }

            /// <summary>
            /// A null feed counts as zero subscriptions rather than being queried.
            /// </summary>
            internal int GetFeedSubscriptionCount(KeyValuePair<string, DataFeed.IDataFeed> entry)
            {
                if (entry.Value == null)
                    return 0;

                return entry.Value.GetSubscribedCount();
            }

            internal int ResolveDockSize(DevComponents.DotNetBar.DockContainerItem item, int size)
            {
                return 1;
            }

            internal void OnLoadWorkspaceClick2(object sender, System.EventArgs e)
            {
                brameDor.GlobalWorkspace.LoadFromFileAndApply();
            }

            internal void OnResetLayoutClick(object sender, System.EventArgs e)
            {
                MainRibbonForm.RestoreLayout();
            }

            internal void OnSaveLayoutClick(object sender, System.EventArgs e)
            {
                MainRibbonForm.InitializeShell();
            }

            internal void OnReloadClick(object sender, System.EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void OnVolatilityCalculatorClick(object sender, System.EventArgs e)
            {
                // Without the VolatilityCalculator permission the click does nothing and shows no
                // message.
                if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.VolatilityCalculator))
                    return;

                new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
            }
        }

        /// <summary>
        /// Toggles the trading room window from a checkable menu button. MenuButton and OwnerForm
        /// must be assigned before OnRoomMenuClick runs, because both are dereferenced without
        /// checks.
        /// </summary>
        private sealed class TradingRoomMenuHandler
        {
            public DevComponents.DotNetBar.ButtonItem MenuButton;
            public MainRibbonForm OwnerForm;

            public TradingRoomMenuHandler()
            {
            }

            internal void OnRoomMenuClick(object sender, System.EventArgs e)
            {
                if (MenuButton.Checked)
                {
                    TradingRoom.frmTradingRoom.GInstance.Close();
                    MenuButton.Checked = false;
                }
                else
                {
                    // With no rooms an error form is shown, and the method returns before
                    // CurrentlyVisible is updated.
                    if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
                    {
                        ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(frmMain.GetErrorText(), frmMain.GetErrorCaption(), true, null, 701, 713);
                        return;
                    }

                    // mainForm is set before the room form is created and the trading room is
                    // initialized.
                    TradingRoom.TradingRoom.mainForm = OwnerForm;
                    MenuButton.Checked = true;

                    TradingRoom.frmTradingRoom form = new TradingRoom.frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
                    brameDor.DataManagerExt.InitializeTradingRoom(TradingRoom.TradingRoom.tradingRoom);
                    // Hooking FormClosed to the owner's handler lets the owner react when the user
                    // closes the room window directly.
                    form.FormClosed += new FormClosedEventHandler(OwnerForm.OnTradingRoomFormClosed);
                    form.Show();
                }

                // After either branch, visibility is taken from the chart host's trading room
                // button, not from MenuButton.
                TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = OwnerForm.ChartHost.TradingRoomButton.Checked;
            }
        }

        /// <summary>
        /// LoadStrategy stores the control returned by GetOrCreateStrategyControl in Strategy, so a
        /// caller reads Strategy after the call. OwnerForm and ForceReload must be set beforehand.
        /// </summary>
        private sealed class RibbonFormMenus
        {
            public MainRibbonForm OwnerForm;
            public bool ForceReload;
            public IxroLio.Strategy.Controls.ctlStrategy Strategy;

            public RibbonFormMenus()
            {
            }

            internal void LoadStrategy()
            {
                Strategy = OwnerForm.GetOrCreateStrategyControl(ForceReload);
            }
        }

        private sealed class ResourceMarkerThirteen
        {
            public IxroLio.Strategy.Controls.ctlStrategy Strategy;

            public ResourceMarkerThirteen()
            {
            }

            /// <summary>
            /// Returns without action if Strategy is null, disposed or disposing, so auto-sizing
            /// only touches a live control.
            /// </summary>
            internal void RefreshDockLayout()
            {
                if (Strategy == null)
                    return;

                if (Strategy.IsDisposed || Strategy.Disposing)
                    return;

                Strategy.ImmediateAutoSize();
            }
        }

        private sealed class AccountTabNameKey
        {
            public string[] Names;
            public MainRibbonForm OwnerForm;

            public AccountTabNameKey()
            {
            }

            /// <summary>
            /// Each Invoke runs the open on the owner form's UI thread and blocks until it
            /// finishes. The 250 ms wait then blocks the calling thread, so names open one at a
            /// time. With three names there are three waits, 750 ms in total, including one after
            /// the last name. Names must not be null.
            /// </summary>
            internal void RunForEachName()
            {
                foreach (string name in Names)
                {
                    // A fresh action per name gives each Invoke its own Name value instead of
                    // sharing one that the loop overwrites.
                    StringInvokeAction action = new StringInvokeAction();
                    action.Parent = this;
                    action.Name = name;

                    OwnerForm.Invoke(new MethodInvoker(action.ApplyNameAndRefresh));

                    Task.Delay(250).Wait();
                }
            }
        }

        /// <summary>
        /// Carries one name plus its parent so that ApplyNameAndRefresh can reach the parent's
        /// OwnerForm when invoked.
        /// </summary>
        private sealed class StringInvokeAction
        {
            public string Name;
            public AccountTabNameKey Parent;

            public StringInvokeAction()
            {
            }

            internal void ApplyNameAndRefresh()
            {
                MainRibbonForm.OpenStrategyForm(Parent.OwnerForm, Name, true);
            }
        }

        /// <summary>
        /// Holds the owner, context and view mode so that ApplyChainView can call
        /// RefreshStrategyView later with the values captured now.
        /// </summary>
        private sealed class ChainViewAction
        {
            public MainRibbonForm Owner;
            public galdaLio.StrategyContext Context;
            public galdaLio.ChainViewMode ViewMode;

            public ChainViewAction()
            {
            }

            internal void ApplyChainView()
            {
                Owner.RefreshStrategyView(Context, ViewMode);
            }
        }

        private sealed class StrategyHandler
        {
            public string Key;
            public galdaLio.StrategyContext Context;

            public StrategyHandler()
            {
            }

            /// <summary>
            /// Blocks the calling thread for 250 ms, then shows a two-option choice dialog that
            /// includes Key. Only a dialog result of 100 clears Context.Suspended, and any other
            /// result leaves the strategy suspended. Context must be set whenever that result can
            /// occur.
            /// </summary>
            internal void ResumeStrategy()
            {
                Task.Delay(250).Wait();

                if (RibbonIcebergStrategyPlanning.ShowChoiceDialog<string, string, IWin32Window, string, string, string>(
                        RibbonIcebergStrategyGeneral.GetDialogText(),
                        Key,
                        new string[] { RibbonIcebergStrategyGeneral.GetFirstOptionText(), RibbonIcebergStrategyGeneral.GetSecondOptionText() },
                        null,
                        brameDor.Resources.UserControls.ctlWelcome.GetText(844014591, null, 4, 12),
                        brameDor.Resources.UserControls.ctlWelcome.GetText(844014588, null, 7, 15),
                        false,
                        brameDor.Resources.UserControls.ctlWelcome.GetText(844014584, null, 3, 8),
                        150, 154) == 100)
                {
                    Context.Suspended = false;
                }
            }
        }

        /// <summary>
        /// FindChart stores whatever ShowChartDialog returns for Selection in Chart, for the caller
        /// to read afterwards.
        /// </summary>
        private sealed class ChartBarResource
        {
            public MainRibbonForm Owner;
            public DataFeed.SymbolSelection Selection;
            public miraFen.ctlChart Chart;

            public ChartBarResource()
            {
            }

            internal void FindChart()
            {
                Chart = Owner.ShowChartDialog(Selection);
            }
        }

        private sealed class PlaceholderClosure
        {
            public PlaceholderClosure()
            {
            }
        }

        /// <summary>
        /// The click passes the current Checked state of Menu.EnableButton to SetEnabledState, and
        /// Menu must be assigned first.
        /// </summary>
        private sealed class ButtonClickRelay
        {
            public MainRibbonForm.ControlEnabler Menu;

            public ButtonClickRelay()
            {
            }

            internal void OnMenuItemClick(object sender, System.EventArgs e)
            {
                Menu.SetEnabledState(Menu.EnableButton.Checked);
            }
        }

        /// <summary>
        /// This matches ButtonClickRelay: the click forwards EnableButton.Checked to
        /// SetEnabledState on the assigned Menu.
        /// </summary>
        private sealed class ButtonToggleRelay
        {
            public MainRibbonForm.ControlEnabler Menu;

            public ButtonToggleRelay()
            {
            }

            internal void OnToggleMenuClick(object sender, System.EventArgs e)
            {
                Menu.SetEnabledState(Menu.EnableButton.Checked);
            }
        }

        private sealed partial class ButtonHolder
        {
            /// <summary>
            /// Button and Owner are plain fields and are not assigned within this class.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem Button;
            public MainRibbonForm Owner;

            public ButtonHolder()
            {
            }
        }
    }
    #endregion
}
