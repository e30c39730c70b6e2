/*
 * Opens strategy views in this ribbon form. OpenStrategyPage either passes the request to
 * FindExistingInstance().OpenStrategyView, or searches every form in InstanceCounts for a docked
 * ctlStrategy whose context file name matches name, then asks the user through a three-button task
 * dialog whether to select that tab or open another view. CreateStrategyControl forces an
 * immediate recalculation, waits for the context's completed-recalc count to rise, checks that the
 * required data feeds are connected, and builds a ctlStrategy with its events subscribed.
 * ShowStrategyOnUiThread either hands its captured arguments to ChainViewApplier.ApplyChainView
 * through InvokeOnControl, or creates the control itself, docks it, starts real-time and refreshes
 * the open-strategies list.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

using calneVo;
using galdaLio.Strategies;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {

        internal static void OpenStrategyPage(object p, string name, bool selectExisting)
        {
            // A failed FileExists check returns silently, so no view opens and no dialog appears.
            if (!RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(name, 2, 64))
                return;

            // With selectExisting false there is no search, and a new view opens in the first
            // instance found. If no instance is found, nothing happens.
            if (!selectExisting)
            {
                FindExistingInstance()?.OpenStrategyView(p, name, true);
                return;
            }

            // The first match wins: the inner break leaves the item loop, and the check after it
            // leaves the form loop.
            Tuple<MainRibbonForm, DockContainerItem> found = null;
            foreach (KeyValuePair<MainRibbonForm, int> pair in InstanceCounts)
            {
                MainRibbonForm form = pair.Key;
                if (form == null)
                    continue;
                // A form is skipped when either IsControlReady check returns true. The same
                // two-check pattern is applied to each ctlStrategy below.
                if (TradingSettingsPanel.IsControlReady<Control>(form, 311, 299))
                    continue;
                if (TradingSettingsPanel.IsControlReady<Control>(form, 507, 486))
                    continue;

                // GetDockItems returns object, so any result other than a List<DockContainerItem>,
                // including null, skips that form.
                Object items = form.GetDockItems();
                if (!(items is List<DockContainerItem>))
                    continue;

                foreach (DockContainerItem item_i in (List<DockContainerItem>)items)
                {
                    if (item_i == null)
                        continue;
                    if (frmOldFileFormatNotification.IsItemDisposed<BaseItem>(item_i, 816, 797))
                        continue;

                    // Only dock items whose hosted control is a ctlStrategy with a live
                    // StrategyContext can match.
                    ctlStrategy ctl = FindDockContainerControl(item_i) as ctlStrategy;
                    if (ctl == null)
                        continue;
                    if (TradingSettingsPanel.IsControlReady<Control>(ctl, 113, 108))
                        continue;
                    if (TradingSettingsPanel.IsControlReady<Control>(ctl, 861, 833))
                        continue;

                    StrategyContext context = RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(ctl, 379, 368);
                    if (context == null)
                        continue;
                    if (RibbonTPOImages.IsContextDisposed<StrategyContext>(context, 'Ɯ', 'Ʃ'))
                        continue;

                    if (DataFeedGridForm.AreStringsEqual<string, string>(SplashForm.GetFileName<StrategyContext>(context, 205, 131), name, 'δ', 1009))
                    {
                        found = new Tuple<MainRibbonForm, DockContainerItem>(form, item_i);
                        break;
                    }
                }

                if (found != null)
                    break;
            }

            // When no match is found, the result is the same as the selectExisting false path.
            if (found == null || found.Item1 == null || found.Item2 == null)
            {
                FindExistingInstance()?.OpenStrategyView(p, name, true);
                return;
            }

            // The message is built from a resource template and the resolved strategy name. The
            // three button captions come from resources.
            int choice = RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                RibbonIcebergStrategyGeneral.ResourceText76(),
                RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergStrategyGeneral.ResourceText78(), FrmSettings.ResolveStringValue<string>(name, 833, '̘'), 305, 'ĺ'),
                new string[]
                {
                    RibbonIcebergStrategyGeneral.ResourceText80(),
                    RibbonIcebergStrategyGeneral.ResourceText79(),
                    RibbonIcebergStrategyGeneral.ResourceText77()
                },
                null,
                brameDor.frmCalcoliRapidi.DecodeString(8, 1569610245, 4),
                brameDor.frmCalcoliRapidi.DecodeString(7, 1569610250, 8),
                false,
                brameDor.frmCalcoliRapidi.DecodeString(7, 1569610250, 14),
                455, 490);

            // A result of 101 opens a new view even though a match exists. Any result other than
            // 100 or 101 ends without action.
            if (choice == 101)
            {
                FindExistingInstance()?.OpenStrategyView(p, name, true);
                return;
            }
            if (choice != 100)
                return;

            // In the matching form's barManager, the first bar whose items contain the found dock
            // item has it selected. Later bars are not examined.
            IEnumerator bars = ComboBoxHelper.GetCollectionEnumerator<CollectionBase>(RibbonIcebergPortfolio.GetBars<DotNetBarManager>(found.Item1.barManager, 126, '\u000E'), 'f', '\n');
            try
            {
                while (bars.MoveNext())
                {
                    DevComponents.DotNetBar.Bar bar = (DevComponents.DotNetBar.Bar)bars.Current;
                    if (bar == null)
                        continue;
                    if (RibbonIcebergStrategyGridAnalysis.ContainsItem<BaseItem, SubItemsCollection>(brameDor.frmConnectDataFeed.GetBarItems<DevComponents.DotNetBar.Bar>(bar, 973, 'Ί'), found.Item2, 210, 225))
                    {
                        bar.SelectedDockContainerItem = found.Item2;
                        break;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally when it supports IDisposable, as a foreach
                // loop would do.
                IDisposable disposable = bars as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            // The form is raised and shown even when no bar contained the item.
            found.Item1.BringToFront();
            found.Item1.Show();
        }

        /// <summary>
        /// Returns null for a null context, and also when feeds are disconnected. The caller must
        /// handle both cases.
        /// </summary>
        private ctlStrategy CreateStrategyControl(StrategyContext p, ChainViewMode A_1, bool A_2)
        {
            if (p == null)
                return null;

            // The completed-recalc count is taken as a baseline before immediate recalc is forced.
            // The loop waits until the count exceeds that baseline.
            long startCount = brameDor.FormGlobalLayout.GetRecalcCompletedCount<StrategyContext>(p, 70, 92);
            ProgressPanel.SetImmediateRecalc<StrategyContext>(p, true, 460, 'Ɲ');

            int startTicks = RibbonHelp.ReadSettingValue('ý', 200);
            while (brameDor.FormGlobalLayout.GetRecalcCompletedCount<StrategyContext>(p, 782, 788) <= startCount)
            {
                // Once two ReadSettingValue readings differ by more than 5000, the wait stops and
                // creation continues. A recalculation that has not finished does not block the
                // control.
                if (RibbonHelp.ReadSettingValue('̾', 779) - startTicks > 5000)
                    break;
                ThemeSelectorControl.SleepFor(10, '̋', 880);
            }

            if (p.RequiredDataFeeds != null)
            {
                // Null feeds are skipped, and only names are collected for the connectivity check.
                List<string> datafeed = new List<string>();

                foreach (IDataFeed stream in p.RequiredDataFeeds)
                {
                    if (stream != null)
                        datafeed.Add(stream.DataFeedName);
                }

                if (!DataFeed.DataManager.CheckAllDataFeedsConnected(datafeed))
                {
                    // With A_2 false the method returns null silently. With A_2 true it first
                    // turns off the wait cursor, then shows a message listing the required feeds
                    // and the connected feeds.
                    if (!A_2)
                        return null;

                    StrategyForm.SetWaitCursor(false, 15, 88);
                    string message;
                    message = string.Format(Common.GetHintText(), calneVo.Extensions.StringListJoin(datafeed, ctlWelcome.DecodeString(604960869, null, '¿', 1)), DataFeed.DataManager.GetConnectedDataFeeds());

                    beeDialogs.ShowTaskMessage(Common.GetDialogText(), message, true, null);
                    return null;
                }
            }

            // p is passed by ref, so the constructor can reassign the local p.
            ctlStrategy form = new ctlStrategy(ref p, A_1, true);
            form.Dock = DockStyle.Fill;

            // Events are subscribed before the control is returned, so the caller always receives
            // a wired control.
            SubscribeEvents(form);

            return form;
        }

        internal void ShowStrategyOnUiThread(StrategyContext p, ChainViewMode A_1)
        {

            // The arguments are captured first, so both the marshalled path and the direct path
            // use the same values.
            var args = new ChainViewApplier();
            args.Owner = this;
            args.Context = p;
            args.ViewMode = A_1;

            // Returns without work when the IsControlLive check fails or the IsControlReady check
            // returns true.
            if (!global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'Z', 115))
                return;
            if (TradingSettingsPanel.IsControlReady<Control>(this, 107, 113))
                return;

            if (InvokeRequired)
                RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(args.ApplyChainView), '¡', 200);
            else
            {
                // A_2 is true here, so disconnected feeds show a message. A null result stops
                // before any docking or real-time start.
                object strategyForm = CreateStrategyControl(args.Context, args.ViewMode, true);
                if (!(strategyForm is ctlStrategy))
                    return;
                // Each call uses a new Guid, so showing the same strategy twice creates a separate
                // dock container.
                CreateDockContainer((ctlStrategy)strategyForm, RibbonTPO.ReadSuggestedName<StrategyContext>(args.Context, 933, 1016), PanelKind.Strategy, Guid.NewGuid());
                StartStrategyRealTime(args.Context);
                RefreshOpenStrategies();
            }
        }
    }
}
