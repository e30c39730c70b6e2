/*
 * A Windows Forms dialog for picking symbols together with broker order parameters, built on
 * SymbolSelectionWindow. The constructor fills a deposit list from the account service, fills
 * accounts for the first deposit, and lists SymbolCache.SourceNames in a second combo. It docks a
 * symbol grid and an order entry panel into the form and gives both the same CreateOrderRequest
 * delegate. It then blocks until SymbolCache stops loading before the panel fills its combo boxes.
 * The filter overrides pass changed values to the grid and add, remove or select tabs. Initialize
 * pushes a selection into both children and restores its deposit and account.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace SymbolGrid
{
    internal sealed partial class BrokerOrderSelectionWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Source of deposits and of the accounts under each deposit; it may be null, in which case
        /// both lists stay empty.
        /// </summary>
        private Obbeno.Obbeno accountService;
        private OrderEntryPanel selectionModel;
        private System.ComponentModel.IContainer components;
        private GroupPanel accountGroup;
        private beeUI.beeTableLayoutPanel layoutPanel;
        /// <summary>
        /// Despite its name, this combo holds SymbolCache.SourceNames, while accountCombo holds the
        /// accounts.
        /// </summary>
        private ComboBoxEx accountComboBox;
        private System.Windows.Forms.Label depositLabel;
        private System.Windows.Forms.Label accountLabel;
        private ComboBoxEx accountCombo;
        private System.Windows.Forms.Label accountHintLabel;
        private SuperTabControlPanel tabPanel;
        private SuperTabItem optionsTab;
        /// <summary>
        /// Holds the deposit combo, grid, entry host, tab control and custom tab; the overrides
        /// below reach the children through it.
        /// </summary>
        private Obbeno.Resources.Errors.SymbolControls controls;

        public BrokerOrderSelectionWindow(Obbeno.Obbeno obbeno)
        {
            // Created before anything else because later steps read DepositCombo, Grid, EntryHost
            // and TabControl from this object.
            controls = new Obbeno.Resources.Errors.SymbolControls();
            InitializeComponent();
            this.DoubleBuffered = true;
            SymbolSelectionForm.RefreshControl<Control>(this, 'ť', 340);
            if (!QuoteSnapshot.TryFocusControl<Control>(this, 'Ȩ', 530))
            {
                this.CreateHandle();
            }
            string iconPath = OrderRecord.CombinePath<string, string, string>(
                LiquiditySummary.GetBaseDirectory<AppDomain>(Messages.GetCurrentDomain('R', 66), 142, 166),
                LineSplitter.DecodeString(2, typeof(IconDirectoryKey), 1841838262),
                LineSplitter.DecodeString(2, typeof(Obbeno.Obbeno.IconFileKey), 1841838270),
                '\u0084', 181);
            // The icon is applied only when the combined path names an existing file; otherwise
            // the form keeps its default icon.
            if (SymbolSelectionHolder.CheckFileExists<string>(iconPath, 187, '®'))
            {
                OrderRecord.SetIcon<OfficeForm, Icon>(this, new Icon(iconPath), 809, 870);
            }
            Obbeno.Properties.Resources.SetText<Control, string>(this, StringTable.FormatText<object, string>(Obbeno.Resources.Obbeno.GetCaption(), StringTable.DecodeString(null, typeof(ByteTables), 466516820, 4), 403, 415), 54, 'v');
            accountService = obbeno;
            if (accountService != null)
            {
                foreach (string deposit in accountService.GetDeposits())
                {
                    Messages.GetItems<ComboBoxEx>(controls.DepositCombo, 338, 'Ļ').Add(deposit);
                }
                // The first deposit is selected only when at least one was added, so an empty list
                // stays without a selection.
                if (Messages.GetItems<ComboBoxEx>(controls.DepositCombo, 461, 'Ƥ').Count > 0)
                {
                    OrderRecord.SetSelectedIndex<ListControl>(controls.DepositCombo, 0, 795, 819);
                }
                // Called directly rather than through an event; it reads the deposit combo's text,
                // so it must run after the first deposit is selected.
                LoadAccounts(null, null);
            }
            // Cleared before refilling, so the combo holds exactly the current source names, and
            // the first entry is then selected.
            Messages.GetItems<ComboBoxEx>(accountComboBox, 917, 'ϼ').Clear();
            foreach (string sourceName in SymbolCache.SourceNames)
            {
                Messages.GetItems<ComboBoxEx>(accountComboBox, 613, 'Ȍ').Add(sourceName);
            }
            OrderRecord.SetSelectedIndex<ListControl>(accountComboBox, 0, 536, 560);
            Obbeno.Properties.Resources.SetStyleBackColor<Control>(accountGroup, Obbeno.Resources.Errors.GetColor(154, '©'), 'Ξ', 901);
            LineSplitter.SetCanvasColor<PanelControl>(accountGroup, Obbeno.Resources.Errors.GetColor(341, 'Ŧ'), 302, 'ĵ');

            // Stored in controls.Grid so the filter and support overrides can forward their values
            // to it.
            SymbolGridControl grid = new SymbolGridControl();
            QuoteSnapshot.ApplyDockStyle<Control>(grid, DockStyle.Fill, 'ǘ', 'ƭ');
            controls.Grid = grid;
            GetControlCollection<Control>(tabPanel, '˦', 737).Add(controls.Grid);

            selectionModel = new OrderEntryPanel();
            QuoteSnapshot.ApplyDockStyle<Control>(selectionModel, DockStyle.Fill, 'Ʀ', 'Ǔ');
            GetControlCollection<Control>(controls.EntryHost, '̒', 789).Add(selectionModel);

            // Replaces the tab strip gradient with a single colour, the canvas colour from freshly
            // built metro parameters.
            SuperTabLinearGradientColorTable background = OrderRecord.GetGradientTable<SuperTabColorTable>(CellWriter.GetTabStripColor<SuperTabControl>(controls.TabControl, 'ŷ', 340), 'ɂ', 618);
            Color[] colors = new Color[1];
            MetroColorGeneratorParameters colorParameters = SymbolSelectionHolder.BuildMetroColorParameters(805, 796);
            colors[0] = Messages.GetCanvasColor(ref colorParameters, 701, 'ʮ');
            OrderEntryPanel.SetGradientColors<SuperTabLinearGradientColorTable>(background, colors, 'õ', 163);
            SuperTabControlBoxStateColorTable controlBox = controls.TabControl.TabStripColor.ControlBoxDefault;
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            // Picks contrast for the control box glyph: a canvas luminance above 127 (for example
            // 200) gives black, and 127 or below gives white.
            controlBox.Image = calneVo.Extensions.Luminance(colorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            controls.TabControl.SelectedTabIndex = 0;

            // One delegate is shared, so the grid's ItemFactory and the panel's ParameterProvider
            // both build their load context through CreateOrderRequest.
            Func<SymbolCache.LoadContext> parameterProvider = new Func<SymbolCache.LoadContext>(CreateOrderRequest);
            if (controls.Grid != null)
            {
                // A confirmation from the grid goes to OnOkClicked, while the panel's confirmation
                // goes to OnCancelClicked and its selection to OnSymbolSelected.
                controls.Grid.AddConfirmedHandler(new EventHandler(OnOkClicked));
                controls.Grid.ItemFactory = parameterProvider;
            }
            if (selectionModel != null)
            {
                selectionModel.AddConfirmedHandler(new EventHandler(OnCancelClicked));
                selectionModel.AddSelectionHandler(new EventHandler(OnSymbolSelected));
                selectionModel.ParameterProvider = parameterProvider;
            }
            // Polls every 10 ms on the constructing thread until the cache finishes loading, so
            // PopulateComboBoxes below sees complete data; the constructor does not return until
            // then.
            while (SymbolCache.IsLoading.Value)
            {
                Thread.Sleep(10);
            }
            selectionModel?.PopulateComboBoxes();
            // OnHelpClicked runs each time the form raises Shown.
            base.Shown += new EventHandler(OnHelpClicked);
        }

        /// <summary>
        /// Unlike the other setters, this one has no unchanged-value check and always forwards to
        /// the grid.
        /// </summary>
        protected override void SetSupportMultiple(bool b)
        {
            supportMultiple = b;
            controls.Grid?.SetSupportMultiple(b);
        }

        protected override void SetShowOnlyOptions(bool b)
        {
            // Unchanged values return early, so the tab set is only rearranged on a real change.
            if (b == showOnlyOptions)
                return;
            showOnlyOptions = b;
            controls.Grid?.SetShowOnlyOptions(b);
            if (b)
            {
                // When true, the options tab is inserted first if missing, selected, and the
                // custom tab is removed; when false, only the custom tab is appended at the end,
                // and the options tab is left in place.
                if (!StringTable.ContainsItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 713, 656), optionsTab, 55, 36))
                {
                    OrderRecord.InsertSubItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 175, 246), 0, optionsTab, 580, 599);
                }
                CellWriter.SelectTab<SuperTabControl, SuperTabItem>(controls.TabControl, optionsTab, 'F', 18);
                if (StringTable.ContainsItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 571, 610), controls.CustomTab, 787, 768))
                {
                    LiquiditySummary.RemoveSubItem<SubItemsCollection, BaseItem>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 280, 321), controls.CustomTab, 715, '˸');
                }
            }
            else if (!controls.TabControl.Tabs.Contains(controls.CustomTab))
            {
                controls.TabControl.Tabs.Add(controls.CustomTab);
            }
        }

        protected override void SetShowOnlyCustom(bool b)
        {
            // Mirrors SetShowOnlyOptions: true adds the custom tab at the end if missing, selects
            // it and removes the options tab; false reinserts the options tab at index 0.
            if (b == showOnlyCustom)
                return;
            showOnlyCustom = b;
            if (b)
            {
                if (!StringTable.ContainsItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 54, 111), controls.CustomTab, 314, 297))
                {
                    Obbeno.Properties.Resources.AddSubItem<SubItemsCollection, BaseItem>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 312, 353), controls.CustomTab, 640, 742);
                }
                CellWriter.SelectTab<SuperTabControl, SuperTabItem>(controls.TabControl, controls.CustomTab, 'Ů', 314);
                if (StringTable.ContainsItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 89, 0), optionsTab, 446, 429))
                {
                    CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 139, 210).Remove(optionsTab);
                }
            }
            else if (!controls.TabControl.Tabs.Contains(optionsTab))
            {
                controls.TabControl.Tabs.Insert(0, optionsTab);
            }
        }

        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b == showOnlyPredefined)
                return;
            // The base setter records the flag, which is why the early return compares against
            // showOnlyPredefined.
            base.SetShowOnlyPredefined(b);
            if (b)
            {
                CellWriter.SelectTab<SuperTabControl, SuperTabItem>(controls.TabControl, optionsTab, 'Β', 966);
                if (StringTable.ContainsItem<BaseItem, SubItemsCollection>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 1005, 948), controls.CustomTab, 33, 50))
                {
                    LiquiditySummary.RemoveSubItem<SubItemsCollection, BaseItem>(CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 671, 710), controls.CustomTab, 820, '̇');
                }
            }
            else if (!CellWriter.GetTabs<SuperTabControl>(controls.TabControl, 509, 420).Contains(controls.CustomTab))
            {
                // The custom tab goes back at index 1, directly after the options tab that is
                // normally at index 0.
                controls.TabControl.Tabs.Insert(1, controls.CustomTab);
            }
        }

        protected override void SetFilterCategory(int b)
        {
            // The grid is told only when the category actually changes.
            if (b == filterCategory)
                return;
            base.SetFilterCategory(b);
            controls.Grid?.SetFilterCategory(b);
        }

        protected override void SetFilterCategories(IList<int> b)
        {
            // A null list counts as unchanged when the current list is null or empty.
            if (b == null && (filterCategories == null || filterCategories.Count < 1))
                return;
            // Compares as sets, ignoring order and repeats: {1,2,2} against {2,1} counts as equal
            // and returns, as do two empty lists; a non-null empty list replacing null goes
            // through.
            if (b != null && filterCategories != null
                && b.All(category => filterCategories.Contains(category))
                && filterCategories.All(category => b.Contains(category)))
                return;
            base.SetFilterCategories(b);
            controls.Grid?.SetFilterCategories(b);
        }

        public override void Initialize(SymbolSelection selection)
        {
            // Both children receive the selection before any early return, so they update even
            // when no order parameters are restored.
            selectionModel?.LoadSelection(selection);
            controls.Grid?.LoadSelection(selection);
            if (!StringTable.IsDifferentSelection<SymbolSelection, SymbolSelection>(selection, null, 'Ü', 143))
                return;
            if (!SymbolSelectionForm.AreOrderParametersEqual<BrokerOrderParameters, BrokerOrderParameters>(selection.BrokerOrderParameters, null, 321, 319))
                return;
            // A deposit or account not found in its list gives -1, which leaves that combo's
            // current selection untouched.
            int index = Messages.GetItems<ComboBoxEx>(controls.DepositCombo, 531, 'ɺ').IndexOf(StringTable.GetDepositText<BrokerOrderParameters>(selection.BrokerOrderParameters, 'ž', 'Ķ'));
            if (index >= 0)
            {
                OrderRecord.SetSelectedIndex<ListControl>(controls.DepositCombo, index, 108, 68);
            }
            index = accountCombo.Items.IndexOf(selection.BrokerOrderParameters.Account);
            if (index >= 0)
            {
                accountCombo.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Rebuilds the account list for the deposit text currently shown; it dereferences
        /// accountService without a check, so it needs the service set.
        /// </summary>
        private void LoadAccounts(object sender, EventArgs e)
        {
            string deposit = Obbeno.Resources.Obbeno.GetText<Control>(controls.DepositCombo, 'Ǆ', 397);
            Messages.GetItems<ComboBoxEx>(accountCombo, 789, 'ͼ').Clear();
            foreach (string account in accountService.GetAccounts(deposit))
            {
                Messages.GetItems<ComboBoxEx>(accountCombo, 666, '˳').Add(account);
            }
            // The first account is selected only when the deposit has any; otherwise the combo
            // stays empty with no selection.
            if (accountCombo.Items.Count > 0)
            {
                accountCombo.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool b)
        {
            // The designer container is released only on explicit disposal, then the base class
            // disposes the form.
            if (b && components != null)
            {
                components.Dispose();
            }
            base.Dispose(b);
        }
    }
}
