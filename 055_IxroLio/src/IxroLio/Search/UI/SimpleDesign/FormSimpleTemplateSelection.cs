/*
 * Sets up a Metro-styled dialog for picking a search template and announces the chosen search
 * through the OnStartSearch event. The constructor sets the window icon, forces a window handle,
 * makes the group and layout panels transparent, fills the expiry and quantity inputs and the
 * template tree, and wires tree, menu and preview events. An off-screen payoff preview reports
 * finished drawings back to the form. A file watcher on the templates folder reports file changes.
 * The resultPreview holder carries the image cache, watcher, label setup and selected symbol, and
 * Dispose tears these down.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.SuperTreeModel;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Resources;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection : MetroForm
    {

        #region Delegati
        /// <summary>
        /// Subscribers receive the strategy and symbol selection along with the expiry choice flag,
        /// the delta value and the target currency code.
        /// </summary>
        public delegate void OnStartSearchDelegate(object sender, SearchStrategy strategy, SymbolSelection selection, bool pickBestExpiry, double deltaOfT, string targetCurrency);
        #endregion

        #region Eventi
        public event OnStartSearchDelegate OnStartSearch;
        #endregion

        #region Campi
        /// <summary>
        /// Set once in the static constructor to the root folder path joined with "Templates".
        /// </summary>
        private readonly static string DefaultLabel;
        /// <summary>
        /// Set at the start of disposal, before any resources are released.
        /// </summary>
        private bool disposed;
        private ImageCacheSet searchState;
        /// <summary>
        /// Starts empty and is cleared to null during disposal.
        /// </summary>
        private readonly ThreadSafeObject<OptionChain> optionChain = new ThreadSafeObject<OptionChain>(null);
        #endregion

        #region Campi generali
        /// <summary>
        /// Sized 280 by 210 in the constructor; its OnDrawComplete event feeds UpdatePreviewImage.
        /// </summary>
        private DesignControls.CtlPayoffPreview payoffPreview;
        /// <summary>
        /// Holds the shared preview state: image cache, label setup, folder watcher and selected
        /// symbol.
        /// </summary>
        private DesignControls.CtlPayoffResultPreview.UiComponents resultPreview;
        #endregion

        #region Controlli
        private IContainer components;
        private ButtonX cancelButton;
        private ButtonX okButton2;
        private ToolStripMenuItem contextMenuItem;
        private Label infoLabel;
        private beeCheckBoxList templateCheckList;
        private beeTableLayoutPanel filterPanel;
        private Label descriptionLabel;
        private beeTableLayoutPanel columnLayoutPanel;
        private beeTableLayoutPanel layoutPanel;
        private ButtonX okButton;
        private beeTableLayoutPanel headerPanel;
        private Label hintLabel;
        private ProgressBarX progressBar;
        private ImageList iconList;
        private GroupPanel optionsPanel;
        private Label timeLabel;
        private beeTableLayoutPanel columnPanel;
        private GroupPanel bottomGroupPanel;
        private Label periodLabel;
        private ComboBoxEx currencyComboBox;
        #endregion

        static FormSimpleTemplateSelection()
        {
            // The empty start always fails the whitespace test below, so the root folder path is
            // always taken.
            DefaultLabel = string.Empty;
            if (string.IsNullOrWhiteSpace(DefaultLabel))
            {
                DefaultLabel = IxroLio.UI.Global.rootFolder;
            }
            // Only the root folder is created here; the "Templates" subfolder is joined to the
            // path afterwards and is not created.
            Directory.CreateDirectory(DefaultLabel);
            DefaultLabel = System.IO.Path.Combine(DefaultLabel, "Templates");
        }

        public FormSimpleTemplateSelection()
        {
            // The image cache is assigned before InitializeComponent, and the label setup only
            // after it.
            resultPreview.imagesCache = new ConcurrentDictionary<string, Image>();

            InitializeComponent();

            resultPreview.labelSetup = new ThreadSafeObject<Tuple<int, int, string, string>>(null);

            string filename = (ReflectionControl.GetCompanyDataFromAssembly(typeof(FormSimpleTemplateSelection).Assembly, "CompanyIcon", null) as string);

            if (File.Exists(filename))
            {
                this.Icon = new Icon(filename);
            }

            // Control.BeginInvoke needs an existing window handle, so the handle is forced here
            // for the BeginInvoke call at the end of the constructor.
            CreateControl();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            _ = this.Handle;

            Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Brightness is scaled to 0–255 and compared with 127. A white canvas (brightness 1.0)
            // gives 255, so the hint turns dark gray (100,100,100); a dark canvas gives light
            // yellow (255,223,127).
            hintLabel.ForeColor = (canvasColor.GetBrightness() * 255f > 0x7F) ?
                Color.FromArgb(0x64, 0x64, 0x64) : Color.FromArgb(0xff, 0xdf, 0x7f);

            symbolGroup.BackColor = Color.Transparent;
            symbolGroup.CanvasColor = Color.Transparent;

            previewGroup.BackColor = Color.Transparent;
            previewGroup.CanvasColor = Color.Transparent;

            selectionGroup.BackColor = Color.Transparent;
            selectionGroup.CanvasColor = Color.Transparent;

            expiryGroup.BackColor = Color.Transparent;
            expiryGroup.CanvasColor = Color.Transparent;

            templatesGroup.BackColor = Color.Transparent;
            templatesGroup.CanvasColor = Color.Transparent;

            detailsGroup.BackColor = Color.Transparent;
            detailsGroup.CanvasColor = Color.Transparent;

            optionsPanel.BackColor = Color.Transparent;
            optionsPanel.CanvasColor = Color.Transparent;

            bottomGroupPanel.BackColor = Color.Transparent;
            bottomGroupPanel.CanvasColor = Color.Transparent;

            treeLayout.BackColor = Color.Transparent;
            quantityLayout.BackColor = Color.Transparent;
            expiryLayout.BackColor = Color.Transparent;
            filterPanel.BackColor = Color.Transparent;
            selectionLayout.BackColor = Color.Transparent;
            columnLayoutPanel.BackColor = Color.Transparent;
            columnPanel.BackColor = Color.Transparent;
            symbolLayout.BackColor = Color.Transparent;
            currencyLayout.BackColor = Color.Transparent;
            layoutPanel.BackColor = Color.Transparent;
            headerPanel.BackColor = Color.Transparent;
            descriptionLabel.BackColor = Color.Transparent;

            hintLabel.BackColor = Color.Transparent;
            hintLabel.Text = Resources.SearchUI.LoadDesignerHintText();

            timeLabel.BackColor = Color.Transparent;
            periodLabel.BackColor = Color.Transparent;

            // The bottom group starts hidden.
            bottomGroupPanel.Visible = false;

            // The second column is collapsed to zero width and the first column takes the full
            // 100.
            columnPanel.ColumnStyles[1].Width = 0f;
            columnPanel.ColumnStyles[0].Width = 100f;

            detailLabel4.Text = Resources.SearchUI.LocalizedString20();
            detailLabel1.Text = detailLabel2.Text = detailLabel5.Text = Resources.SearchUI.LocalizedString36();

            detailLabel8.Visible = false;

            // BeginUpdate and EndUpdate wrap the refill so the list is not repainted after each
            // Add.
            expiryComboBox.BeginUpdate();

            expiryComboBox.Items.Clear();
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString26(), 5));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString29(), 9));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString23(), 17));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString24(), 25));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString25(), 33));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString27(), 49));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString28(), 65));
            expiryComboBox.Items.Add(new ComboItem(Resources.SearchUI.LocalizedString22(), 10000));

            expiryComboBox.EndUpdate();
            // Index 2 selects the third entry, whose stored value is 17.
            expiryComboBox.SelectedIndex = 2;
            // The smallest positive double is the floor, so zero and negative quantities are below
            // the minimum while tiny fractions are not.
            quantityInput.MinValue = double.Epsilon;
            quantityInput.Value = 1;
            quantityInput.SetDisplayFormat();

            // The tree is filled before its handlers are attached, so the initial fill does not go
            // through RefreshPreview.
            RefreshTemplateTree();
            templateTree.NodeDoubleClick += OnTreeNodeMouseDown;
            templateTree.SelectionChanged += RefreshPreview;


            payoffPreview = new DesignControls.CtlPayoffPreview
            {
                Width = 280,
                Height = 210,
            };

            payoffPreview.OnDrawComplete += UpdatePreviewImage;


            firstMenuItem.Click += OnEditTemplateClick;
            contextMenuItem.Click += OnTemplateOptionsApply;

            lastMenuItem.Click += OnDeleteTemplateClick;

            // FileSystemWatcher events arrive on worker threads unless a SynchronizingObject is
            // set, so these handlers run off the UI thread.
            resultPreview.folderWatchman = new FileSystemWatcher(IxroLio.UI.Global.searchTemplatesFolder);
            resultPreview.folderWatchman.Created += new System.IO.FileSystemEventHandler(OnWatchedFileChanged);
            resultPreview.folderWatchman.Deleted += new System.IO.FileSystemEventHandler(OnWatchedFileCreated);
            resultPreview.folderWatchman.Renamed += new System.IO.RenamedEventHandler(OnWatchedFileRenamed);
            resultPreview.folderWatchman.IncludeSubdirectories = true;
            // Raising is turned on only after all handlers and the subdirectory option are set.
            resultPreview.folderWatchman.EnableRaisingEvents = true;



            // Queued on the message loop, so OnRefreshRequested runs after the constructor has
            // returned.
            BeginInvoke(new MethodInvoker(OnRefreshRequested));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                disposed = true;
                // The watcher is disposed first, so no file events arrive while the preview and
                // cache are being released.
                if (resultPreview.folderWatchman != null)
                {
                    resultPreview.folderWatchman.Dispose();
                    resultPreview.folderWatchman = null;
                }
                if (payoffPreview != null)
                {
                    payoffPreview.Dispose();
                    payoffPreview = null;
                }

                resultPreview.selectedSymbol = null;

                optionChain.Value = null;

                // Each cached image holds GDI resources, so every non-null entry is disposed
                // before the dictionary is cleared and dropped.
                if (resultPreview.imagesCache != null)
                {
                    foreach (KeyValuePair<string, Image> image in resultPreview.imagesCache)
                    {
                        if (image.Value != null)
                        {
                            image.Value.Dispose();
                        }
                    }
                    resultPreview.imagesCache.Clear();
                    resultPreview.imagesCache = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            // Runs whether or not disposing is true; the managed cleanup above runs only on
            // explicit disposal.
            base.Dispose(disposing);
        }
    }
}
