using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// Not in the source (the constructor calls it before adding the grid to the layout panel): creates the image
        /// list, the filter context menu and the panel with its two-column layout. Expiry and strike items share one click
        /// handler each and differ by their Tag value. The texts and images come from the control's .resx, which is not
        /// in the source, so the layout is set here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CtlChainPreview));
            underlyingInfo.Components = new Container();
            imageList = new ImageList(underlyingInfo.Components);
            contextMenu = new ContextMenuStrip(underlyingInfo.Components);
            menuItem = new ToolStripMenuItem();
            underlyingInfo.menuRefresh = new ToolStripMenuItem();
            underlyingInfo.menuExport = new ToolStripMenuItem();
            underlyingInfo.menuPrint = new ToolStripMenuItem();
            underlyingInfo.menuSeparator = new ToolStripSeparator();
            underlyingInfo.menuDelete = new ToolStripMenuItem();
            menuItemRemove = new ToolStripMenuItem();
            underlyingInfo.menuEdit = new ToolStripMenuItem();
            underlyingInfo.menuAdd = new ToolStripMenuItem();
            underlyingInfo.menuFilter = new ToolStripMenuItem();
            underlyingInfo.menuSort = new ToolStripMenuItem();
            underlyingInfo.menuView = new ToolStripMenuItem();
            underlyingInfo.panelHost = new PanelEx();
            underlyingInfo.LayoutPanel = new beeTableLayoutPanel();
            contextMenu.SuspendLayout();
            underlyingInfo.panelHost.SuspendLayout();
            SuspendLayout();
            imageList.TransparentColor = Color.Transparent;
            // expiries: 2, 4, all, custom
            menuItem.DropDownItems.AddRange(new ToolStripItem[] { underlyingInfo.menuRefresh, underlyingInfo.menuExport, underlyingInfo.menuPrint, underlyingInfo.menuSeparator, underlyingInfo.menuDelete });
            resources.ApplyResources(menuItem, "menuItem");
            underlyingInfo.menuRefresh.Tag = 2;
            underlyingInfo.menuRefresh.Click += OnExpiriesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuRefresh, "menuRefresh");
            underlyingInfo.menuExport.Tag = 4;
            underlyingInfo.menuExport.Click += OnExpiriesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuExport, "menuExport");
            underlyingInfo.menuPrint.Tag = 2000;
            underlyingInfo.menuPrint.Click += OnExpiriesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuPrint, "menuPrint");
            underlyingInfo.menuDelete.Click += OnCustomExpiriesClicked;
            resources.ApplyResources(underlyingInfo.menuDelete, "menuDelete");
            // strikes: 9, 17, all, custom
            menuItemRemove.DropDownItems.AddRange(new ToolStripItem[] { underlyingInfo.menuEdit, underlyingInfo.menuAdd, underlyingInfo.menuFilter, underlyingInfo.menuSort });
            resources.ApplyResources(menuItemRemove, "menuItemRemove");
            underlyingInfo.menuEdit.Tag = 9;
            underlyingInfo.menuEdit.Click += OnStrikesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuEdit, "menuEdit");
            underlyingInfo.menuAdd.Tag = 17;
            underlyingInfo.menuAdd.Click += OnStrikesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuAdd, "menuAdd");
            underlyingInfo.menuFilter.Tag = 20000;
            underlyingInfo.menuFilter.Click += OnStrikesMenuClicked;
            resources.ApplyResources(underlyingInfo.menuFilter, "menuFilter");
            underlyingInfo.menuSort.Click += OnCustomStrikesClicked;
            resources.ApplyResources(underlyingInfo.menuSort, "menuSort");
            // default filters
            underlyingInfo.menuView.Click += OnSetDefaultFiltersClicked;
            resources.ApplyResources(underlyingInfo.menuView, "menuView");
            contextMenu.Items.AddRange(new ToolStripItem[] { menuItem, menuItemRemove, underlyingInfo.menuView });
            underlyingInfo.panelHost.CanvasColor = Color.Empty;
            underlyingInfo.panelHost.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            underlyingInfo.panelHost.Controls.Add(underlyingInfo.LayoutPanel);
            underlyingInfo.panelHost.DisabledBackColor = Color.Empty;
            underlyingInfo.panelHost.Dock = DockStyle.Fill;
            underlyingInfo.panelHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            underlyingInfo.panelHost.Style.Border = eBorderType.SingleLine;
            underlyingInfo.panelHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            underlyingInfo.panelHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            underlyingInfo.LayoutPanel.Dock = DockStyle.Fill;
            underlyingInfo.LayoutPanel.ColumnCount = 2;
            underlyingInfo.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            underlyingInfo.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            underlyingInfo.LayoutPanel.RowCount = 1;
            underlyingInfo.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(underlyingInfo.panelHost);
            contextMenu.ResumeLayout(false);
            underlyingInfo.panelHost.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
