/*
 * Hosts a single ribbon-based script editor form. The static Instance property hands out one
 * shared form, built on demand through a thread-safe holder. HasInstance and CloseAll read that
 * same holder without creating a form. The constructor builds the ribbon, hooks closing and
 * docking handlers, starts with the editors disabled and loads autocomplete entries. Dispose
 * releases the designer components and then updates the holder through IsSameEditor and
 * FindOtherEditor.
 */
using calneVo;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace jallaLix
{
    public partial class frmEditor : RibbonForm
    {
        /// <summary>
        /// Static, so every caller of Instance, HasInstance, CloseAll and Dispose works on the same
        /// held form.
        /// </summary>
        private static readonly ThreadSafeObject<frmEditor> instanceHolder = new ThreadSafeObject<frmEditor>();

        /// <summary>
        /// Holds the designer component container, the dock style manager and a tabIndex slot that
        /// the constructor fills with a thread id.
        /// </summary>
        private frmScriptPassword.RibbonControls context = new frmScriptPassword.RibbonControls();

        /// <summary>
        /// Set to true at the start of the constructor, before any control is created.
        /// </summary>
        private bool IsSaveRequired;

        /// <summary>
        /// Ribbon, button, dialog and dock-site controls that InitializeComponent and the
        /// constructor wire up.
        /// </summary>
        private ButtonItem newScriptButton;
        private ButtonItem ButtonItem1;
        private ButtonItem saveScriptButton;
        private RibbonControl mainRibbon;
        private RibbonPanel mainRibbonPanel;
        private RibbonBar fileRibbonBar;
        private ButtonItem runButton;
        private ButtonItem ButtonItem2;
        private ButtonItem runItem;
        private ApplicationButton applicationButton;
        private ItemContainer toolbarContainer;
        private GalleryContainer ScriptGallery;
        private LabelItem statusLabel;
        private RibbonTabItem editorTab;
        private Label messageLabel;
        private ButtonItem NewEditorButton;
        private ButtonItem ButtonItem3;
        private ButtonItem copyItem;
        private ButtonItem pasteItem;
        private ButtonItem OpenScriptButton;
        private ButtonItem findButton;
        private ButtonItem replaceButton;
        private ButtonItem gotoLineButton;
        private ButtonItem commentButton;
        private ButtonItem uncommentButton;
        private ButtonItem indentButton;
        private ButtonItem closeButton;
        private ItemContainer EditorItemContainer;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ButtonItem breakpointButton;
        private ButtonItem watchButton;
        private ButtonItem SaveButton;
        private ButtonItem redoItem;
        private RibbonBar EditorRibbonBar;
        private ButtonItem CloseButton;
        private ButtonItem aboutButton;
        private ButtonItem newScriptButton2;
        private RibbonPanel EditorPanel;
        private ItemContainer helpContainer;
        private ButtonItem RunButton;
        private ButtonItem newAlertButton;
        private ButtonItem tooltipButton;
        private RibbonTabItem viewRibbonTab;
        private ButtonItem printItem;
        private ItemContainer zoomContainer;
        private RibbonBar viewBar;
        private ButtonItem exportItem;
        private ButtonItem ButtonItem4;
        private ButtonItem fontButton;
        private ItemContainer DebugItemContainer;
        private ButtonItem lineNumbersButton;
        private ButtonItem wordWrapButton;
        private RibbonPanel ribbonPanel;
        private RibbonTabItem helpTab;
        private RibbonBar ribbonBar;
        private ButtonItem recentFileOneButton;
        private ButtonItem recentFileTwoButton;
        private ButtonItem debugButton;
        private RibbonTabItem recentFilesRibbonTab;
        private RibbonBar recentFilesRibbonBar;
        private ItemContainer recentFilesContainer;
        private ButtonItem clearRecentButton;
        private ButtonItem pinRecentButton;
        private DockSite topDockSite;
        private DockSite leftDockSite;
        private DockSite rightDockSite;
        private DockSite bottomDockSite;
        private DockSite documentDockSite;
        private DockSite sideDockSite;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static frmEditor Instance
        {
            get
            {
                // Starts as null and is only filled inside the second lambda, so the getter
                // returns whatever that lambda saw or built.
                frmEditor editor = null;
                // The test lambda accepts any held value, and the second lambda keeps the held
                // form or, when the holder is empty, constructs a new frmEditor and records it in
                // the local.
                instanceHolder.TestAndSet((frmEditor x) => true, (frmEditor x) => editor = x ?? new frmEditor());
                return editor;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has instance.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has instance; otherwise, <c>false</c>.
        /// </value>
        public static bool HasInstance
        {
            get
            {
                // Only reads the holder, so unlike Instance it never constructs a form.
                return instanceHolder.Value != null;
            }
        }

        /// <summary>
        /// Gets the no name.
        /// </summary>
        /// <value>
        /// The no name.
        /// </value>
        public static string NoName
        {
            get
            {
                // Read on each access rather than cached in a field.
                return jallaLix.Resources.Editors.Common.LookupMessage();
            }
        }

        /// <summary>
        /// Closes the open instance, if any.
        /// </summary>
        public static void CloseAll()
        {
            // Reads the holder once, so the null check and the Close call act on the same form.
            frmEditor editor = instanceHolder.Value;
            // When no form is held, the method does nothing.
            if (editor != null)
            {
                editor.Close();
            }
        }

        /// <summary>
        /// Starts empty and is filled by the RefreshAutocomplete call at the end of the
        /// constructor.
        /// </summary>
        private List<AutocompleteItem> autocompleteItems = new List<AutocompleteItem>();

        private IEditor secondaryEditor { get; set; }

        private IEditor activeEditor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmEditor"/> class.
        /// </summary>
        public frmEditor()
        {
            // Set before InitializeComponent, so handlers fired during initialisation already see
            // the flag as true.
            IsSaveRequired = true;
            InitializeComponent();
            LoadButtonsIcons();
            jallaLix.Resources.Editors.ctlEditorExpert.PrepareRibbon(mainRibbon, 467, 403);
            IndicatorSerialization.LookupException.InitializeControl(this, 843, 859);
            // The handle is created explicitly only when this query returns false.
            if (!jallaLix.Resources.Editors.ctlIndicatorOutput.QueryControlState(this, 756, '˰'))
            {
                CreateHandle();
            }

            IntPtr handle = base.Handle;
            // The thread id obtained here is stored in context.tabIndex, tying the form to the
            // thread that constructed it.
            int num = jallaLix.Resources.Editors.ctlEditorAlert.GetManagedThreadId(IndicatorSerialization.ScriptArgumentParser.GetCurrentThread(391, 'Ǭ'), 244, 229);
            context.tabIndex = num;
            jallaLix.Resources.Forms.frmSignalNotification.SetControlText(messageLabel, string.Empty, 'ϵ', 1023);
            IndicatorSerialization.ScriptArgumentParser.SetItemState(newScriptButton2, false, 173, 136);
            // Registers HandleFormClosing, so closing the form runs that handler before the form
            // goes away.
            IndicatorSerialization.LookupException.AddFormClosingHandler(this, new FormClosingEventHandler(HandleFormClosing), 987, 1000);
            jallaLix.Resources.Editors.ctlEditorIndicator.AddActiveDockContainerChangedHandler(context.styleManager, new ActiveDockContainerChangedEventHandler(OnActiveDockContainerChanged), 322, 368);
            // Two separate handlers are attached to dock tab closing, so both OnDockTabClosing and
            // OnDockTabClosing2 receive each closing tab.
            ctlDebugEasyScriptWindows.AddDockTabHandlers(context.styleManager, new DockTabClosingEventHandler(OnDockTabClosing), 493, 'Ǟ');
            ctlDebugEasyScriptWindows.AddDockTabHandlers(context.styleManager, new DockTabClosingEventHandler(OnDockTabClosing2), 293, 'đ');
            context.styleManager.BarDock += ApplyBarSettings;
            helpTab.Visible = false;
            // Cancels every request to open the quick access toolbar customise dialog, so users
            // can't open it.
            mainRibbon.BeforeQatCustomizeDialog += delegate(object sender, QatCustomizeDialogEventArgs e)
            {
                e.Cancel = true;
            };
            // Opens the form on the editor tab. The help tab was hidden just before.
            mainRibbon.SelectedRibbonTabItem = editorTab;
            // Editor commands start disabled when the form opens.
            SetEditorsEnabled(false);
            RefreshAutocomplete();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and the field is then set to
            // null so a repeated call skips this block.
            if (disposing && context.components != null)
            {
                context.components.Dispose();
                context.components = null;
            }

            // Runs whether or not disposing is true, and before base.Dispose, so the holder is
            // updated while this form is still intact.
            instanceHolder.TestAndSet(IsSameEditor, FindOtherEditor);
            base.Dispose(disposing);
        }
    }
}
