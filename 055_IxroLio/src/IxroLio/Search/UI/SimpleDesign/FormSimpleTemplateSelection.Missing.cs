// Not in the source: what the template selection form's pieces use and no file holds. The designer fields that its
// InitializeComponent (FormSimpleTemplateSelection.InitializeComponent.cs) creates and no piece declares; the kind of a template tree node;
// and the form's state holder CtlPayoffResultPreview.UiComponents (the pieces name the form's controls under other names
// too: those calls are pointed at the designer's fields). Only these members.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using calneVo;
using DataFeed;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection
    {
        private DevComponents.DotNetBar.ButtonX clearButton;
        private beeUI.beeTableLayoutPanel currencyLayout;
        private System.Windows.Forms.Label detailLabel1;
        private System.Windows.Forms.Label detailLabel2;
        private System.Windows.Forms.Label detailLabel4;
        private System.Windows.Forms.Label detailLabel5;
        private System.Windows.Forms.Label detailLabel8;
        private System.Windows.Forms.Label detailTitleLabel;
        private DevComponents.DotNetBar.Controls.GroupPanel detailsGroup;
        private DevComponents.DotNetBar.ButtonX dismissButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx expiryComboBox;
        private DevComponents.DotNetBar.Controls.GroupPanel expiryGroup;
        private beeUI.beeTableLayoutPanel expiryLayout;
        private System.Windows.Forms.ToolStripMenuItem firstMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastMenuItem;
        private beeUI.beeTableLayoutPanel mainLayout;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.AdvTree.NodeConnector nodeConnector;
        private DevComponents.DotNetBar.ElementStyle nodeStyle;
        private DevComponents.DotNetBar.Controls.GroupPanel previewGroup;
        private System.Windows.Forms.PictureBox previewPicture;
        private System.Windows.Forms.Timer previewTimer;
        private beeUI.beeDoubleInput quantityInput;
        private beeUI.beeTableLayoutPanel quantityLayout;
        private DevComponents.DotNetBar.ButtonX refreshButton;
        private DevComponents.DotNetBar.ButtonX resetButton;
        private DevComponents.DotNetBar.ButtonX selectAllButton;
        private DevComponents.DotNetBar.Controls.GroupPanel selectionGroup;
        private beeUI.beeTableLayoutPanel selectionLayout;
        private System.Windows.Forms.Label statusLabel;
        private DevComponents.DotNetBar.PanelEx statusPanel;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private DevComponents.DotNetBar.Controls.GroupPanel symbolGroup;
        private System.Windows.Forms.Label symbolLabel;
        private beeUI.beeTableLayoutPanel symbolLayout;
        private DevComponents.AdvTree.AdvTree templateTree;
        private DevComponents.DotNetBar.Controls.GroupPanel templatesGroup;
        private System.Windows.Forms.ContextMenuStrip treeContextMenu;
        private beeUI.beeTableLayoutPanel treeLayout;
    }

    // A node of the template tree: a folder or a template file.
    internal enum TemplateKind
    {
        Folder,
        Template,
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlPayoffResultPreview
    {
        // The template selection form's state: the folder watcher, the preview image cache, the latest published
        // download progress and the chosen symbol. A struct, so the form's field holds it without being created.
        internal struct UiComponents
        {
            internal FileSystemWatcher folderWatchman;
            internal ConcurrentDictionary<string, Image> imagesCache;
            internal ThreadSafeObject<Tuple<int, int, string, string>> labelSetup;
            internal SymbolSelection selectedSymbol;
        }
    }
}

// Classes the decoders of the form's InitializeComponent take as key types (typeof) only; in no file (LegEditorHost is
// declared, private, in SearchPanels/LegEditorControl3.5.cs, left out: this empty one goes when that file comes in).
namespace IxroLio.Search.UI.SimpleDesign
{
    internal sealed class PanelResources { }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        internal sealed class EditorEventHandlers { }
        internal sealed class AdminMailer { }
    }
}

namespace SearchPanels
{
    internal sealed partial class SearchResultSortControl
    {
        internal sealed class ColumnId { }
    }

    internal sealed partial class LegEditorControl3
    {
        internal sealed class LegEditorHost { }
    }

    internal sealed partial class LegEditorControl
    {
        internal sealed class DeltaHandlers { }
        internal sealed class DeltaEditorHandlers { }
    }

    internal partial class StrategyEditorControl2
    {
        internal sealed class StrategyApplyHandler { }
    }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        // Their own bodies stand in SearchUI.2.Designer.cs (left out), whose resource keys come from decoders with no
        // table; so they give no text here too. They go when that file comes in.
        internal static string LoadTemplatePreviewText() => "";
        internal static string LoadTitleText() => "";
        internal static string LoadMasterStrategyText() => "";
        internal static string LoadHintText() => "";
        internal static string LoadLabelText() => "";
        internal static string LoadDesignerHintText() => "";
    }
}

namespace IxroLio.Search.UI.SimpleDesign
{
    // Reads a named entry of an assembly's company data (its AssemblyMetadata attributes); the given default when the
    // assembly has none under that name.
    internal static class ReflectionControl
    {
        internal static object GetCompanyDataFromAssembly(System.Reflection.Assembly assembly, string name, object defaultValue)
        {
            foreach (System.Reflection.AssemblyMetadataAttribute attribute in assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false))
            {
                if (attribute.Key == name)
                    return attribute.Value;
            }
            return defaultValue;
        }
    }
}
