/*
 * Hosts an editor for one master search strategy, built around a shared tab holder (dataView) that
 * owns the strategy, its input parameters and the result tabs. Both constructors build the
 * controls, set them up in InitializeComponents and then bind a strategy through BindStrategy,
 * falling back to a new empty strategy when none is given. Binding flows in one fixed order: store
 * the strategy, push its underlyings and admin parameters into the child panels, refresh the notes
 * text and then rebuild one editor tab per contained strategy. The MasterStrategy setter runs the
 * same path, so assigning a new strategy rebuilds the whole view.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using calneVo;

using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.Controls;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{
    /// <summary>
    /// Represents a master strategy editor UI element.
    /// </summary>
    public partial class CtlMasterStrategy : UserControl
    {
        public event EventHandler OnStartSearch;

        public event EventHandler OnStartChainsUpdate;

        public event EventHandler OnTitleChanged;

        private beeUI.beeTableLayoutPanel layoutPanel;
        private SuperTabItem strategyTab;
        private SuperTabItem secondTab;
        private SuperTabItem thirdTab;
        private SuperTabControl tabControl;
        private SuperTabItem fourthTab;
        private SuperTabItem fifthTab;
        private SearchPageControl resultsBinder;
        private StrategyPanel chainSettings;
        private TextBoxX searchTextBox;
        private SuperTabControlPanel contentPanel;
        private ContextMenuStrip contextMenu;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem exportMenuItem;
        private SaveFileDialog saveFileDialog;
        private ContextMenuStrip tabContextMenu;
        private ToolStripMenuItem closeTabMenuItem;
        private PanelEx headerPanel;
        private CheckBoxX enableCheckBox;

        /// <summary>
        /// Holds the bound strategy and the panels it drives; InitializeComponents overwrites
        /// SettingsFilePath before anything reads it.
        /// </summary>
        private AutoBriefPanel.TabHolder dataView = new AutoBriefPanel.TabHolder
        {
            SettingsFilePath = string.Empty
        };

        public CtlMasterStrategy()
        {
            InitializeComponent();
            InitializeComponents();
            // Binding here means a freshly created control always shows a strategy, so
            // MasterStrategy is non-null until someone assigns null.
            BindStrategy(new SearchMasterStrategy());
        }

        public CtlMasterStrategy(SearchMasterStrategy master)
        {
            InitializeComponent();
            InitializeComponents();

            // A null argument does not leave the control unbound; it falls through to the same
            // empty-strategy binding as the parameterless constructor.
            if (master != null)
            {
                BindStrategy(master);
                return;
            }

            BindStrategy(new SearchMasterStrategy());
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchMasterStrategy MasterStrategy
        {
            get
            {
                return dataView.MasterStrategy;
            }
            set
            {
                // Null is accepted here and takes BindStrategy's null branch, which clears the
                // child panels instead of throwing.
                BindStrategy(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Title
        {
            get
            {
                if (dataView.MasterStrategy == null)
                {
                    return string.Empty;
                }
                else
                {
                    return CtlAutoBriefCollectionEditor.GetStrategyName(dataView.MasterStrategy, 'ɦ', 548);
                }
            }
        }

        private void InitializeComponents()
        {
            // Admin-only parts are hidden or shown once, at construction, and are not re-evaluated
            // later.
            dataView.AdminPanel.Visible = CtlDesigner.IsAdmin(17, 18);
            enableCheckBox.Visible = CtlDesigner.IsAdmin(379, 376);

            dataView.SettingsFilePath = Path.Combine(brameDorFolders.rootFolder, SearchMainForm.ResolveString('u', 4, 956784720, 14L));

            // A failure while checking the file is swallowed, so the checkbox keeps its unchecked
            // state rather than breaking construction.
            try
            {
                enableCheckBox.Checked = File.Exists(dataView.SettingsFilePath);
            }
            catch { }

            dataView.StrategyTabs.SelectedTabIndex = 0;
            tabControl.SelectedTabIndex = 0;

            // Clears any design-time tabs so that only tabs produced by RebuildTabs are shown.
            dataView.ResultsTabs.Tabs.Clear();
            dataView.ResultsTabs.TabStripMouseDoubleClick += OpenRenamePanel;

            resultsBinder.AllowEdit = false;
            resultsBinder.ShowAdmin = false;
            resultsBinder.SearchOptions = null;

            chainSettings.SearchOptions = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Tabs are torn down before the holder's components are disposed, and Components
                // is set to null so a second Dispose call skips it.
                ResetTabs();

                if (dataView.Components != null)
                {
                    dataView.Components.Dispose();
                    dataView.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        private void BindStrategy(SearchMasterStrategy ms)
        {
            dataView.MasterStrategy = ms;

            if (dataView.MasterStrategy == null)
            {
                // With no strategy, every input field is cleared by passing null for each value.
                dataView.InputParameters.SetUnderlyingAndSkip(null, null, null, null, null);

                SearchStrategyAdminParameters emptyParameters = null;
                resultsBinder.LoadAdminParameters(ref emptyParameters);
                chainSettings.SetStrategyAdmin(ref emptyParameters);
            }
            else
            {
                dataView.InputParameters.SetUnderlyingAndSkip(
                dataView.MasterStrategy.Underlyings,
                dataView.MasterStrategy.ChainsToSkip,
                dataView.MasterStrategy.Dividends,
                dataView.MasterStrategy.BaseQuantity,
                dataView.MasterStrategy.TradingClassFilters);

                SearchStrategyAdminParameters adminParameters = LegEditorControl2.GetAdminParameters(dataView.MasterStrategy, 334, 329);
                // The same variable is passed by ref to both panels in turn, so if resultsBinder
                // replaces the object, chainSettings receives the replaced one; swapping these two
                // calls changes what chainSettings gets.
                resultsBinder.LoadAdminParameters(ref adminParameters);
                chainSettings.SetStrategyAdmin(ref adminParameters);
            }

            // Runs after the panels are loaded, so the tabs built next see the new strategy's
            // state.
            RefreshTitle();
        }

        private void RefreshTitle()
        {
            if (dataView.MasterStrategy == null)
            {
                searchTextBox.Text = string.Empty;
            }
            else
            {
                searchTextBox.Text = SearchWizardPanel.GetMasterNotes(dataView.MasterStrategy, 'ʾ', 'ʝ');
            }

            // Rebuilding the tabs is chained from here, so every title refresh also rebuilds all
            // editor tabs.
            RebuildTabs();
        }

        private void RebuildTabs()
        {
            // The tab strip is hidden while tabs are removed and re-added; the finally block
            // restores it even on early return or an exception.
            dataView.ResultsTabs.Visible = false;

            try
            {
                ResetTabs();

                if (dataView.MasterStrategy == null || dataView.MasterStrategy.Strategies == null)
                {
                    return;
                }

                // The loop index, not a count of added tabs, feeds both the fallback name and the
                // colour, so a null entry at index 0 leaves the next strategy named and coloured
                // with index 1.
                for (int i = 0; i < dataView.MasterStrategy.Strategies.Count; i++)
                {
                    SearchParameters strategy = dataView.MasterStrategy.Strategies[i];
                    if (strategy == null)
                    {
                        continue;
                    }

                    string name = CtlDesigner.GetName(strategy, 425, 458);
                    if (string.IsNullOrEmpty(name))
                    {
                        name = string.Format(CtlDesigner.DecodeStringTable(9L, typeof(CtlSearchInProgress), 192677169, 5), i);
                    }

                    SuperTabItem tabItem = dataView.ResultsTabs.CreateTab(name) as SuperTabItem;
                    if (tabItem == null)
                    {
                        continue;
                    }

                    tabItem.PredefinedColor = TabItemColorPalette.GetColor(i);
                    // Selecting the new tab is required so that the next call returns this tab's
                    // panel and not the previous one.
                    dataView.ResultsTabs.SelectedTab = tabItem;

                    SuperTabControlPanel panel = LegEditorControl.GetSelectedPanel(dataView.ResultsTabs, 'Ρ', 'Έ') as SuperTabControlPanel;
                    if (panel == null)
                    {
                        continue;
                    }

                    SearchEditorPanel editor = new SearchEditorPanel();
                    editor.Dock = DockStyle.Fill;
                    editor.ApplyParameters(dataView.MasterStrategy, strategy);

                    panel.Controls.Add(editor);
                    // Links tab to panel and panel to its editor through Tag, so code holding a
                    // tab can reach its editor.
                    tabItem.Tag = panel;
                    panel.Tag = editor;
                }

                // Leaves the first tab active after the build, since the loop left the last added
                // tab selected.
                if (dataView.ResultsTabs.Tabs.Count > 0)
                {
                    dataView.ResultsTabs.SelectedTabIndex = 0;
                }
            }
            finally
            {
                dataView.ResultsTabs.Visible = true;
            }
        }
    }
}
