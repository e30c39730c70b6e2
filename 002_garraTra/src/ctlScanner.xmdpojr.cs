using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;



namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        #region Fields

        private GridRow selectedRow = null;

        readonly ThreadSafeLong columns = new ThreadSafeLong(0L);

        public static List<ctlScanner> instances;

        string templateName = string.Empty;

        /// <summary>
        /// Starts empty, and only this class can change it.
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
            private set { templateName = value; }
        }

        private static EventHandler<bool> ScanStateChanged;
        private static EventHandler ScanCompleted;
        private static EventHandler<ChartSelection> ChartSelected;
        private EventHandler<string> messageRaised;

        internal ImageList Icons;
        internal System.Windows.Forms.Timer refreshTimer;
        private SaveFileDialog exportDialog;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuItem;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripSeparator menuSeparator;
        private DevComponents.DotNetBar.PanelEx gridPanelHost;
        private DevComponents.DotNetBar.ExpandableSplitter gridSplitter;
        private DevComponents.DotNetBar.PanelEx gridPanel;
        private beeUI.beeSuperGrid superGrid;
        private GridColumn SymbolColumn;
        private GridColumn barsColumn;
        private GridColumn alertColumn;
        private ToolStripMenuItem columnsMenuItem;
        private ToolStripMenuItem limit100MenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem limit200MenuItem;
        private ToolStripMenuItem limit2000MenuItem;
        private ToolStripMenuItem addItem;
        private ContextMenuStrip periodMenu;
        private ToolStripMenuItem minute1MenuItem;
        private ToolStripMenuItem minute5MenuItem;
        private ToolStripMenuItem minute30MenuItem;
        private ToolStripMenuItem chooseItem;
        private ToolStripMenuItem dailyMenuItem;
        private ToolStripMenuItem weeklyMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader;
        private global::FeedReader.VirtualListView.ColumnSettings.FormControls Columns;
        #endregion

        private int GetRunCount()
        {
            // The stored value is a long narrowed to int. In an unchecked context a value past
            // int.MaxValue wraps, so 2147483648 comes back as -2147483648.
            return (int)Resources.NewsReader.GetLongValue(columns, '\r', 28);
        }

        private void SetRunCount(int value)
        {
            global::FeedReader.FeedXmlReader.SetLongValue(columns, value, 197, 246);
        }

        #region Events
        /// <summary>
        /// This event and the next two are static and share one delegate across all scanners. A
        /// handler stays referenced by the class until it is removed, and it fires whichever
        /// scanner raises the event.
        /// </summary>
        public static event EventHandler<bool> OnEnableDisableControls
        {
            add { ScanStateChanged += value; }
            remove { ScanStateChanged -= value; }
        }

        static public event EventHandler OnShowEasyScriptEditor
        {
            add { ScanCompleted += value; }
            remove { ScanCompleted -= value; }
        }

        static public event EventHandler<ChartSelection> OnCreateNewChart
        {
            add { ChartSelected += value; }
            remove { ChartSelected -= value; }
        }

        /// <summary>
        /// Unlike the static events, this one belongs to a single scanner instance.
        /// </summary>
        public event EventHandler<string> OnDocumentTitleChanged
        {
            add { messageRaised += value; }
            remove { messageRaised -= value; }
        }
        #endregion
        public ctlScanner()
        {
            Columns.Columns = new List<GridColumn>();
            InitializeComponent();

            ctlTwitterStatus.ResetControlLayout(this, '\u015B', '\u012D');
            // The handle is created here, in the constructor, instead of waiting for the control
            // to be shown.
            if (!Created)
            {
                CreateHandle();
            }

            // Reading Handle forces the window handle to exist even if the branch above was
            // skipped. Invoke and BeginInvoke need a handle before they can marshal calls onto
            // this control's thread.
            IntPtr dummy = Handle;

            // Stores the managed id of the thread that runs the constructor, which is the thread
            // that owns the handle created above.
            Columns.ItemCount = Thread.CurrentThread.ManagedThreadId;

            // Every scanner that is built joins this shared static list. The list must already be
            // assigned, because this constructor does not create it.
            instances.Add(this);

            Columns.ButtonRemove.Click += new EventHandler(AddButtonClick);
            Columns.ButtonEdit.Click += new EventHandler(EditButtonClick);
            Columns.ButtonClear.Click += new EventHandler(RemoveButtonClick);

            // The grid takes the control's font so its text matches the rest of the panel.
            superGrid.Font = Font;
            ctlTwitter.SetEnabledState(superGrid, false, 905, 927);
            ctlTwitterStatus.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, '\u0239', 525);
            ctlTwitterStatus.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, '\u0116', 291);
            ctlForexPair.SetGridReadOnly(superGrid.PrimaryGrid, false, 850, '\u0327');
            // Clicking selects the whole row while still highlighting the cell that was clicked.
            superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            Resources.CommonWatchlistScanner.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, 272, '\u016E');
            ctlTwitterStatus.ApplyGridPanelOptions(superGrid.PrimaryGrid, false, '\u02AC', 666);
            ctlTwitterStatus.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, '\u0253', 612);
            ctlTwitterStatus.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, '\u0263', 603);
            superGrid.PrimaryGrid.Title.RowHeaderVisibility = RowHeaderVisibility.Always;
            Resources.CommonWatchlistScanner.ApplyGridPanelOptions(superGrid.PrimaryGrid, true, 136, '\u00F7');

            // Clicking a column header does nothing, so users cannot reorder the results by
            // sorting.
            superGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;


            // The alert column uses the same type for editing and for rendering, so a cell looks
            // the same while it is being edited.
            alertColumn.EditorType = typeof(GridColumnKind);
            alertColumn.RenderType = typeof(GridColumnKind);
            Resources.ctlScanner.ApplyColumnEditing(alertColumn, true, 747, '\u0284');
            Resources.ctlScanner.ApplyColumnEditing(alertColumn, false, 285, '\u016D');
            alertColumn.Tag = Resources.ctlScanner.LocalizedText01;


            // The period handler reads these tags to learn the chosen period. Each Tag must
            // describe the same period as the Text set below, so the 10-minute item carries Minute
            // and 10 in both places.
            minute1MenuItem.Tag             = new PeriodicityPair(Periodicity.Minutely, 1);
            minute5MenuItem.Tag             = new PeriodicityPair(Periodicity.Minutely, 5);
            Columns.MenuItemMoveDown.Tag    = new PeriodicityPair(Periodicity.Minutely, 10);
            Columns.MenuItemProperties.Tag  = new PeriodicityPair(Periodicity.Minutely, 15);
            minute30MenuItem.Tag            = new PeriodicityPair(Periodicity.Minutely, 30);
            chooseItem.Tag                  = new PeriodicityPair(Periodicity.Hourly, 1);
            dailyMenuItem.Tag               = new PeriodicityPair(Periodicity.Daily, 1);
            weeklyMenuItem.Tag              = new PeriodicityPair(Periodicity.Weekly, 1);

            minute1MenuItem.Text            = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Minutely, 1, '\u00F5', 140);
            minute5MenuItem.Text            = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Minutely, 5, '\u01AD', 468);
            Columns.MenuItemMoveDown.Text   = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Minutely, 10, '\u001F', 102);
            Columns.MenuItemProperties.Text = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Minutely, 15, '\u00BB', 194);
            minute30MenuItem.Text           = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Minutely, 30, '\u00E5', 156);
            chooseItem.Text                 = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Hourly, 1, '\u0344', 829);
            dailyMenuItem.Text              = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Daily, 1, '\u01A5', 476);
            weeklyMenuItem.Text             = Resources.NewsReader.GetPeriodicityTitle(Periodicity.Weekly, 1, '\u01BB', 450);

            // Each tag holds a boxed int result limit from 50 to 5000. Any reader must unbox it as
            // int.
            columnsMenuItem.Tag             = 50;
            limit100MenuItem.Tag            = 100;
            Columns.MenuItemCopy.Tag        = 150;
            limit200MenuItem.Tag            = 200;
            exportMenuItem.Tag              = 250;
            Columns.MenuItemPaste.Tag       = 500;
            Columns.MenuItemDelete.Tag      = 1000;
            Columns.MenuItemRename.Tag      = 1500;
            limit2000MenuItem.Tag           = 2000;
            Columns.MenuItemMoveUp.Tag      = 2500;
            addItem.Tag                     = 5000;

            // All period items share one handler, so the handler tells them apart only by their
            // Tag.
            minute1MenuItem.Click               += new EventHandler(ApplyPeriodicityChoice);
            minute5MenuItem.Click               += new EventHandler(ApplyPeriodicityChoice);
            Columns.MenuItemMoveDown.Click      += new EventHandler(ApplyPeriodicityChoice);
            Columns.MenuItemProperties.Click    += new EventHandler(ApplyPeriodicityChoice);
            minute30MenuItem.Click              += new EventHandler(ApplyPeriodicityChoice);
            chooseItem.Click                    += new EventHandler(ApplyPeriodicityChoice);
            dailyMenuItem.Click                 += new EventHandler(ApplyPeriodicityChoice);
            weeklyMenuItem.Click                += new EventHandler(ApplyPeriodicityChoice);

            // All limit items share one handler, and the Tag is the only value that separates
            // them.
            columnsMenuItem.Click               += new EventHandler(SetThresholdValue);
            limit100MenuItem.Click              += new EventHandler(SetThresholdValue);
            Columns.MenuItemCopy.Click          += new EventHandler(SetThresholdValue);
            limit200MenuItem.Click              += new EventHandler(SetThresholdValue);
            exportMenuItem.Click                += new EventHandler(SetThresholdValue);
            Columns.MenuItemPaste.Click         += new EventHandler(SetThresholdValue);
            Columns.MenuItemDelete.Click        += new EventHandler(SetThresholdValue);
            Columns.MenuItemRename.Click        += new EventHandler(SetThresholdValue);
            limit2000MenuItem.Click             += new EventHandler(SetThresholdValue);
            Columns.MenuItemMoveUp.Click        += new EventHandler(SetThresholdValue);
            addItem.Click                       += new EventHandler(SetThresholdValue);

            // The header layout is recalculated every time the list view changes size.
            Columns.ListView.Resize += ResizeHeader;
            Columns.PanelLeft.BackColor = Color.Transparent;
            Columns.PanelRight.BackColor = Color.Transparent;
        }
    }
}
