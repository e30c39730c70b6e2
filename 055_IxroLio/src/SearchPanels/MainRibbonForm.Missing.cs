// What the search's own window MainRibbonForm (MainRibbonForm.cs) uses and no file holds:
// its designer half (InitializeComponent and the state holder it fills), the members it calls on the strategy editor
// StrategyEditorControl2 (in the tree only as a decoder host), the proxy wrappers it calls, and decoder key types.
// Only these members.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;

namespace SearchPanels
{
    internal sealed partial class MainRibbonForm
    {
        // The image index kinds of its dock tabs (CreateDockContainer takes one, its callers the default).
        internal enum DockContainerKind { }

        private void InitializeComponent()
        {
            components = new Container();
            ribbonControl = new RibbonControl();
            qatCustomizeItem = new QatCustomizeItem();
            imageList = new ImageList(components);
            state.DockManager = new DotNetBarManager(components);
            state.ApplicationButton = new ApplicationButton();
            state.DocumentBar = new Bar();
            dockSite1 = new DockSite();
            dockSite2 = new DockSite();
            dockSite3 = new DockSite();
            dockSite4 = new DockSite();
            dockSite5 = new DockSite();
            SuspendLayout();
            ribbonControl.Dock = DockStyle.Top;
            ribbonControl.Items.Add(state.ApplicationButton);
            ribbonControl.QuickToolbarItems.Add(qatCustomizeItem);
            dockSite1.Dock = DockStyle.Left;
            dockSite2.Dock = DockStyle.Right;
            dockSite3.Dock = DockStyle.Top;
            dockSite4.Dock = DockStyle.Bottom;
            dockSite5.Dock = DockStyle.Fill;
            state.DockManager.ParentForm = this;
            state.DockManager.LeftDockSite = dockSite1;
            state.DockManager.RightDockSite = dockSite2;
            state.DockManager.TopDockSite = dockSite3;
            state.DockManager.BottomDockSite = dockSite4;
            state.DockManager.FillDockSite = dockSite5;
            state.DocumentBar.LayoutType = eLayoutType.DockContainer;
            state.DocumentBar.Images = imageList;
            dockSite5.Controls.Add(state.DocumentBar);
            state.DockManager.Bars.Add(state.DocumentBar);
            Controls.Add(dockSite5);
            Controls.Add(dockSite1);
            Controls.Add(dockSite2);
            Controls.Add(dockSite3);
            Controls.Add(dockSite4);
            Controls.Add(ribbonControl);
            Activated += MainRibbonForm_Activated;
            FormClosing += MainRibbonForm_FormClosing;
            FormClosed += MainRibbonForm_FormClosed;
            ResumeLayout(false);
        }
    }

    internal partial class CheckBoxHelper
    {
        // The window's dock state: the tabs being closed, the number of the next new strategy, the dock manager, the
        // application button and the document bar new tabs go to.
        internal sealed class ManagerState
        {
            public ConcurrentDictionary<DockContainerItem, int> ClosingItems;
            public int StrategyCounter;
            public DotNetBarManager DockManager;
            public ApplicationButton ApplicationButton;
            public Bar DocumentBar;
        }
    }

    // The strategy editor a tab of the window holds: its strategy's legs in a list, which the window's leg buttons add to,
    // edit and remove, and which it saves to a template file.
    internal partial class StrategyEditorControl2 : UserControl
    {
        private readonly ListBox legList = new ListBox { Dock = DockStyle.Fill };
        private SearchStrategy strategy = new SearchStrategy();
        private EventHandler selectionChanged;
        private EventHandler saved;

        public StrategyEditorControl2()
        {
            legList.SelectedIndexChanged += (sender, e) => selectionChanged?.Invoke(this, e);
            legList.DoubleClick += (sender, e) => EditLeg();
            Controls.Add(legList);
        }

        public Guid StrategyId { get; } = Guid.NewGuid();

        public string StrategyName => strategy.Name;

        public bool HasSelection => legList.SelectedItem != null;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchStrategy Strategy
        {
            get { return strategy; }
            set { strategy = value; ShowLegs(); }
        }

        public void AddSelectionChangedHandler(EventHandler handler) => selectionChanged += handler;

        public void AddSavedHandler(EventHandler handler) => saved += handler;

        public void AddLeg()
        {
            SearchLeg leg = new SearchLeg();
            strategy.Legs.Add(leg);
            ShowLegs();
            legList.SelectedItem = leg;
        }

        public void EditLeg()
        {
            SearchLeg leg = legList.SelectedItem as SearchLeg;
            if (leg == null)
                return;
            using (Form dialog = new Form())
            {
                dialog.Text = leg.ToString();
                dialog.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = leg });
                dialog.ShowDialog(this);
            }
            ShowLegs();
        }

        public void RemoveLeg()
        {
            SearchLeg leg = legList.SelectedItem as SearchLeg;
            if (leg == null)
                return;
            strategy.Legs.Remove(leg);
            ShowLegs();
        }

        public void SaveStrategy()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = IxroLio.UI.Global.searchTemplatesFolder;
                dialog.FileName = strategy.FileName;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                if (string.IsNullOrEmpty(strategy.Name))
                    strategy.Name = Path.GetFileNameWithoutExtension(dialog.FileName);
                if (strategy.SaveToFile(dialog.FileName, out Exception ex) != SearchStrategy.SaveResult.SUCCESS)
                {
                    if (ex != null)
                        zalneBex.Logger.Main.Error(ex);
                    return;
                }
            }
            saved?.Invoke(this, EventArgs.Empty);
        }

        private void ShowLegs()
        {
            legList.Items.Clear();
            if (strategy == null)
                return;
            foreach (SearchLeg leg in strategy.Legs)
                legList.Items.Add(leg);
            selectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        [System.Security.SecuritySafeCritical]
        internal static Guid GetContainerGuid<T0>(T0 item, int key1, int key2) where T0 : beeDockContainerItem => item.GUID;
    }

    internal sealed partial class SearchResultSortControl
    {
        // The bar that holds the dock tab.
        [System.Security.SecuritySafeCritical]
        internal static object GetBar<T0, T1>(T0 manager, T1 item, int key1, char key2) where T0 : DotNetBarManager where T1 : DockContainerItem
            => item.ContainerControl;
    }

    internal partial class SearchResultsView
    {
        // Whether the bar docks at the window's sides.
        [System.Security.SecuritySafeCritical]
        internal static void SetBarDocking<T0>(T0 bar, bool value, int key1, char key2) where T0 : Bar
        {
            bar.CanDockLeft = value;
            bar.CanDockRight = value;
            bar.CanDockTop = value;
            bar.CanDockBottom = value;
        }

        internal sealed class ReplaceFilterClosure { }
    }

    internal sealed partial class SearchResultsPanel
    {
        // As its namesake in 015 (frmSignalNotification.ConfigureBar): the four flags of a dock bar under one value.
        [System.Security.SecuritySafeCritical]
        internal static void ConfigureBar<T0>(T0 bar, bool value, char key1, char key2) where T0 : Bar
        {
            bar.AlwaysDisplayDockTab = value;
            bar.CanHide = value;
            bar.CanUndock = value;
            bar.DockTabCloseButtonVisible = value;
        }
    }

    internal sealed partial class LegEditorControl2
    {
        // One value is set on CanHide, AlwaysDisplayDockTab and IsMaximized together.
        [System.Security.SecuritySafeCritical]
        internal static void SetBarState<T0>(T0 bar, bool value, char key1, int key2) where T0 : Bar
        {
            bar.CanHide = value;
            bar.AlwaysDisplayDockTab = value;
            bar.IsMaximized = value;
        }
    }

    internal partial class ImagePreviewControl
    {
        [System.Security.SecuritySafeCritical]
        internal static object LoadStrategy<T0>(T0 fileName, bool logErrors, ref Exception error, char key1, int key2) where T0 : class
            => SearchStrategy.LoadFromFile((string)(object)fileName, logErrors, out error);
    }

    internal partial class MoneynessRangePanel
    {
        // The files chosen in a multi-select open dialog started in the folder given with the file name given; null when
        // cancelled, as the caller checks.
        [System.Security.SecuritySafeCritical]
        internal static object OpenMultiSelectDialog<T0, T1>(T0 fileName, T1 folder, int key1, char key2) where T0 : class where T1 : class
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.FileName = (string)(object)fileName;
                dialog.InitialDirectory = (string)(object)folder;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : null;
            }
        }
    }

    internal sealed partial class AutoBriefPanel2
    {
        [System.Security.SecuritySafeCritical]
        internal static calneVo.LanguageSettings.Language GetCurrentLanguage(char key1, int key2) => calneVo.LanguageSettings.CurrentLanguageID;
    }

    internal partial class TableLayoutHelper
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string DecodeString(object o, int id, int key) => "";
    }

    // Key types (typeof) of the decoders only; no file holds them.
    internal sealed class StringResources { }
    internal sealed class SearchLegPanel { }

    internal partial class ControlBinder
    {
        internal sealed class Entry { }
    }

    internal sealed partial class LegEditorControl
    {
        internal sealed class StrikeFilterHandlers { }
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefRunning
    {
        // The ribbon's automatic tooltips (beeUI's RibbonAutoTooltips).
        [System.Security.SecuritySafeCritical]
        internal static void EnableAutoTooltips<T0>(T0 ribbon, int key1, char key2) where T0 : DevComponents.DotNetBar.RibbonControl
            => beeUI.RibbonAutoTooltips.SetAutoTooltips(ribbon);
    }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        // Its own body stands in SearchUI.2.Designer.cs (left out), whose resource key comes from a decoder with no
        // table; so it gives no text here too. It goes when that file comes in.
        internal static string LoadErrorText() => "";
    }
}
