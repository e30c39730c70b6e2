using System;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System.ComponentModel;
using IxroLio.WhatIf.Resources;


namespace App.ForwardCurves
{
  internal sealed partial class ControlHelpers : UserControl
  {
    #region Konfiguration
    //
    // Konfiguration
    //
    private void InitializeComponent()
    {
      forwardTestState.Components = new Container();
      var resources = new ComponentResourceManager(typeof(ControlHelpers));
      superGrid = new beeUI.beeSuperGrid();
      contextMenu = new ContextMenuStrip(forwardTestState.Components);
      dayMenuItem = new ToolStripMenuItem();
      deleteMenuItem = new ToolStripMenuItem();
      exportMenuItem = new ToolStripMenuItem();
      forwardTestState.FourthMenuItem = new ToolStripMenuItem();
      forwardTestState.FifthMenuItem = new ToolStripMenuItem();
      fiveMinuteMenuItem = new ToolStripMenuItem();
      ExtensionMethods.PrepareControlForDisplay<Control>(contextMenu, 'Ƣ', 402);
      ExtensionMethods.PrepareControlForDisplay<Control>(this, 'ɏ', 638);
      // 
      // superGrid
      // 
      resources.ApplyResources(superGrid, DecodeString(388993250, null, 4, 3L));
      ctlGeneratorPreview.SetGridExpandButtonType<SuperGridControl>(superGrid, ExpandButtonType.NotSet, 'Ǥ', 'Ɣ');
      ctlGeneratorPreview.SetGridString<string, SuperGridControl>(superGrid, ctlGeneratorPreview.DecodeString(1189044772, null, 7, null), '\u001D', 94);
      SetControlLabel<Control, string>(superGrid, DecodeString(388993255, null, 1, 13L), 839, 893);
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, false, 18, 8);
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, true, 177, 170);
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, true, 28, 0);
      ctlForwardTest.GetTitleRow<GridPanel>(superGrid.PrimaryGrid, 615, 'ɕ').Text = resources.GetString(DecodeString(388993249, null, 2, 3L));
      superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
      ctlForwardTest.SetHeaderRowHeight<GridColumnHeader>(ExtensionMethods.GetGridColumnHeader<GridPanel>(superGrid.PrimaryGrid, 448, 480), 40, 'Y', 48);
      frmSimulation.SetPanelValue<GridPanel>(superGrid.PrimaryGrid, 24, 359, 'ŭ');
      ctlGeneratorPreview.SetExpandButtonType<GridPanel>(superGrid.PrimaryGrid, ExpandButtonType.Circle, '2', 'w');
      SetFilterLevel<GridPanel>(superGrid.PrimaryGrid, FilterLevel.None, '̟', 803);
      GetGridFooter<GridPanel>(superGrid.PrimaryGrid, 202, 173).Text = resources.GetString(ctlGeneratorPreview.DecodeString(1189045137, null, 2, null));
      ExtensionMethods.GetGridGroupByRow<GridPanel>(superGrid.PrimaryGrid, 518, 610).Text = resources.GetString(ctlGeneratorPreview.DecodeString(1189045124, null, 4, null));
      SetWatermarkText<string, GridGroupByRow>(ExtensionMethods.GetGridGroupByRow<GridPanel>(superGrid.PrimaryGrid, 5, 97), ctlGeneratorPreview.DecodeString(1189044850, null, 5, null), 'ú', 210);
      ctlForwardTest.GetHeaderRow<GridPanel>(superGrid.PrimaryGrid, 677, 751).Text = resources.GetString(DecodeString(388993239, null, 4, 11L));
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, false, 245, 232);
      ctlForwardTest.SetPanelText<GridPanel, string>(superGrid.PrimaryGrid, resources.GetString(ctlGeneratorPreview.DecodeString(1189045241, null, 8, null)), 'ċ', 292);
      ctlForwardTest.SetPanelText<GridPanel, string>(superGrid.PrimaryGrid, resources.GetString(DecodeString(388993231, null, 3, 0L)), 'μ', 908);
      ExtensionMethods.ApplyGridContainerOptions<GridContainer>(superGrid.PrimaryGrid, true, 274, 'ě');
      frmSimulation.SetPanelValue<GridPanel>(superGrid.PrimaryGrid, 1, 739, '˪');
      SetRowHeights<GridPanel>(superGrid.PrimaryGrid, 40, 397, 392);
      ExtensionMethods.ApplyGridContainerOptions<GridContainer>(superGrid.PrimaryGrid, false, 961, 'ϋ');
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, false, 723, 717);
      ExtensionMethods.ApplyGridPanelOptions<GridPanel>(superGrid.PrimaryGrid, true, 52, 43);
      ctlGeneratorPreview.SetContainerOption<GridContainer>(superGrid.PrimaryGrid, false, 687, 645);
      frmSimulation.GetTextRow<GridPanel>(superGrid.PrimaryGrid, 947, 971).Text = resources.GetString(DecodeString(388993064, null, 8, 0L));
      SetRowHeights<GridPanel>(superGrid.PrimaryGrid, 24, 540, 538);
      superGrid.CellClick += new EventHandler<GridCellClickEventArgs>(this.ShowCellContextMenu);
      superGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.HandleCellDoubleClick);
      superGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.ConfigureDatePicker);
      superGrid.CloseEdit += new EventHandler<GridCloseEditEventArgs>(this.HandleGridCloseEdit);
      superGrid.EndEdit += new EventHandler<GridEditEventArgs>(this.HandleGridCellEdited);
      // 
      // contextMenu
      // 
      resources.ApplyResources(contextMenu, ctlGeneratorPreview.DecodeString(1189045200, null, 5, null));
      contextMenu.Items.AddRange(new ToolStripItem[] { dayMenuItem, deleteMenuItem, exportMenuItem, forwardTestState.FourthMenuItem, forwardTestState.FifthMenuItem, fiveMinuteMenuItem });
      contextMenu.Name = ctlGeneratorPreview.DecodeString(1189045213, null, 3, null);
      // 
      // dayMenuItem
      // 
      resources.ApplyResources(dayMenuItem, DecodeString(388993041, null, 0, 15L));
      dayMenuItem.Name = ctlGeneratorPreview.DecodeString(1189045196, null, 0, null);
      dayMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // deleteMenuItem
      // 
      resources.ApplyResources(deleteMenuItem, ctlGeneratorPreview.DecodeString(1189044278, null, 5, null));
      deleteMenuItem.Name = DecodeString(388993048, null, 6, 13L);
      deleteMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // exportMenuItem
      // 
      resources.ApplyResources(exportMenuItem, DecodeString(388993031, null, 5, 1L));
      exportMenuItem.Name = ctlGeneratorPreview.DecodeString(1189044280, null, 4, null);
      exportMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // FourthMenuItem
      // 
      resources.ApplyResources(forwardTestState.FourthMenuItem, ctlGeneratorPreview.DecodeString(1189044267, null, 8, null));
      forwardTestState.FourthMenuItem.Name = DecodeString(388993037, null, 2, 14L);
      forwardTestState.FourthMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // FifthMenuItem
      // 
      resources.ApplyResources(forwardTestState.FifthMenuItem, DecodeString(388993140, null, 6, 9L));
      forwardTestState.FifthMenuItem.Name = ctlGeneratorPreview.DecodeString(1189044266, null, 6, null);
      forwardTestState.FifthMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // fiveMinuteMenuItem
      // 
      resources.ApplyResources(fiveMinuteMenuItem, ctlGeneratorPreview.DecodeString(1189044243, null, 0, null));
      fiveMinuteMenuItem.Name = DecodeString(388993151, null, 0, 15L);
      fiveMinuteMenuItem.Click += new EventHandler(this.OnMenuItemClick);
      // 
      // ControlHelpers
      // 
      resources.ApplyResources(this, ctlGeneratorPreview.DecodeString(1189044252, null, 0, null));
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(superGrid);
      this.DoubleBuffered = true;
      this.Name = DecodeString(388993127, null, 6, 14L);
      contextMenu.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
