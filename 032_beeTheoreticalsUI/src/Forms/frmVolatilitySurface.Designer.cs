// The designer layout of frmVolatilitySurface is in no file. Its plainest working form: the declared controls
// created and placed (the ribbon with its tab, panel and the view and edit bars, the surfaces panel with the two views and
// the splitter between them, the progress panel with its bar), the combo items in their combos, and the handlers the form
// holds wired to their controls. No texts and no sizes; the elapsed timer is not started (nothing in the form starts it).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeTheoreticalsUI.Controls;
using beeUI;
using ComboItem = DevComponents.Editors.ComboItem;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmVolatilitySurface
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ctlSurface = new ctlVolatilitySurface();
            this.ctlSurface2 = new ctlVolatilitySurface();
            this.ribbonControl = new RibbonControl();
            this.ribbonPanel = new RibbonPanel();
            this.ribbonBarView = new RibbonBar();
            this.ribbonBarEdit = new RibbonBar();
            this.itemContainerFile = new ItemContainer();
            this.btnEdit = new ButtonItem();
            this.applicationButton = new ApplicationButton();
            this.ribbonTabHome = new RibbonTabItem();
            this.qatCustomizeItem = new QatCustomizeItem();
            this.buttonItem1 = new ButtonItem();
            this.buttonItem2 = new ButtonItem();
            this.buttonItem3 = new ButtonItem();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.btnAcquire = new ButtonItem();
            this.btnRotate = new ButtonItem();
            this.btnZoom = new ButtonItem();
            this.btnPan = new ButtonItem();
            this.btnOpen = new ButtonItem();
            this.itemContainerView = new ItemContainer();
            this.btnPerspective = new ButtonItem();
            this.btnResetView = new ButtonItem();
            this.splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.itemContainer1 = new ItemContainer();
            this.itemContainer2 = new ItemContainer();
            this.cmbSeries = new ComboBoxItem();
            this.itemCalls = new ComboItem();
            this.itemPuts = new ComboItem();
            this.itemContainer3 = new ItemContainer();
            this.lblStrikes = new LabelItem();
            this.cmbStrikes = new ComboBoxItem();
            this.item5Strikes = new ComboItem();
            this.item9Strikes = new ComboItem();
            this.item17Strikes = new ComboItem();
            this.item33Strikes = new ComboItem();
            this.item65Strikes = new ComboItem();
            this.itemAllStrikes = new ComboItem();
            this.tableLayoutProgress = new beeTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSave = new ButtonItem();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblElapsed = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelStrategyColor = new System.Windows.Forms.Panel();
            this.panelMain = new PanelEx();
            this.panelProgress = new PanelEx();
            this.panelSurfaces = new PanelEx();
            this.btnCancel = new ButtonItem();
            this.progressAcquisition = new ProgressBarItem();
            this.barProgress = new Bar();
            this.timerElapsed = new System.Windows.Forms.Timer(this.components);

            // ribbon: the application button holds the file items, the home tab shows the panel with the two bars
            this.itemContainerFile.SubItems.Add(this.btnOpen);
            this.itemContainerFile.SubItems.Add(this.btnSave);
            this.applicationButton.SubItems.Add(this.itemContainerFile);
            this.itemContainerView.SubItems.Add(this.btnRotate);
            this.itemContainerView.SubItems.Add(this.btnZoom);
            this.itemContainerView.SubItems.Add(this.btnPan);
            this.itemContainerView.SubItems.Add(this.btnPerspective);
            this.itemContainerView.SubItems.Add(this.btnResetView);
            this.cmbSeries.Items.Add(this.itemCalls);
            this.cmbSeries.Items.Add(this.itemPuts);
            this.itemContainer2.SubItems.Add(this.cmbSeries);
            this.cmbStrikes.Items.Add(this.item5Strikes);
            this.cmbStrikes.Items.Add(this.item9Strikes);
            this.cmbStrikes.Items.Add(this.item17Strikes);
            this.cmbStrikes.Items.Add(this.item33Strikes);
            this.cmbStrikes.Items.Add(this.item65Strikes);
            this.cmbStrikes.Items.Add(this.itemAllStrikes);
            this.itemContainer3.SubItems.Add(this.lblStrikes);
            this.itemContainer3.SubItems.Add(this.cmbStrikes);
            this.itemContainer1.SubItems.Add(this.itemContainer2);
            this.itemContainer1.SubItems.Add(this.itemContainer3);
            this.ribbonBarView.Items.Add(this.itemContainerView);
            this.ribbonBarView.Items.Add(this.itemContainer1);
            this.ribbonBarEdit.Items.Add(this.btnAcquire);
            this.ribbonBarEdit.Items.Add(this.btnEdit);
            this.ribbonBarView.Dock = DockStyle.Left;
            this.ribbonBarEdit.Dock = DockStyle.Left;
            this.ribbonPanel.Controls.Add(this.ribbonBarView);
            this.ribbonPanel.Controls.Add(this.ribbonBarEdit);
            this.ribbonPanel.Dock = DockStyle.Fill;
            this.ribbonTabHome.Panel = this.ribbonPanel;
            this.ribbonControl.Items.Add(this.ribbonTabHome);
            this.ribbonControl.QuickToolbarItems.Add(this.applicationButton);
            this.ribbonControl.QuickToolbarItems.Add(this.qatCustomizeItem);
            this.ribbonControl.Controls.Add(this.ribbonPanel);
            this.ribbonControl.Dock = DockStyle.Top;

            // surfaces: the second view and the splitter dock right of the main view
            this.ctlSurface.Dock = DockStyle.Fill;
            this.splitter.Dock = DockStyle.Right;
            this.ctlSurface2.Dock = DockStyle.Right;
            this.panelSurfaces.Controls.Add(this.ctlSurface);
            this.panelSurfaces.Controls.Add(this.splitter);
            this.panelSurfaces.Controls.Add(this.ctlSurface2);
            this.panelSurfaces.Dock = DockStyle.Fill;

            // progress: the labels in the table, the progress item and the cancel button on the bar
            this.tableLayoutProgress.Controls.Add(this.label2);
            this.tableLayoutProgress.Controls.Add(this.lblProgress);
            this.tableLayoutProgress.Controls.Add(this.lblElapsed);
            this.tableLayoutProgress.Dock = DockStyle.Fill;
            this.barProgress.Items.Add(this.progressAcquisition);
            this.barProgress.Items.Add(this.btnCancel);
            this.barProgress.Dock = DockStyle.Bottom;
            this.panelProgress.Controls.Add(this.tableLayoutProgress);
            this.panelProgress.Controls.Add(this.barProgress);
            this.panelProgress.Dock = DockStyle.Top;
            this.panelProgress.Visible = false;

            this.panelStrategyColor.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panelStrategyColor);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;

            this.panelMain.Controls.Add(this.panelSurfaces);
            this.panelMain.Controls.Add(this.panelProgress);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Dock = DockStyle.Fill;

            this.btnAcquire.Click += this.btnAcquire_Click;
            this.btnOpen.Click += this.btnOpen_Click;
            this.btnSave.Click += this.btnSave_Click;
            this.btnRotate.Click += this.btnRotate_Click;
            this.btnZoom.Click += this.btnZoom_Click;
            this.btnPan.Click += this.btnPan_Click;
            this.btnResetView.Click += this.btnResetView_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.cmbSeries.SelectedIndexChanged += this.cmbSeries_SelectedIndexChanged;
            this.cmbStrikes.SelectedIndexChanged += this.cmbStrikes_SelectedIndexChanged;
            this.panelSurfaces.Resize += this.panelSurfaces_Resize;
            this.ribbonControl.Click += this.ribbonControl_Click;
            this.timerElapsed.Tick += this.timerElapsed_Tick;
            this.FormClosing += this.frmVolatilitySurface_FormClosing;
            this.FormClosed += this.frmVolatilitySurface_FormClosed;
            this.Load += this.frmVolatilitySurface_Load;

            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.ribbonControl);
        }
    }
}
