/*
 * Builds a context menu of expiry and strike choices, which share click handlers that tell items
 * apart by their numeric Tag, above a bordered panel.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using App.OptionInfo;
using beeUI;
using DevComponents.DotNetBar;

#endregion

namespace IxroLio.UI.Controls;

public partial class ctlChainPreview : AbstractPartControl
{
    void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlChainPreview));
      components = new Container();
      columnInfo.Images = new ImageList(components);
      columnInfo.ExpiriesMenuItem = new ToolStripMenuItem();
      showMenuItem = new ToolStripMenuItem();
      collapseAllMenuItem = new ToolStripMenuItem();
      columnInfo.AllExpiriesMenuItem = new ToolStripMenuItem();
      columnInfo.ExpiriesSeparator = new ToolStripSeparator();
      customExpiriesMenuItem = new ToolStripMenuItem();
      hideMenuItem = new ToolStripMenuItem();
      hideMenu = new ToolStripMenuItem();
      columnInfo.NineStrikesMenuItem = new ToolStripMenuItem();
      columnInfo.SeventeenStrikesMenuItem = new ToolStripMenuItem();
      addMenuItem = new ToolStripMenuItem();
      contextMenuItem = new ToolStripMenuItem();
      hideColumnsMenuItem = new ToolStripMenuItem();
      columnInfo.StrikesSeparator = new ToolStripSeparator();
      columnInfo.CustomStrikesMenuItem = new ToolStripMenuItem();
      columnInfo.DefaultFiltersMenuItem = new ToolStripMenuItem();
      contextMenu = new ContextMenuStrip(components);
      chainPanel = new PanelEx();
      layoutPanel = new beeTableLayoutPanel();
      contextMenu.SuspendLayout();
      chainPanel.SuspendLayout();
      SuspendLayout();

      #region Images
      columnInfo.Images.ImageStream =
        (ImageListStreamer)resources.GetObject(IxroLio.UI.Resources.frmEditDividends.Ⴍ(941566497, 'ö', 8));
      columnInfo.Images.TransparentColor = Color.Transparent;
      columnInfo.Images.Images.SetKeyName(0, ChainLookup.ႠႣ(1936993497, 0L, 2));
      columnInfo.Images.Images.SetKeyName(1, ChainLookup.ႠႣ(1936993514, 9L, 6));
      columnInfo.Images.Images.SetKeyName(2, ChainLookup.ႠႣ(1936993496, 15L, 5));
      #endregion

      #region ExpiriesMenuItem
      columnInfo.ExpiriesMenuItem.DropDownItems.AddRange(new ToolStripItem[]
      {
        showMenuItem,
        collapseAllMenuItem,
        columnInfo.AllExpiriesMenuItem,
        columnInfo.ExpiriesSeparator,
        customExpiriesMenuItem
      });
      columnInfo.ExpiriesMenuItem.Name = ChainLookup.ႠႣ(1936993246, 1L, 5);
      resources.ApplyResources(columnInfo.ExpiriesMenuItem,
        IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269005, 11, 8));
      #endregion

      #region showMenuItem
      showMenuItem.Name = Accumulator.ႷႳ(15, 2, 1586392722);
      resources.ApplyResources(showMenuItem, ChainLookup.ႠႷ(7, 2L, typeof(CharTables.MenuTypeKey), 1348389164));
      showMenuItem.Tag = 2;
      showMenuItem.Click += OnExpiriesMenuItemClick;
      #endregion

      #region collapseAllMenuItem
      collapseAllMenuItem.Name = ChainLookup.ႠႣ(1936993495, 0L, 2);
      resources.ApplyResources(collapseAllMenuItem, ChainLookup.ႠႣ(1936992679, 15L, 0));
      collapseAllMenuItem.Tag = 4;
      collapseAllMenuItem.Click += OnExpiriesMenuItemClick;
      #endregion

      #region AllExpiriesMenuItem
      columnInfo.AllExpiriesMenuItem.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463268355, 4, 4);
      resources.ApplyResources(columnInfo.AllExpiriesMenuItem, ChainLookup.ႠႣ(1936992670, 0L, 4));
      columnInfo.AllExpiriesMenuItem.Tag = 2000;
      columnInfo.AllExpiriesMenuItem.Click += OnExpiriesMenuItemClick;
      #endregion

      #region ExpiriesSeparator
      columnInfo.ExpiriesSeparator.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269306, 15, 5);
      resources.ApplyResources(columnInfo.ExpiriesSeparator,
        ChainLookup.ႠႷ(6, 13L, typeof(GlobalEvents.OnOpenStrategyDelegate), 1348389057));
      #endregion

      #region customExpiriesMenuItem
      customExpiriesMenuItem.Name =
        ChainLookup.ႠႷ(2, 6L, typeof(IxroLio.UI.Controls.Parts.ctlStrategyMixedLegs.CachedDelegates), 1348390366);
      resources.ApplyResources(customExpiriesMenuItem, IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567730, '7', 3));
      customExpiriesMenuItem.Click += OnCustomExpiriesClicked;
      #endregion

      #region hideMenuItem
      hideMenuItem.DropDownItems.AddRange(new ToolStripItem[]
      {
        hideMenu,
        columnInfo.NineStrikesMenuItem,
        columnInfo.SeventeenStrikesMenuItem,
        addMenuItem,
        contextMenuItem,
        hideColumnsMenuItem,
        columnInfo.StrikesSeparator,
        columnInfo.CustomStrikesMenuItem
      });
      hideMenuItem.Name = ChainLookup.ႠႷ(6, 15L, typeof(IxroLio.UI.Resources.FrmAnalysisOutputSetup), 1348390368);
      resources.ApplyResources(hideMenuItem,
        IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 2, typeof(IxroLio.UI.Forms.Securities.frmSelectFutures), 452559249));
      #endregion

      #region hideMenu
      hideMenu.Name = ChainLookup.ႠႷ(3, 3L, typeof(CtlDailyRealizedGeneric.k), 1348390408);
      resources.ApplyResources(hideMenu,
        IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 1, typeof(IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries), 452559312));
      hideMenu.Tag = 5;
      hideMenu.Click += OnStrikesMenuItemClick;
      #endregion

      #region NineStrikesMenuItem
      columnInfo.NineStrikesMenuItem.Name = IxroLio.UI.Resources.frmEditDividends.Ⴍ(941566552, 'ï', 0);
      resources.ApplyResources(columnInfo.NineStrikesMenuItem,
        ChainLookup.ႠႷ(8, 8L, typeof(ctlChainPreview), 1348389097));
      columnInfo.NineStrikesMenuItem.Tag = 9;
      columnInfo.NineStrikesMenuItem.Click += OnStrikesMenuItemClick;
      #endregion

      #region SeventeenStrikesMenuItem
      columnInfo.SeventeenStrikesMenuItem.Name =
        IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 0,
          typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.StrikeFilterTag), 452560280);
      resources.ApplyResources(columnInfo.SeventeenStrikesMenuItem, Accumulator.ႷႳ(2, 0, 1586391507));
      columnInfo.SeventeenStrikesMenuItem.Tag = 17;
      columnInfo.SeventeenStrikesMenuItem.Click += OnStrikesMenuItemClick;
      #endregion

      #region addMenuItem
      addMenuItem.Name = Accumulator.ႷႳ(7, 7, 1586392762);
      resources.ApplyResources(addMenuItem, IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567831, '·', 5));
      addMenuItem.Tag = 25;
      addMenuItem.Click += OnStrikesMenuItemClick;
      #endregion

      #region contextMenuItem
      contextMenuItem.Name = ChainLookup.ႠႣ(1936993456, 1L, 8);
      resources.ApplyResources(contextMenuItem,
        IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 5, typeof(ctlStrategyGreeksChart.RangeMode), 452559321));
      contextMenuItem.Tag = 33;
      contextMenuItem.Click += OnStrikesMenuItemClick;
      #endregion

      #region hideColumnsMenuItem
      hideColumnsMenuItem.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463268401, 7, 1);
      resources.ApplyResources(hideColumnsMenuItem,
        ChainLookup.ႠႷ(7, 8L, typeof(ctlStrategyGreeksChart.ChartType), 1348389085));
      hideColumnsMenuItem.Tag = 20000;
      hideColumnsMenuItem.Click += OnStrikesMenuItemClick;
      #endregion

      #region StrikesSeparator
      columnInfo.StrikesSeparator.Name = IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567552, 'Â', 8);
      resources.ApplyResources(columnInfo.StrikesSeparator, IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567715, '\'', 0));
      #endregion

      #region CustomStrikesMenuItem
      columnInfo.CustomStrikesMenuItem.Name =
        ChainLookup.ႠႷ(0, 15L, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.StrikeFilterTag), 1348390431);
      resources.ApplyResources(columnInfo.CustomStrikesMenuItem, Accumulator.ႷႳ(11, 5, 1586391497));
      columnInfo.CustomStrikesMenuItem.Click += OnCustomStrikesClicked;
      #endregion

      #region DefaultFiltersMenuItem
      columnInfo.DefaultFiltersMenuItem.Name = IxroLio.UI.Resources.frmEditDividends.Ⴍ(941566538, '"', 6);
      resources.ApplyResources(columnInfo.DefaultFiltersMenuItem, IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567753, 'ÿ', 8));
      columnInfo.DefaultFiltersMenuItem.Click += OnDefaultFiltersClicked;
      #endregion

      #region contextMenu
      contextMenu.Items.AddRange(new ToolStripItem[]
      {
        columnInfo.ExpiriesMenuItem,
        hideMenuItem,
        columnInfo.DefaultFiltersMenuItem
      });
      contextMenu.Name = Accumulator.ႷႳ(1, 6, 1586391274);
      resources.ApplyResources(contextMenu, ChainLookup.ႠႣ(1936992685, 3L, 1));
      #endregion

      #region chainPanel
      chainPanel.CanvasColor = Color.Empty;
      chainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      chainPanel.Controls.Add(layoutPanel);
      chainPanel.DisabledBackColor = Color.Empty;
      resources.ApplyResources(chainPanel,
        ChainLookup.ႠႷ(0, 9L, typeof(IxroLio.UI.Forms.Securities.frmSelectFutures.FuturesSelectionKey), 1348389183));
      chainPanel.Name = ChainLookup.ႠႷ(6, 8L, typeof(CtlFuturesTermStructure), 1348389177);
      chainPanel.Style.Alignment = StringAlignment.Center;
      chainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      chainPanel.Style.Border = eBorderType.SingleLine;
      chainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      chainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      chainPanel.Style.GradientAngle = 90;
      #endregion

      #region layoutPanel
      resources.ApplyResources(layoutPanel, Accumulator.ႷႳ(4, 0, 1586391490));
      layoutPanel.Name = Accumulator.ႷႳ(2, 1, 1586391491);
      #endregion

      resources.ApplyResources(this,
        ChainLookup.ႠႷ(6, 8L, typeof(GlobalEvents.OnOpenStrategyObjectDelegate), 1348388935));
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(chainPanel);
      Name = Accumulator.ႷႳ(4, 2, 1586392671);
      contextMenu.ResumeLayout(false);
      chainPanel.ResumeLayout(false);
      ResumeLayout(false);
    }

    [SecuritySafeCritical]
    static ctlChainPreview()
    {
      CtlFuturesTermStructure.Ⴃ();
    }
}
