// Used by the master strategy editor CtlMasterStrategy: its designer's parts holder (SearchPanels.AutoBriefPanel.TabHolder),
// the tab rename box CtlDesignerRename, the three controls it hosts (the sub-strategy editor SearchEditorPanel, the results
// page SearchPageControl and the chains page StrategyPanel, whose classes hold only proxies in the files) and the proxy
// wrappers its pieces call, each in the class the call names, which no file holds; only the members called. The trailing
// key arguments of the wrappers are obfuscation and are ignored.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;

namespace SearchPanels
{
    internal partial class AutoBriefPanel
    {
        // The editor's parts and state. The pieces read the designer's parts under other names: Components (components),
        // OpenFileDialog (openFileDialog), InputParameters and View (the underlying list), StrategyTabs (the main tab
        // strip), ResultsTabs and TabControl (the design tab strip, whose tabs are the sub-strategies), AnchorControl
        // (the e-mail button the recipients box is placed over) and FilePath (the settings file, set as SettingsFilePath).
        // AdminPanel, which only admins see, is taken as the chains tab (it edits the admin parameters): a guess.
        internal sealed class TabHolder
        {
            public IContainer components;
            public ToolStripMenuItem loadMenuItem;
            public ButtonX cancelButton;
            public ButtonX completeButton;
            public ButtonX emailButton;
            public SuperTabControl mainTabControl;
            public SuperTabControlPanel underlyingPanel;
            public CtlUnderlyingList underlyingList;
            public SuperTabControlPanel designTabPanel;
            public SuperTabControl designTabControl;
            public ToolStripMenuItem addStrategyMenuItem;
            public ToolStripMenuItem updateStrategyMenuItem;
            public SuperTabItem designTabItem;
            public SuperTabControlPanel resultsTabPanel;
            public SuperTabControlPanel resultsPagePanel;
            public SuperTabControlPanel textTabPanel;
            public SuperTabControlPanel chainTabPanel;
            public SuperTabItem chainTabItem;
            public OpenFileDialog openFileDialog;
            public PanelEx mainPanel;
            public PanelEx textPanel;

            public SearchMasterStrategy MasterStrategy;
            public string SettingsFilePath;

            public IContainer Components { get => components; set => components = value; }
            public OpenFileDialog OpenFileDialog => openFileDialog;
            public CtlUnderlyingList InputParameters => underlyingList;
            public CtlUnderlyingList View => underlyingList;
            public SuperTabControl StrategyTabs => mainTabControl;
            public SuperTabControl ResultsTabs => designTabControl;
            public SuperTabControl TabControl => designTabControl;
            public Control AnchorControl => emailButton;
            public string FilePath => SettingsFilePath;
            public SuperTabItem AdminPanel => chainTabItem;
        }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    // The box the editor lays over a sub-strategy's tab to rename it: it shows the strategy's name; Enter takes the text
    // as the name and raises OnSubmit, Escape raises OnCancel.
    internal class CtlDesignerRename : UserControl
    {
        private readonly TextBox nameBox = new TextBox();
        private SearchParameters strategy;

        public event EventHandler OnSubmit;
        public event EventHandler OnCancel;

        public CtlDesignerRename()
        {
            nameBox.Dock = DockStyle.Fill;
            nameBox.KeyDown += OnNameKeyDown;
            Controls.Add(nameBox);
            Height = nameBox.PreferredHeight;
        }

        public SearchParameters Strategy
        {
            get => strategy;
            set
            {
                strategy = value;
                nameBox.Text = value?.Name ?? string.Empty;
            }
        }

        private void OnNameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (strategy != null)
                    strategy.Name = nameBox.Text;
                OnSubmit?.Invoke(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                OnCancel?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace SearchPanels
{
    // The sub-strategy editor the master strategy shows on each of its tabs: no file holds its layout or its inputs, so it
    // shows nothing, holds the strategy it edits and has no input to reject.
    internal sealed partial class SearchEditorPanel : UserControl
    {
        public SearchMasterStrategy MasterStrategy { get; private set; }
        public SearchParameters Parameters { get; private set; }

        public void ApplyParameters(SearchMasterStrategy master, SearchParameters parameters)
        {
            MasterStrategy = master;
            Parameters = parameters;
        }

        public bool ValidateInput() => true;
    }

    // The results page and the chains page: no file holds their layouts; they hold the admin parameters they are handed
    // and their switches. Nothing says what SearchOptions holds (the editor only clears it).
    internal sealed partial class SearchPageControl : UserControl
    {
        private SearchStrategyAdminParameters adminParameters;

        public bool AllowEdit { get; set; }
        public bool ShowAdmin { get; set; }
        public object SearchOptions { get; set; }

        public void LoadAdminParameters(ref SearchStrategyAdminParameters parameters) => adminParameters = parameters;

        // The page has no inputs of its own to write back to the parameters.
        public void ApplySettings() { }
    }

    internal partial class StrategyPanel : UserControl
    {
        private SearchStrategyAdminParameters adminParameters;

        public object SearchOptions { get; set; }

        public void SetStrategyAdmin(ref SearchStrategyAdminParameters parameters) => adminParameters = parameters;

        // The page lists no plug-ins, so there is none to hand to the parameters.
        public void PopulateActivePlugins() { }
    }

    internal sealed partial class SearchWizardPanel
    {
        internal static string GetMasterNotes<T0>(T0 master, char key1, char key2) where T0 : SearchMasterStrategy => master.Notes;
    }

    internal sealed partial class LegEditorControl
    {
        internal static SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, char key1, char key2) where T0 : SuperTabControl => tabControl.SelectedPanel;
    }

    internal partial class SymbolSelectorPanel
    {
        internal static Rectangle GetContentRectangle<T0>(T0 tab, char key1, int key2) where T0 : SuperTabItem => tab.DisplayRectangle;
    }

    internal partial class MoneynessRangePanel
    {
        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T5 owner, T2 footerText, T3 iconPath, bool dontShowAgain, T4 footerSymbol, char key1, int key2)
            where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class, IWin32Window =>
            beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footerText as string, iconPath as string, dontShowAgain, footerSymbol as string);
    }

    internal partial class SearchResultsPanel
    {
        // Ui/Helpers/SearchResultsPanel.cs (left out) is another class of this name; this loads a sub-strategy file as 054 does.
        internal static object LoadSearchParameters<T0>(T0 fileName, bool logErrors, ref Exception error, char key1, int key2) where T0 : class
        {
            SearchParameters result = SearchParameters.LoadFromFile(fileName as string, logErrors, out Exception exception);
            error = exception;
            return result;
        }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList
    {
        // Also in CtlUnderlyingList.6.cs (left out); the master's built pieces call it. Its pinned keys
        // (837, 0x307) ask whether the two texts differ.
        internal static bool CompareAsStrings<T0, T1>(T1 left, T0 right, short key1, char key2) where T0 : class where T1 : class
        {
            // The selector is key1 XOR key2 minus 66: a result of 0 returns true when the two
            // values differ as strings, 1 returns true when they match, and any other result
            // returns true without comparing. Both arguments are cast to string, so a non-string
            // reference throws InvalidCastException; null casts through and compares by string
            // equality, so two nulls are equal.
            switch ((key1 ^ key2) - 66)
            {
                case 0:
                    return (string)(object)left != (string)(object)right;
                case 1:
                    return (string)(object)left == (string)(object)right;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Takes the point as given, without converting coordinates, so callers pass it in the
        /// space GetTabFromPoint expects.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperTabItem GetTabAtPoint<T0>(T0 tabControl, System.Drawing.Point point, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.GetTabFromPoint(point);
        }
    }

    // The address of the payoff result updates page is not in the source: it is empty, so the download fails and is logged.
    internal static class SymbolManagerRegistry
    {
        internal static string UrlPayoffResultUpdates => string.Empty;
    }
}

// Wrappers no call pins: they hand the text on unchanged.
namespace SearchPanels
{
    internal partial class SearchMainForm
    {
        internal static string EncodeText<T0>(T0 text, int key1, char key2) where T0 : class => text as string;
    }

    internal partial class TableLayoutHelper
    {
        internal static string NormalizeText<T0>(T0 text, int key1, int key2) where T0 : class => text as string;
    }
}

// Classes the decoders take as key types (typeof) only; no file holds them.
namespace SearchPanels
{
    internal partial class StrategyEditorControl2
    {
        internal sealed class LegKeyCache { }
        internal sealed class AddLegHandler { }
    }

    internal sealed partial class LegEditorControl2
    {
        internal sealed class OptionExpiryHandlers { }
    }

    internal sealed partial class SearchResultSortControl
    {
        internal sealed class EditItemClosure { }
    }

    internal sealed partial class StrategyEditorControl
    {
        internal sealed class TabColorPalette { }
        internal sealed class TabItemHolder { }
    }

    internal sealed class OptionsPanel { }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        internal sealed class ResourceKeys { }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        internal sealed class ResourceKeys { }
    }

    public partial class CtlPayoffPreview
    {
        internal sealed class PayoffRenderer { }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        // The signed-in user's admin flag from the login (false until a login grants it).
        internal static bool IsAdmin(int key1, int key2) => calneVo.UserInfo.Admin;
        internal static string GetName<T0>(T0 parameters, int key1, int key2) where T0 : SearchParameters => parameters.Name;
    }
}

namespace IxroLio.Search.UI.AutoBrief2
{
    internal partial class CtlCollectionEditor
    {
        // The recipients box's parts (SearchBriefPanel): its action button, and the container its Dispose releases.
        internal sealed class ListControls
        {
            public ButtonX ActionButton;
            public IContainer Container;
        }

        internal static string GetFileName<T0>(T0 master, int key1, int key2) where T0 : SearchMasterStrategy => master.FileName;
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    internal partial class CtlAutoBriefCollectionEditor
    {
        internal static string GetStrategyName<T0>(T0 master, char key1, int key2) where T0 : SearchMasterStrategy => master.Name;
    }
}
