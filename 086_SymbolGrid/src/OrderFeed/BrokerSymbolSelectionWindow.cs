/*
 * Builds a symbol-selection dialog around a gateway: it fills deposit and account combo boxes from
 * the gateway, fills a category combo from SymbolCache.SourceNames, and hosts a browser control
 * and an editor control in a tab control. All of these pieces live in one shared context object,
 * which every method reads through. The constructor styles the controls and gives the browser and
 * editor one shared factory. It then waits for SymbolCache to finish loading before refreshing the
 * editor's combos. The setter overrides add, remove and select tabs to match each display mode,
 * and Initialize pushes an existing selection into the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Controls;

namespace OrderFeed {

    internal sealed partial class BrokerSymbolSelectionWindow : SymbolSelectionWindow {

        private System.ComponentModel.IContainer components = null;

        private PanelEx mainPanel;

        private beeTableLayoutPanel rootLayout;

        private GroupPanel accountGroup;

        private beeTableLayoutPanel optionsLayout;

        private ComboBoxEx categoryCombo;

        private Label accountLabel;

        private Label categoryLabel;
        
        private SuperTabItem symbolsTab;

        /// <summary>
        /// Holds the gateway, the deposit and account combo boxes, the browser and editor with
        /// their host panels, and the tab control, so methods here reach those controls only
        /// through this object.
        /// </summary>
        private ColorHelper.SelectionContext context = new ColorHelper.SelectionContext();

        public BrokerSymbolSelectionWindow(Obbeno.Obbeno gw) {
            InitializeComponent();
            DoubleBuffered = true;

            // workaround for crash when starting from Windows standby mode (64bit only !!)
            bool force = this.Handle == null;
            // CreateHandle runs only when no handle exists yet, so the handle is never created
            // twice.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");
            // When the icon file is absent, the form keeps its default icon.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
            Text = string.Format(Obbeno.Resources.Obbeno.Title, "SELECTION_TITLE");

            IDataFeed gateway = gw;
            // The as-cast yields null when the feed is not an Obbeno instance; the deposit and
            // account loading below is then skipped and both combo boxes stay empty.
            context.Gateway = gateway as Obbeno.Obbeno;

            if (context.Gateway != null)
            {
                foreach (string deposit in context.Gateway.GetDeposits())
                {
                    context.DepositComboBox.Items.Add(deposit);
                }

                // Selecting the first deposit gives LoadAccounts, which reads
                // DepositComboBox.Text, a deposit to query; with no deposits no index is set.
                if (context.DepositComboBox.Items.Count > 0)
                {
                    context.DepositComboBox.SelectedIndex = 0;
                }

                // Called directly with null arguments, since LoadAccounts ignores its sender and
                // event args.
                LoadAccounts(null, null);
            }

            categoryCombo.Items.Clear();
            foreach (string s in SymbolCache.SourceNames)
            {
                categoryCombo.Items.Add(s);
            }
            // Needs at least one source name, because setting index 0 on an empty ComboBox throws
            // ArgumentOutOfRangeException.
            categoryCombo.SelectedIndex = 0;

            accountGroup.BackColor = PickStatusColor(207, 238);
            accountGroup.CanvasColor = PickStatusColor(524, 557);

            SymbolBrowserControl browser = new SymbolBrowserControl();
            browser.Dock = DockStyle.Fill;
            context.Browser = browser;
            context.BrowserPanel.Controls.Add(context.Browser);

            SymbolEditor editor = new SymbolEditor();
            editor.Dock = DockStyle.Fill;
            context.Editor = editor;
            context.EditorPanel.Controls.Add(context.Editor);

            // The tab strip background becomes a single-entry gradient holding only the metro
            // canvas color, so it looks flat.
            SuperTabLinearGradientColorTable background = context.TabControl.TabStripColor.Background;
            Color[] cols = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            background.Colors = cols;

            SuperTabControlBoxStateColorTable tc = context.TabControl.TabStripColor.ControlBoxDefault;
            MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // Control-box glyphs contrast with the canvas: a canvas with luminance above 127, e.g.
            // 200, gets black glyphs, and one at 127 or below gets white.
            if (parameters.CanvasColor.Luminance() > 127)
            {
                tc.Image = System.Drawing.Color.Black;
            }
            else
            {
                tc.Image = System.Drawing.Color.White;
            }
            context.TabControl.SelectedTabIndex = 0;

            // One delegate serves both the browser and the editor, so both create their entries
            // through CreateSelectionResult.
            Func<SymbolCache.SelectionContext> factory = new Func<SymbolCache.SelectionContext>(CreateSelectionResult);

            if (context.Browser != null)
            {
                context.Browser.DataChanged += new EventHandler(OnOkClicked);
                context.Browser.RowFactory = factory;
            }

            if (context.Editor != null)
            {
                context.Editor.AddApplied(new EventHandler(OnCancelClicked));
                context.Editor.AddSelectionChanged(new EventHandler(OnSelectClicked));
                context.Editor.ItemFactory = factory;
            }

            // Blocks the constructing thread, polling every 10 ms, until SymbolCache stops
            // loading; RefreshCombos must come after this so the editor reads fully loaded data.
            while (SymbolCache.IsLoading.Value)
            {
                Thread.Sleep(10);
            }
            
            if (context.Editor != null)
            {
                context.Editor.RefreshCombos();
            }

            Shown += new EventHandler(OnHelpClicked);
        }

        protected override void SetSupportMultiple(bool val)
        {
            // The flag is stored and then forwarded to the browser's multi-select setting.
            supportMultiple = val;
            if (context.Browser != null)
            {
                context.Browser.SetMultiSelect(val);
            }
        }

        protected override void SetShowOnlyOptions(bool val)
        {
            // Returning early on an unchanged value avoids repeating the tab changes and
            // reselecting the tab.
            if (val == showOnlyOptions) return;
            showOnlyOptions = val;

            if (context.Browser != null)
            {
                context.Browser.SetReadOnly(val);
            }

            // In options-only mode the browser tab is restored at the front and selected, and the
            // symbols tab is removed; turning the mode off only appends the symbols tab again.
            if (val == true)
            {
                if (!context.TabControl.Tabs.Contains(context.BrowserTab))
                {
                    context.TabControl.Tabs.Insert(0, context.BrowserTab);
                }
                context.TabControl.SelectedTab = context.BrowserTab;

                if (context.TabControl.Tabs.Contains(symbolsTab))
                {
                    context.TabControl.Tabs.Remove(symbolsTab);
                }
            }
            else
            {
                if (!context.TabControl.Tabs.Contains(symbolsTab))
                {
                    context.TabControl.Tabs.Add(symbolsTab);
                }
            }
            return;
        }

        protected override void SetShowOnlyCustom(bool val)
        {
            // Custom-only mode mirrors the options mode: the symbols tab is shown and selected,
            // and the browser tab is removed; turning it off puts the browser tab back at index 0.
            if (val == showOnlyCustom) return;
            showOnlyCustom = val;
            if (val == true)
            {
                if (!context.TabControl.Tabs.Contains(symbolsTab))
                {
                    context.TabControl.Tabs.Add(symbolsTab);
                }
                context.TabControl.SelectedTab = symbolsTab;

                if (context.TabControl.Tabs.Contains(context.BrowserTab))
                {
                    context.TabControl.Tabs.Remove(context.BrowserTab);
                }
            }
            else
            {
                if (!context.TabControl.Tabs.Contains(context.BrowserTab))
                {
                    context.TabControl.Tabs.Insert(0, context.BrowserTab);
                }
            }

            return;
        }

        protected override void SetShowOnlyPredefined(bool val)
        {
            if (val == showOnlyPredefined) return;
            // Here the base setter records the flag, unlike the two setters above, which assign
            // their fields directly.
            base.SetShowOnlyPredefined(val);

            if (val == true)
            {
                context.TabControl.SelectedTab = context.BrowserTab;
                if (context.TabControl.Tabs.Contains(symbolsTab))
                {
                    context.TabControl.Tabs.Remove(symbolsTab);
                }
            }
            else
            {
                if (!context.TabControl.Tabs.Contains(symbolsTab))
                {
                    // Index 1 places the symbols tab right after the browser tab.
                    context.TabControl.Tabs.Insert(1, symbolsTab);
                }
            }

            return;
        }

        protected override void SetFilterCategory(int c)
        {
            if (c == filterCategory) return;
            // The base call records the category before the browser selects the row for it.
            base.SetFilterCategory(c);
            if (context.Browser != null)
            {
                context.Browser.SetSelectedRow(c);
            }
        }

        protected override void SetFilterCategories(IList<int> cs)
        {
            // A null list counts as unchanged when the current list is null or empty.
            if (cs == null && (filterCategories == null || filterCategories.Count < 1)) return;

            // Compares the lists as sets in both directions, so {1,2} and {2,1} count as equal and
            // return early, and so do {1,1,2} and {1,2}.
            if (cs != null && filterCategories != null
                && cs.All(c => filterCategories.Contains(c))
                && filterCategories.All(c => cs.Contains(c)))
                return;

            base.SetFilterCategories(cs);
            if (context.Browser != null)
            {
                context.Browser.SetSymbolIds(cs);
            }
        }

        /// <summary>
        /// Loads the selection into the editor and the browser, then matches the deposit before the
        /// account.
        /// </summary>
        public override void Initialize(SymbolSelection s)
        {
            if (context.Editor != null)
            {
                context.Editor.LoadSelection(s);
            }

            if (context.Browser != null)
            {
                context.Browser.SelectSymbol(s);
            }

            if (s != null && s.BrokerOrderParameters != null)
            {
                // IndexOf returns -1 for a value that is not listed, which leaves the current
                // deposit selected.
                int i = context.DepositComboBox.Items.IndexOf(s.BrokerOrderParameters.Deposit);
                if (i >= 0) context.DepositComboBox.SelectedIndex = i;

                // The account is looked up in the account list that is currently loaded.
                i = context.AccountComboBox.Items.IndexOf(s.BrokerOrderParameters.Account);
                if (i >= 0)
                    context.AccountComboBox.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Rebuilds the account list from whatever deposit text is shown and then selects the first
        /// account. It uses the gateway without a null check; the constructor calls it only when
        /// the gateway is set.
        /// </summary>
        private void LoadAccounts(object sender, EventArgs e)
        {

            string selItem = context.DepositComboBox.Text;
            context.AccountComboBox.Items.Clear();
            foreach (string str in context.Gateway.GetAccounts(selItem))
            {
                context.AccountComboBox.Items.Add(str);
            }

            if (context.AccountComboBox.Items.Count > 0)
            {
                context.AccountComboBox.SelectedIndex = 0;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The designer-created components are released only on explicit disposal, and base
            // disposal always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
