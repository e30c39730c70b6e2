using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.UI.SimpleDesign;

namespace App.Search.OptionDelta
{
  internal sealed partial class LegGridPanel : System.Windows.Forms.UserControl
  {
    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.bindings.components = new System.ComponentModel.Container();
      this.grid = new beeUI.beeSuperGrid();
      this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.bindings.components);
      this.bindings.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bindings.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bindings.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.bindings.payoffPreview = new IxroLio.Search.UI.DesignControls.CtlPayoffPreview();
      this.bindings.headerLayout = new beeUI.beeTableLayoutPanel();
      this.bindings.captionLabel = new System.Windows.Forms.Label();
      this.bindings.infoLabel = new System.Windows.Forms.Label();
      this.bindings.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.bindings.designerButton = new DevComponents.DotNetBar.ButtonX();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.exportDialog = new System.Windows.Forms.SaveFileDialog();
      this.bindings.comboHelper = new ComboBoxHelper();
      this.filterEditor = new ColumnStyleHelper();
      this.bindings.strategyEditor = new StrategyEditorControl();
      this.designPanel = new DevComponents.DotNetBar.PanelEx();
      this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
      this.leftPane = new DevComponents.DotNetBar.PanelEx();
      this.rightPanel = new DevComponents.DotNetBar.PanelEx();
      this.bindings.rightSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
      this.bindings.headerPanel = new DevComponents.DotNetBar.PanelEx();
      this.bindings.legsPanel = new DevComponents.DotNetBar.PanelEx();
      this.bindings.previewSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      this.contextMenu.SuspendLayout();
      this.bindings.headerLayout.SuspendLayout();
      this.designPanel.SuspendLayout();
      this.leftPane.SuspendLayout();
      this.rightPanel.SuspendLayout();
      this.bottomPanel.SuspendLayout();
      this.bindings.headerPanel.SuspendLayout();
      this.bindings.legsPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // grid
      // 
      this.grid.ContextMenuStrip = this.contextMenu;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      LegEditorControl.SetExpandButtonType<SuperGridControl>(this.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, 14, 'f');
      IxroLio.Search.UI.Properties.Resources.ApplyGridText<SuperGridControl, string>(this.grid, CtlSimpleResultsList.ResultsTextTable.GetText(0, 10, null, 1044424049), 776, 807);
      this.grid.Location = new System.Drawing.Point(0, 0);
      this.grid.Name = ReferenceLegEditor.LookupString(1, 1203165342, typeof(CtlSimpleResultsList.ResultsKeyType));
      // 
      // 
      // 
      SearchOptionDeltaPanel.SetGridPanelFlags<GridPanel>(this.grid.PrimaryGrid, false, '\u0014', '\u0007');
      ColumnStyleHelper.SetPanelOption<GridPanel>(this.grid.PrimaryGrid, true, '¤', 197);
      LegEditorControl.ConfigureGridPanel<GridPanel>(this.grid.PrimaryGrid, true, 'Ǝ', 'Ǘ');
      this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
      this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
      ReferenceLegEditor.SetGridRowHeight<GridPanel>(this.grid.PrimaryGrid, 24, 409, 'Ƥ');
      this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
      this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
      this.grid.PrimaryGrid.GroupByRow.WatermarkText = DecodeStringEntry(typeof(CheckBoxHelper.RowKeyType), 6, 3, 1515705799);
      TableLayoutHelper.SetGridOption<GridPanel>(this.grid.PrimaryGrid, false, 318, 336);
      IxroLio.Search.UI.Resources.SearchUI.SetContainerOption<GridContainer>(this.grid.PrimaryGrid, true, 'Ä', 186);
      SearchLegEditor.SetRowHeaderOffset<GridPanel>(this.grid.PrimaryGrid, 1, 286, 'Ś');
      TableLayoutHelper.SetGridWidth<GridPanel>(this.grid.PrimaryGrid, 40, 'Κ', 935);
      CtlSimpleResultsList.SetContainerFlag<GridContainer>(this.grid.PrimaryGrid, false, 146, 'Í');
      LegEditorControl.ConfigureGridPanel<GridPanel>(this.grid.PrimaryGrid, false, 'Ϥ', 'ξ');
      SearchOptionDeltaPanel.SetGridPanelFlags<GridPanel>(this.grid.PrimaryGrid, true, 'ò', 'æ');
      SetTreeButtonVisible<GridContainer>(this.grid.PrimaryGrid, false, 827, 893);
      DelegateRemover.SetGridMetric<GridPanel>(this.grid.PrimaryGrid, 24, 622, 551);
      this.grid.Size = new System.Drawing.Size(531, 279);
      this.grid.TabIndex = 0;
      this.grid.Text = EncodedStrings.Get(6, null, 1302346341, 0);
      // 
      // contextMenu
      // 
      this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindings.refreshMenuItem,
            this.bindings.saveMenuItem,
            this.bindings.exportMenuItem});
      this.contextMenu.Name = CtlSimpleResultsList.ResultsTextTable.GetText(1, 0, null, 1044423583);
      this.contextMenu.Size = new System.Drawing.Size(187, 70);
      this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
      // 
      // refreshMenuItem
      // 
      this.bindings.refreshMenuItem.Name = SearchLegEditor.DecodeText(null, null, 1448192940, 1);
      this.bindings.refreshMenuItem.Size = new System.Drawing.Size(186, 22);
      this.bindings.refreshMenuItem.Text = CtlSimpleResultsList.ResultsTextTable.GetText(4, 2, null, 1044425997);
      this.bindings.refreshMenuItem.Click += new System.EventHandler(this.OnRefreshClicked);
      // 
      // saveMenuItem
      // 
      this.bindings.saveMenuItem.Name = SearchLegEditor.DecodeText(null, null, 1448192921, 0);
      this.bindings.saveMenuItem.Size = new System.Drawing.Size(186, 22);
      this.bindings.saveMenuItem.Text = CtlSimpleResultsList.ResultsTextTable.GetText(0, 2, null, 1044426227);
      this.bindings.saveMenuItem.Click += new System.EventHandler(this.OnSaveClicked);
      // 
      // exportMenuItem
      // 
      this.bindings.exportMenuItem.Name = SearchLegEditor.DecodeText(null, null, 1448192901, 3);
      this.bindings.exportMenuItem.Size = new System.Drawing.Size(186, 22);
      this.bindings.exportMenuItem.Text = CtlSimpleResultsList.ResultsTextTable.GetText(3, 9, null, 1044426212);
      this.bindings.exportMenuItem.Click += new System.EventHandler(this.OnExportClicked);
      // 
      // payoffPreview
      // 
      this.bindings.payoffPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bindings.payoffPreview.Font = new System.Drawing.Font(SearchLegEditor.DecodeText(null, null, 1448192306, 2), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bindings.payoffPreview.Location = new System.Drawing.Point(0, 285);
      this.bindings.payoffPreview.Name = DecodeStringEntry(typeof(ExpiryLegEditor), 4, 8, 1515704763);
      this.bindings.payoffPreview.Size = new System.Drawing.Size(531, 219);
      this.bindings.payoffPreview.TabIndex = 3;
      // 
      // headerLayout
      // 
      this.bindings.headerLayout.BackColor = Bootstrap.GetHeaderColor(766, 640);
      this.bindings.headerLayout.ColumnCount = 4;
      this.bindings.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.bindings.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
      this.bindings.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.bindings.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.bindings.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.bindings.headerLayout.Controls.Add(this.bindings.captionLabel, 0, 1);
      this.bindings.headerLayout.Controls.Add(this.bindings.infoLabel, 3, 1);
      this.bindings.headerLayout.Controls.Add(this.bindings.nameTextBox, 1, 1);
      this.bindings.headerLayout.Controls.Add(this.bindings.designerButton, 2, 1);
      this.bindings.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.headerLayout.Location = new System.Drawing.Point(0, 0);
      this.bindings.headerLayout.Name = CtlSimpleResultsList.ResultsTextTable.GetText(5, 11, null, 1044422755);
      this.bindings.headerLayout.RowCount = 3;
      this.bindings.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.bindings.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.bindings.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.bindings.headerLayout.Size = new System.Drawing.Size(874, 36);
      this.bindings.headerLayout.TabIndex = 0;
      // 
      // captionLabel
      // 
      this.bindings.captionLabel.AutoSize = true;
      this.bindings.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.captionLabel.Location = new System.Drawing.Point(3, 4);
      this.bindings.captionLabel.Name = ReferenceLegEditor.LookupString(1, 1203165756, typeof(SymbolSearchControl.SymbolKeyType));
      this.bindings.captionLabel.Size = new System.Drawing.Size(94, 28);
      this.bindings.captionLabel.TabIndex = 0;
      this.bindings.captionLabel.Text = SortOrderForm.DecodeLookupString(1347806939, 'Û', 7, 1);
      this.bindings.captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // infoLabel
      // 
      this.bindings.infoLabel.AutoSize = true;
      this.bindings.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.infoLabel.Location = new System.Drawing.Point(403, 4);
      this.bindings.infoLabel.Name = SearchLegEditor.DecodeText(null, null, 1448192981, 1);
      this.bindings.infoLabel.Size = new System.Drawing.Size(468, 28);
      this.bindings.infoLabel.TabIndex = 3;
      this.bindings.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // nameTextBox
      // 
      // 
      // 
      // 
      this.bindings.nameTextBox.Border.Class = ReferenceLegEditor.LookupString(1, 1203165326, typeof(CheckBoxHelper.LabelKeyType));
      this.bindings.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.bindings.nameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.nameTextBox.Location = new System.Drawing.Point(103, 7);
      this.bindings.nameTextBox.Name = DecodeStringEntry(typeof(ControlGroupSetter), 0, 12, 1515704760);
      this.bindings.nameTextBox.PreventEnterBeep = true;
      this.bindings.nameTextBox.Size = new System.Drawing.Size(194, 22);
      this.bindings.nameTextBox.TabIndex = 4;
      this.bindings.nameTextBox.TextChanged += new System.EventHandler(this.RaiseNameChanged);
      // 
      // designerButton
      // 
      this.bindings.designerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.bindings.designerButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.designerButton.Location = new System.Drawing.Point(303, 7);
      this.bindings.designerButton.Name = SortOrderForm.DecodeLookupString(1347806863, '\u001C', 1, 23);
      this.bindings.designerButton.Size = new System.Drawing.Size(94, 22);
      this.bindings.designerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bindings.designerButton.TabIndex = 5;
      this.bindings.designerButton.Text = CtlSimpleResultsList.ResultsTextTable.GetText(0, 15, null, 1044426205);
      this.bindings.designerButton.Click += new System.EventHandler(this.WireUpDesigner);
      // 
      // openFileDialog
      // 
      this.openFileDialog.DefaultExt = CtlSimpleResultsList.ResultsTextTable.GetText(2, 3, null, 1044426180);
      this.openFileDialog.Filter = SearchLegEditor.DecodeText(null, null, 1448193642, 4);
      this.openFileDialog.Title = ReferenceLegEditor.LookupString(8, 1203166562, typeof(FormSimpleTemplateSelection.SelectionKeyType));
      // 
      // exportDialog
      // 
      this.exportDialog.DefaultExt = CtlSimpleResultsList.ResultsTextTable.GetText(6, 8, null, 1044426176);
      this.exportDialog.Filter = SearchLegEditor.DecodeText(null, null, 1448193643, 5);
      this.exportDialog.Title = EncodedStrings.Get(4, null, 1302346974, 1);
      // 
      // comboHelper
      // 
      this.bindings.comboHelper.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.comboHelper.Font = new System.Drawing.Font(SearchLegEditor.DecodeText(null, null, 1448192308, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bindings.comboHelper.Location = new System.Drawing.Point(0, 0);
      this.bindings.comboHelper.Name = CtlSimpleResultsList.ResultsTextTable.GetText(3, 0, null, 1044422740);
      this.bindings.comboHelper.Size = new System.Drawing.Size(337, 24);
      this.bindings.comboHelper.TabIndex = 0;
      // 
      // filterEditor
      // 
      this.filterEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.filterEditor.Font = new System.Drawing.Font(SearchLegEditor.DecodeText(null, null, 1448192308, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.filterEditor.Location = new System.Drawing.Point(0, 0);
      this.filterEditor.Name = CtlSimpleResultsList.ResultsTextTable.GetText(7, 9, null, 1044422762);
      this.filterEditor.Size = new System.Drawing.Size(337, 24);
      this.filterEditor.TabIndex = 0;
      // 
      // strategyEditor
      // 
      this.bindings.strategyEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bindings.strategyEditor.Font = new System.Drawing.Font(SearchLegEditor.DecodeText(null, null, 1448192308, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bindings.strategyEditor.Location = new System.Drawing.Point(0, 54);
      this.bindings.strategyEditor.Name = CtlSimpleResultsList.ResultsTextTable.GetText(8, 15, null, 1044422744);
      this.bindings.strategyEditor.Size = new System.Drawing.Size(337, 450);
      this.bindings.strategyEditor.TabIndex = 1;
      // 
      // designPanel
      // 
      this.designPanel.CanvasColor = System.Drawing.Color.Empty;
      this.designPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.designPanel.Controls.Add(this.bindings.legsPanel);
      this.designPanel.Controls.Add(this.splitter);
      this.designPanel.Controls.Add(this.leftPane);
      this.designPanel.Controls.Add(this.bindings.headerPanel);
      this.designPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.designPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.designPanel.Location = new System.Drawing.Point(0, 0);
      this.designPanel.Name = EncodedStrings.Get(4, null, 1302345950, 14);
      this.designPanel.Size = new System.Drawing.Size(874, 540);
      this.designPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.designPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.designPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.designPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.designPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.designPanel.Style.GradientAngle = 90;
      this.designPanel.TabIndex = 5;
      // 
      // splitter
      // 
      this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.splitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
      this.splitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.splitter.ExpandLineColor = System.Drawing.Color.Black;
      this.splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.splitter.ForeColor = System.Drawing.Color.Black;
      this.splitter.GripDarkColor = System.Drawing.Color.Black;
      this.splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.splitter.GripLightColor = System.Drawing.Color.White;
      this.splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.splitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.splitter.HotBackColor2 = System.Drawing.Color.Empty;
      this.splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.splitter.HotExpandLineColor = System.Drawing.Color.Black;
      this.splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.splitter.HotGripLightColor = System.Drawing.Color.White;
      this.splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.splitter.Location = new System.Drawing.Point(531, 36);
      this.splitter.Name = ReferenceLegEditor.LookupString(1, 1203165745, typeof(CheckBoxHelper.LabelKeyType));
      this.splitter.Size = new System.Drawing.Size(6, 504);
      this.splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.splitter.TabIndex = 3;
      this.splitter.TabStop = false;
      // 
      // leftPane
      // 
      this.leftPane.CanvasColor = System.Drawing.Color.Empty;
      this.leftPane.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.leftPane.Controls.Add(this.rightPanel);
      this.leftPane.Controls.Add(this.bindings.rightSplitter);
      this.leftPane.Controls.Add(this.bottomPanel);
      this.leftPane.Controls.Add(this.bindings.strategyEditor);
      this.leftPane.DisabledBackColor = System.Drawing.Color.Empty;
      this.leftPane.Dock = System.Windows.Forms.DockStyle.Right;
      this.leftPane.Location = new System.Drawing.Point(537, 36);
      this.leftPane.Name = EncodedStrings.Get(7, null, 1302345936, 0);
      this.leftPane.Size = new System.Drawing.Size(337, 504);
      this.leftPane.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.leftPane.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.leftPane.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.leftPane.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.leftPane.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.leftPane.Style.GradientAngle = 90;
      this.leftPane.TabIndex = 5;
      // 
      // rightPanel
      // 
      this.rightPanel.CanvasColor = System.Drawing.Color.Empty;
      this.rightPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rightPanel.Controls.Add(this.bindings.comboHelper);
      this.rightPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.rightPanel.Location = new System.Drawing.Point(0, 0);
      this.rightPanel.Name = EncodedStrings.Get(3, null, 1302345903, 1);
      this.rightPanel.Size = new System.Drawing.Size(337, 24);
      this.rightPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.rightPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.rightPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.rightPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.rightPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.rightPanel.Style.GradientAngle = 90;
      this.rightPanel.TabIndex = 7;
      // 
      // rightSplitter
      // 
      this.bindings.rightSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.bindings.rightSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.rightSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.rightSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.bindings.rightSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bindings.rightSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.rightSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.rightSplitter.ExpandLineColor = System.Drawing.Color.Black;
      this.bindings.rightSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.rightSplitter.ForeColor = System.Drawing.Color.Black;
      this.bindings.rightSplitter.GripDarkColor = System.Drawing.Color.Black;
      this.bindings.rightSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.rightSplitter.GripLightColor = System.Drawing.Color.White;
      this.bindings.rightSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.bindings.rightSplitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.rightSplitter.HotBackColor2 = System.Drawing.Color.Empty;
      this.bindings.rightSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.bindings.rightSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.bindings.rightSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.rightSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.rightSplitter.HotExpandLineColor = System.Drawing.Color.Black;
      this.bindings.rightSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.rightSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.rightSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.rightSplitter.HotGripLightColor = System.Drawing.Color.White;
      this.bindings.rightSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.bindings.rightSplitter.Location = new System.Drawing.Point(0, 24);
      this.bindings.rightSplitter.Name = ReferenceLegEditor.LookupString(8, 1203165876, typeof(ButtonResourceType.NameKeyType));
      this.bindings.rightSplitter.Size = new System.Drawing.Size(337, 6);
      this.bindings.rightSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.bindings.rightSplitter.TabIndex = 6;
      this.bindings.rightSplitter.TabStop = false;
      // 
      // bottomPanel
      // 
      this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
      this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bottomPanel.Controls.Add(this.filterEditor);
      this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bottomPanel.Location = new System.Drawing.Point(0, 30);
      this.bottomPanel.Name = DecodeStringEntry(typeof(ButtonResourceType.NameKeyType), 0, 9, 1515705698);
      this.bottomPanel.Size = new System.Drawing.Size(337, 24);
      this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.bottomPanel.Style.GradientAngle = 90;
      this.bottomPanel.TabIndex = 2;
      // 
      // headerPanel
      // 
      this.bindings.headerPanel.CanvasColor = System.Drawing.SystemColors.Control;
      this.bindings.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bindings.headerPanel.Controls.Add(this.bindings.headerLayout);
      this.bindings.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.bindings.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.bindings.headerPanel.Location = new System.Drawing.Point(0, 0);
      this.bindings.headerPanel.Name = SearchLegEditor.DecodeText(null, null, 1448192986, 4);
      this.bindings.headerPanel.Size = new System.Drawing.Size(874, 36);
      this.bindings.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.bindings.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.bindings.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.bindings.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.bindings.headerPanel.Style.GradientAngle = 90;
      this.bindings.headerPanel.TabIndex = 5;
      this.bindings.headerPanel.Text = DecodeStringEntry(typeof(ButtonResourceType.TextKeyType), 2, 9, 1515707794);
      // 
      // legsPanel
      // 
      this.bindings.legsPanel.CanvasColor = System.Drawing.Color.Empty;
      this.bindings.legsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.bindings.legsPanel.Controls.Add(this.grid);
      this.bindings.legsPanel.Controls.Add(this.bindings.previewSplitter);
      this.bindings.legsPanel.Controls.Add(this.bindings.payoffPreview);
      this.bindings.legsPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.bindings.legsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bindings.legsPanel.Location = new System.Drawing.Point(0, 36);
      this.bindings.legsPanel.Name = SearchLegEditor.DecodeText(null, null, 1448192369, 0);
      this.bindings.legsPanel.Size = new System.Drawing.Size(531, 504);
      this.bindings.legsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.bindings.legsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.bindings.legsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.bindings.legsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.legsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.bindings.legsPanel.Style.GradientAngle = 90;
      this.bindings.legsPanel.TabIndex = 5;
      // 
      // previewSplitter
      // 
      this.bindings.previewSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.bindings.previewSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.previewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.previewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.bindings.previewSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bindings.previewSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.previewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.previewSplitter.ExpandLineColor = System.Drawing.Color.Black;
      this.bindings.previewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.previewSplitter.ForeColor = System.Drawing.Color.Black;
      this.bindings.previewSplitter.GripDarkColor = System.Drawing.Color.Black;
      this.bindings.previewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.previewSplitter.GripLightColor = System.Drawing.Color.White;
      this.bindings.previewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.bindings.previewSplitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.previewSplitter.HotBackColor2 = System.Drawing.Color.Empty;
      this.bindings.previewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
      this.bindings.previewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
      this.bindings.previewSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.previewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.previewSplitter.HotExpandLineColor = System.Drawing.Color.Black;
      this.bindings.previewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.bindings.previewSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
      this.bindings.previewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.bindings.previewSplitter.HotGripLightColor = System.Drawing.Color.White;
      this.bindings.previewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.bindings.previewSplitter.Location = new System.Drawing.Point(0, 279);
      this.bindings.previewSplitter.Name = EncodedStrings.Get(5, null, 1302346289, 8);
      this.bindings.previewSplitter.Size = new System.Drawing.Size(531, 6);
      this.bindings.previewSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.bindings.previewSplitter.TabIndex = 4;
      this.bindings.previewSplitter.TabStop = false;
      // 
      // LegGridPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.designPanel);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font(SearchLegEditor.DecodeText(null, null, 1448192308, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = SearchLegEditor.DecodeText(null, null, 1448193717, 1);
      this.Size = new System.Drawing.Size(874, 540);
      this.Resize += new System.EventHandler(this.LayoutPanels);
      this.contextMenu.ResumeLayout(false);
      this.bindings.headerLayout.ResumeLayout(false);
      this.bindings.headerLayout.PerformLayout();
      this.designPanel.ResumeLayout(false);
      this.leftPane.ResumeLayout(false);
      this.rightPanel.ResumeLayout(false);
      this.bottomPanel.ResumeLayout(false);
      this.bindings.headerPanel.ResumeLayout(false);
      this.bindings.legsPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
