/*
 * A modal picker that returns a chosen symbol, or several, together with a trading account. The
 * constructor fills a sorted account combo from the bank object, styles the tab strip, wires the
 * grid host and support lists to shared handlers, and blocks until the symbol cache has finished
 * loading. Both sources read the account through one delegate over the combo's current item. Each
 * selection handler fills multipleSelection and Selection, sets DialogResult and closes the form.
 * The SetShowOnly overrides add, remove and select tabs so that only the requested kind of source
 * stays visible.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using LannoVia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Trading.Ui
{
    internal sealed partial class SymbolAccountForm : SymbolSelectionWindow
    {
        /// <summary>
        /// Source of the account list and of symbol imports; when null, the combo stays empty and
        /// no account can be chosen.
        /// </summary>
        private LannoVia.LannoVia @__Bank;

        public SymbolAccountForm(LannoVia.LannoVia b)
        {
            InitializeComponent();
            DoubleBuffered = true;
            PropertyGridControl.RefreshControl(this, 62, 'z');
            // Forcing the handle here means IsHandleCreated is true for the rest of construction,
            // before the form is ever shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolDetailsPanel.DecodeString(1063057826, 7, 15), SymbolDetailsPanel.DecodeString(1063057849, 4, 11));
            // The icon is applied only when the file exists under the application's base
            // directory; otherwise the default form icon stays.
            if (File.Exists(icon))
            {
                Icon = new Icon(icon);
            }
            this.@__Bank = b;
            _ControlContainer.ComboBox.Items.Clear();
            // The combo is sorted, so index 0 after filling is the first item in sorted order, not
            // the first account GetAllAccounts returned.
            _ControlContainer.ComboBox.Sorted = true;
            if (@__Bank != null)
            {
                foreach (object p in @__Bank.GetAllAccounts())
                {
                    // Each item keeps the BrokerOrderParameters object as its value, which
                    // _getBrokerParameters and Initialize later read back.
                    object v = new ComboItem(@__Bank.GetAccountString(p as BrokerOrderParameters), (BrokerOrderParameters)p);
                    _ControlContainer.ComboBox.Items.Add((ComboItem)v);
                }
                // With no accounts, nothing is selected and _getBrokerParameters returns null.
                if (_ControlContainer.ComboBox.Items.Count > 0)
                    _ControlContainer.ComboBox.SelectedIndex = 0;
            }
            Text = string.Format(LannoVia.Resources.LannoVia.ResourceText23(), OrderEntryPanel.DecodeString('\u0095', 6, 1955416439));
            _ControlContainer.OptionsPanel.BackColor = SymbolSelectionForm.GetColor('\u02C1', 664);
            _ControlContainer.OptionsPanel.CanvasColor = SymbolSelectionForm.GetColor('\u035F', 774);
            SuperTabLinearGradientColorTable background = _ControlContainer.TabControl.TabStripColor.Background;
            Color[] colors = new Color[1];
            MetroColorGeneratorParameters parameters = QuoteRecord.GetMetroColorParameters(527, 638);
            colors[0] = ctlLogin.GetMetroColor(ref parameters, '\u0084', '\u00A7');
            background.Colors = colors;
            SuperTabControlBoxStateColorTable controlBox = _ControlContainer.TabControl.TabStripColor.ControlBoxDefault;
            parameters = QuoteRecord.GetMetroColorParameters(256, 369);
            // The control box image contrasts with the canvas: a luminance of 200 gives black,
            // while 127 or lower gives white.
            controlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Black : Color.White;
            _ControlContainer.TabControl.SelectedTabIndex = 0;
            // One delegate is shared by the grid host and the support lists, so both read
            // whichever account is selected in the combo at call time, not at construction.
            Func<BrokerOrderParameters> getBrokerParameters = new Func<BrokerOrderParameters>(_getBrokerParameters);
            if (_ControlContainer.GridHost != null)
            {
                _ControlContainer.GridHost.SelectionChanged += flowSymbols_SymbolSelectionChanged;
                _ControlContainer.GridHost.orderParametersProvider = getBrokerParameters;
            }
            if (supportLists != null)
            {
                supportLists.CancelRequested += supportLists_Cancelled;
                supportLists.SymbolSelected += tabSupport_SymbolSelectionChanged;
                supportLists.GetBrokerParameters = getBrokerParameters;
            }
            // Waits in 10 ms steps on the calling thread until the symbol cache has loaded, so
            // CheckFastSelection runs only against a loaded cache.
            while (SymbolCache.IsLoading.Value)
            {
                System.Threading.Thread.Sleep(10);
            }
            supportLists?.CheckFastSelection();
            // Reloading the grid and showing help wait until the form is shown.
            Shown += SymbolAccountForm_Shown;
        }

        /// <summary>
        /// If multiple symbols selection is supported
        /// </summary>
        /// <param name="b"></param>
        protected override void SetSupportMultiple(bool b)
        {
            // The stored flag decides in flowSymbols_SymbolSelectionChanged whether Selection is
            // also set.
            supportMultiple = b;
            if (_ControlContainer.GridHost != null)
                _ControlContainer.GridHost.SetMultiSelect(b);
        }

        /// <summary>
        /// Only options data provider should be visible
        /// </summary>
        /// <param name="b"></param>
        protected override void SetShowOnlyOptions(bool b)
        {
            // An unchanged value returns early, so the tabs are not rearranged again.
            if (b == showOnlyOptions)
                return;
            showOnlyOptions = b;
            _ControlContainer.GridHost?.SetReloadPending(b);
            DevComponents.DotNetBar.SuperTabControl navigator = _ControlContainer.TabControl;
            if (b)
            {
                if (!navigator.Tabs.Contains(tabSymbols))
                {
                    navigator.Tabs.Insert(0, tabSymbols);
                }
                // The symbols tab is selected before the custom tab item is removed, so the tab
                // being removed is never the selected one.
                navigator.SelectedTab = tabSymbols;
                if (navigator.Tabs.Contains(_ControlContainer.TabItem))
                {
                    navigator.Tabs.Remove(_ControlContainer.TabItem);
                }
            }
            else if (!navigator.Tabs.Contains(_ControlContainer.TabItem))
            {
                // Leaving options-only mode only appends the custom tab item; the symbols tab
                // stays where it is.
                navigator.Tabs.Add(_ControlContainer.TabItem);
            }
        }

        /// <summary>
        /// Only custom data provider should be visible
        /// </summary>
        /// <param name="b"></param>
        protected override void SetShowOnlyCustom(bool b)
        {
            if (b == showOnlyCustom)
                return;
            showOnlyCustom = b;
            DevComponents.DotNetBar.SuperTabControl navigator = _ControlContainer.TabControl;
            if (b)
            {
                if (!navigator.Tabs.Contains(_ControlContainer.TabItem))
                {
                    navigator.Tabs.Add(_ControlContainer.TabItem);
                }
                // This mirrors SetShowOnlyOptions: the custom tab is selected first, then the
                // symbols tab is removed.
                navigator.SelectedTab = _ControlContainer.TabItem;
                if (navigator.Tabs.Contains(tabSymbols))
                {
                    navigator.Tabs.Remove(tabSymbols);
                }
            }
            else
            {
                if (!navigator.Tabs.Contains(tabSymbols))
                {
                    // Leaving custom-only mode puts the symbols tab back at index 0, ahead of the
                    // custom tab.
                    navigator.Tabs.Insert(0, tabSymbols);
                }
            }
        }

        /// <summary>
        /// Unlike the two setters above, the flag is stored by the base call rather than assigned
        /// here.
        /// </summary>
        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b == showOnlyPredefined)
                return;
            base.SetShowOnlyPredefined(b);
            DevComponents.DotNetBar.SuperTabControl navigator = _ControlContainer.TabControl;
            if (b)
            {
                // As in SetShowOnlyOptions, the symbols tab is put back at index 0 if missing
                // before it is selected.
                if (!navigator.Tabs.Contains(tabSymbols))
                {
                    navigator.Tabs.Insert(0, tabSymbols);
                }
                navigator.SelectedTab = tabSymbols;
                if (navigator.Tabs.Contains(_ControlContainer.TabItem))
                {
                    navigator.Tabs.Remove(_ControlContainer.TabItem);
                }
            }
            else
            {
                if (!navigator.Tabs.Contains(_ControlContainer.TabItem))
                {
                    // The custom tab goes back at index 1, right after the symbols tab, whereas
                    // SetShowOnlyOptions appends it.
                    navigator.Tabs.Insert(1, _ControlContainer.TabItem);
                }
            }
        }

        protected override void SetFilterCategory(int b)
        {
            if (b == filterCategory)
                return;
            base.SetFilterCategory(b);
            // The category value is passed to the grid host as its current row.
            _ControlContainer.GridHost?.SetCurrentRow(b);
        }

        protected override void SetFilterCategories(IList<int> b)
        {
            // A null list counts as no change when the current list is null or empty.
            if (b == null && (filterCategories == null || filterCategories.Count < 1))
                return;
            // Compares both lists as sets, ignoring order and duplicates: [1,2] against [2,1], or
            // [1,1,2] against [1,2], returns without change.
            if (b != null && filterCategories != null && b.All(p => filterCategories.Contains(p)) && filterCategories.All(p => b.Contains(p)))
                return;
            base.SetFilterCategories(b);
            _ControlContainer.GridHost?.SetSelectedRows(b);
        }

        private BrokerOrderParameters _getBrokerParameters()
        {
            ComboItem b = _ControlContainer.ComboBox.SelectedItem as ComboItem;
            // Returns null when nothing is selected or the item's value is not a
            // BrokerOrderParameters.
            return b == null ? null : b.Value as BrokerOrderParameters;
        }

        public override void Initialize(SymbolSelection b)
        {
            supportLists?.LoadSelection(b);
            _ControlContainer.GridHost?.SetSelectedSymbol(b);
            // Only the account part is restored here; the symbol itself was handed to the support
            // lists and the grid host above.
            if (b != null)
            {
                if ((b.BrokerOrderParameters != null))
                {
                    int i;
                    int selectedIndex = -1;
                    int loopTo = _ControlContainer.ComboBox.Items.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        object o = _ControlContainer.ComboBox.Items[i] as ComboItem;
                        if (o != null)
                        {
                            object p = ((ComboItem)o).Value as BrokerOrderParameters;
                            // The first item whose Account equals the selection's account wins;
                            // with no match the combo keeps its current selection.
                            if (p is BrokerOrderParameters && ((BrokerOrderParameters)p).Account == b.BrokerOrderParameters.Account)
                            {
                                selectedIndex = i;
                                break;
                            }
                        }
                    }

                    if (selectedIndex >= 0)
                    {
                        _ControlContainer.ComboBox.SelectedIndex = selectedIndex;
                    }
                }
            }
        }

        private void flowSymbols_SymbolSelectionChanged(object sender, EventArgs e)
        {
            _ControlContainer.GridHost.ImportSelectedSymbols(@__Bank, multipleSelection);
            // If the import leaves multipleSelection empty, the dialog stays open.
            if (multipleSelection.Count <= 0)
                return;
            if (!supportMultiple)
            {
                // In single mode only the first imported symbol becomes Selection; in multiple
                // mode callers read multipleSelection.
                Selection = multipleSelection[0];
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void supportLists_Cancelled(object sender, EventArgs e)
        {
            // Cancelling clears both the list and the single selection, so no earlier choice leaks
            // out.
            multipleSelection.Clear();
            Selection = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void tabSupport_SymbolSelectionChanged(object sender, EventArgs e)
        {
            // A single choice replaces the whole list; a null symbol still closes with OK, but
            // with an empty list and a null Selection.
            multipleSelection.Clear();
            SymbolSelection selection = supportLists.SelectedSymbol;
            if (selection != null)
            {
                multipleSelection.Add(selection);
            }
            Selection = selection;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SymbolAccountForm_Shown(object sender, EventArgs e)
        {
            if (_ControlContainer.GridHost != null)
            {
                _ControlContainer.GridHost.Reload(false);
                _ControlContainer.GridHost.Focus();
                _ControlContainer.GridHost.ShowColumnFilter();
            }
            // The fast-selection help is shown even when there is no grid host.
            ShowFastSelectionHelp();
        }
    }
}
