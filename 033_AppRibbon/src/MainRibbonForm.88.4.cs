/*
 * Holds ribbon command handlers and small state-carrying helper objects nested in the main ribbon
 * form. ClickHandlers pushes a symbol selection to every live chart in a chart group, builds the
 * list of order manager controls from the connected data feeds, and passes menu clicks on to
 * static form actions. Each other nested class holds the fields one callback needs, such as the
 * owning form, a button, a strategy context or a list of names, and exposes one method that acts
 * on them, so those fields must be set before that method runs. FolderLoadState and
 * StringArgumentInvoker work as a pair: the first loops over names and marshals each strategy
 * window open onto the form's thread through Invoke, blocking 250 ms between names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using miraFen;
using galdaLio;
using brameDor;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Tools.Forms;
using IxroLio.UI;
using TradingRoom;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ClickHandlers
        {
            /// <summary>
            /// Copies only the symbol of the given selection onto each chart in the group. A null
            /// selection, a selection without a symbol, or a null group ends the call with no
            /// change, and sender is not used.
            /// </summary>
            internal void ApplyChartSelection(object sender, ChartSelection selection, ChartGroup group)
            {
                SymbolSelection symbolSelection;
                if (selection != null)
                {
                    symbolSelection = selection.SymbolSelection;
                }
                else
                {
                    symbolSelection = null;
                }

                if (symbolSelection == null)
                {
                    return;
                }

                if (group == null)
                {
                    return;
                }

                // Disposed, disposing or closing charts are skipped so no selection change reaches
                // a control being torn down. Charts are matched by group reference alone.
                foreach (ctlChart chart in ctlChart.instances)
                {
                    if (chart == null)
                    {
                        continue;
                    }

                    if (chart.IsDisposed || chart.Disposing || chart.Closing.Value)
                    {
                        continue;
                    }

                    if (chart.ChartGroup != group)
                    {
                        continue;
                    }

                    // Building from a copy of the chart's own selection keeps its other settings
                    // and replaces only the symbol.
                    ChartSelection chartSelection = new ChartSelection(chart.ChartSelection)
                    {
                        SymbolSelection = selection.SymbolSelection
                    };
                    chart.ChangeChartSelection(chartSelection, false);
                }
            }

            /// <summary>
            /// Returns one control per connected feed that supports an order book and supplies a
            /// control, plus one generic ctlOrderManager if any non-null feed lacks that support.
            /// Example: three feeds, two with order books and one without, give two feed controls
            /// followed by one generic manager. With no connected feeds the list is empty.
            /// </summary>
            internal List<ctlBaseOrderManager> CollectOrderManagers()
            {
                List<ctlBaseOrderManager> list = new List<ctlBaseOrderManager>();
                if (DataManager.ConnectedDataFeeds.Count < 1)
                {
                    return list;
                }

                // With exactly one feed, that feed is taken directly instead of by iterating. If
                // it is null, the list comes back empty.
                if (DataManager.ConnectedDataFeeds.Count == 1)
                {
                    IDataFeed dataFeed = DataManager.ConnectedDataFeeds.Values.FirstOrDefault();
                    if (dataFeed == null)
                    {
                        return list;
                    }

                    // A single feed without order-book support gets the generic manager. A
                    // supporting feed whose GetOrderManagerControl returns null leaves the list
                    // empty.
                    if (dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.SupportOrderbook))
                    {
                        ctlBaseOrderManager orderManager = dataFeed.GetOrderManagerControl();
                        if (orderManager != null)
                        {
                            list.Add(orderManager);
                        }
                    }
                    else
                    {
                        list.Add(new ctlOrderManager());
                    }

                    return list;
                }

                if (DataManager.ConnectedDataFeeds.Count <= 1)
                {
                    return list;
                }

                // Any feed without order-book support sets this flag, so however many such feeds
                // there are, only one generic manager is added, after all feed-specific controls.
                bool needsGenericManager = false;
                foreach (IDataFeed current in DataManager.ConnectedDataFeeds.Values)
                {
                    if (current == null)
                    {
                        continue;
                    }

                    DatafeedFeatures features = current.CONFIG.Features;
                    if (features.HasFlag(DatafeedFeatures.SupportOrderbook))
                    {
                        ctlBaseOrderManager orderManager = current.GetOrderManagerControl();
                        if (orderManager != null)
                        {
                            list.Add(orderManager);
                        }
                    }
                    else
                    {
                        needsGenericManager = true;
                    }
                }

                if (needsGenericManager)
                {
                    list.Add(new ctlOrderManager());
                }

                return list;
            }

            /// <summary>
            /// Takes one entry of a string-keyed feed map. A null feed counts as zero subscriptions
            /// rather than throwing.
            /// </summary>
            internal int GetFeedSubscriptionCount(KeyValuePair<string, IDataFeed> p)
            {
                if (p.Value != null)
                {
                    return p.Value.GetSubscribedCount();
                }

                return 0;
            }

            /// <summary>
            /// Ignores both arguments and always returns 1.
            /// </summary>
            internal int GetDockPosition(DockContainerItem p, int q)
            {
                return 1;
            }

            internal void HandleLoadWorkspaceClick(object p, EventArgs q)
            {
                GlobalWorkspace.LoadFromFileAndApply();
            }

            internal void HandleFirstCommandClick(object p, EventArgs q)
            {
                MainRibbonForm.ProcessPendingActions();
            }

            internal void HandleSecondCommandClick(object p, EventArgs q)
            {
                MainRibbonForm.InitializeInstance();
            }

            internal void HandleThirdCommandClick(object p, EventArgs q)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            /// <summary>
            /// Opens a new non-modal volatility calculator only for users with the Configure
            /// permission. Other users get no message.
            /// </summary>
            internal void ShowVolatilityCalculator(object p, EventArgs q)
            {
                if (!frmAccountsDetails.HasPermission(UserPermissions.Configure))
                {
                    return;
                }

                new frmVolatilityCalculator().Show();
            }
        }

        /// <summary>
        /// Carries the trading-room ribbon button and the form. Both must be set before
        /// HandleTradingRoomClick is attached, since it reads them on every click.
        /// </summary>
        private sealed class RibbonMenuContext
        {
            public ButtonItem TradingRoomButton;

            public MainRibbonForm MainForm;

            public RibbonMenuContext()
            {
            }

            /// <summary>
            /// The button's checked state decides the action. Checked closes the shared window and
            /// unchecks the button. Unchecked opens a new window only when at least one room
            /// exists. Otherwise it shows a message and returns before the visibility update at the
            /// end.
            /// </summary>
            internal void HandleTradingRoomClick(object sender, EventArgs e)
            {
                if (TradingRoomButton.Checked)
                {
                    frmTradingRoom.GInstance.Close();
                    TradingRoomButton.Checked = false;
                }
                else
                {
                    if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
                    {
                        MessageBoxEx.Show("TradingRoomMessage", "TradingRoomCaption");
                        return;
                    }

                    // The form reference is stored before the window is built. The closed event is
                    // wired to the form's OnTradingRoomClosed before Show, so closing the window
                    // is reported back.
                    TradingRoom.TradingRoom.mainForm = MainForm;
                    TradingRoomButton.Checked = true;
                    frmTradingRoom form = new frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
                    TradingRoom.TradingRoom.tradingRoom.Refresh();
                    form.FormClosed += MainForm.OnTradingRoomClosed;
                    form.Show();
                }

                // Runs after either branch, except the no-rooms return, and copies the chart
                // panel's visible button state into the room.
                TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = MainForm.chartPanel.VisibleButton.Checked;
            }
        }

        /// <summary>
        /// Holds the inputs and the result of one CreateStrategyControl call. Owner and IsSimulated
        /// must be set before LoadStrategy, and Strategy is read afterwards.
        /// </summary>
        private sealed class StrategyCallbackState
        {
            public MainRibbonForm Owner;

            public bool IsSimulated;

            public ctlStrategy Strategy;

            public StrategyCallbackState()
            {
            }

            internal void LoadStrategy()
            {
                Strategy = Owner.CreateStrategyControl(IsSimulated);
            }
        }

        private sealed class PartControlAutoSizer
        {
            public ctlStrategy PartControl;

            public PartControlAutoSizer()
            {
            }

            /// <summary>
            /// Auto-sizes the strategy control at once, but only while it is set and neither
            /// disposed nor disposing, so a late callback does nothing.
            /// </summary>
            internal void AutoSizePart()
            {
                if (PartControl == null)
                {
                    return;
                }

                if (PartControl.IsDisposed || PartControl.Disposing)
                {
                    return;
                }

                ((AbstractPartControl)PartControl).ImmediateAutoSize();
            }
        }

        private sealed class FolderLoadState
        {
            public string[] Names;

            public MainRibbonForm Owner;

            public FolderLoadState()
            {
            }

            /// <summary>
            /// Each name gets its own StringArgumentInvoker, so each delegate keeps its own name.
            /// Invoke waits until the window call finishes, then the 250 ms wait spaces out the
            /// next one. Example: four names take at least one second. Names must not be null.
            /// </summary>
            internal void DispatchNames()
            {
                string[] names = Names;
                for (int i = 0; i < names.Length; i++)
                {
                    StringArgumentInvoker invoker = new StringArgumentInvoker();
                    invoker.Dispatcher = this;
                    invoker.Name = names[i];
                    Owner.Invoke(new MethodInvoker(invoker.InvokeWithName));
                    Task.Delay(250).Wait();
                }
            }
        }

        /// <summary>
        /// Reaches the owning form through Dispatcher, so Dispatcher must be set and its Owner
        /// assigned before InvokeWithName runs.
        /// </summary>
        private sealed class StringArgumentInvoker
        {
            public string Name;

            public FolderLoadState Dispatcher;

            public StringArgumentInvoker()
            {
            }

            internal void InvokeWithName()
            {
                MainRibbonForm.ShowStrategyWindow(Dispatcher.Owner, Name, true);
            }
        }

        /// <summary>
        /// Bundles a strategy context and view mode so ActivateStrategyOnUiThread can run through a
        /// parameterless delegate.
        /// </summary>
        private sealed class ChainViewInvoker
        {
            public MainRibbonForm MainForm;

            public StrategyContext Context;

            public ChainViewMode ViewMode;

            public ChainViewInvoker()
            {
            }

            internal void ApplyChainView()
            {
                MainForm.ActivateStrategyOnUiThread(Context, ViewMode);
            }
        }

        private sealed class SpeechImageGroupF
        {
            public string Title;

            public StrategyContext Context;

            public SpeechImageGroupF()
            {
            }

            /// <summary>
            /// Waits 250 ms, then shows a two-option dialog with Title. Only a result of exactly
            /// 100 clears Context.Suspended. Any other result leaves the context suspended.
            /// </summary>
            internal void ResumeContext()
            {
                Task.Delay(250).Wait();
                int result = StrategyChartPanel.ShowDialog(
                    "DialogTitle",
                    Title,
                    new string[] { "FirstOption", "SecondOption" },
                    null,
                    "DialogText1",
                    "DialogText2",
                    false,
                    "DialogText3");
                if (result != 100)
                {
                    return;
                }

                Context.Suspended = false;
            }
        }

        /// <summary>
        /// ResolveChart stores the chart that ShowChartSelector returns for Selection in Chart, for
        /// the caller to read after the call.
        /// </summary>
        private sealed class ChartDialogState2
        {
            public MainRibbonForm MainForm;

            public SymbolSelection Selection;

            public ctlChart Chart;

            public ChartDialogState2()
            {
            }

            internal void ResolveChart()
            {
                Chart = MainForm.ShowChartSelector(Selection);
            }
        }

        /// <summary>
        /// Has no fields or methods beyond its constructor.
        /// </summary>
        private sealed class EmptyHelper
        {
            public EmptyHelper()
            {
            }
        }

        /// <summary>
        /// Keeps the chart key's inputs enabled exactly while its button is checked. It reads the
        /// button state at click time, so Source must be set first.
        /// </summary>
        private sealed class ButtonSignalForwarder
        {
            public MainRibbonForm.ChartKey Source;

            public ButtonSignalForwarder()
            {
            }

            internal void HandleSignalClick(object sender, EventArgs e)
            {
                Source.SetInputsEnabled(Source.ChartButton.Checked);
            }
        }

        /// <summary>
        /// Behaves the same as ButtonSignalForwarder: inputs follow the checked state of
        /// Source.ChartButton on each click.
        /// </summary>
        private sealed class ButtonSignalSubscriber
        {
            public MainRibbonForm.ChartKey Source;

            public ButtonSignalSubscriber()
            {
            }

            internal void HandleSignalClick(object sender, EventArgs e)
            {
                Source.SetInputsEnabled(Source.ChartButton.Checked);
            }
        }

        private sealed partial class ButtonOwnerHolder
        {
            /// <summary>
            /// Pairs a ribbon button with its form. This part of the class declares only these
            /// fields.
            /// </summary>
            public ButtonItem Button;

            public MainRibbonForm MainForm;

            public ButtonOwnerHolder()
            {
            }
        }
    }
}
