/*
 * Shows a grid of securities, each with a check box, a name and a quantity, and closes to report
 * which checked securities were kept and which of three actions (add, create, split) was picked.
 * The constructor fills one pre-checked row per usable security. It turns off the
 * controlSet.HandleChanges flag during the fill, so the CellValueChanged handler skips that work.
 * After that, each change to a check box recounts the checked rows and re-enables the buttons.
 * Quantity cells take their text format and colour from the security through the formatted-value
 * and style handlers. Callers read GetResult and GetSelectedSecurities after the form closes. The
 * class also holds static helpers that each forward one member call only when their two code
 * arguments XOR to a fixed value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Trades;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace StrategyPanels
{
  internal sealed partial class SecurityPickerForm : DevComponents.DotNetBar.Metro.MetroForm
  {
    /// <summary>
    /// Text colour for a quantity whose absolute value is below double.Epsilon; the constructor
    /// assigns it twice, and the second value depends on canvas brightness.
    /// </summary>
    private readonly Color zeroQuantityColor;
    /// <summary>
    /// Stays at the default SelectionAction value until CloseWith assigns the action of the clicked
    /// button.
    /// </summary>
    private SelectionAction result;
    /// <summary>
    /// Null until CloseWith runs; after that it is a fresh set built from the checked rows.
    /// </summary>
    private HashSet<Security> selectedSecurities;
    private IContainer components;
    private beeTableLayoutPanel tableLayout;
    private Label lblMessage;
    private beeSuperGrid grdSecurities;
    private ButtonX btnAdd;
    private GridColumn colSelected;
    private GridColumn colQuantity;
    /// <summary>
    /// Holds the create and split buttons, the name column, the outer panel, the sign colours,
    /// AllowSplit and the HandleChanges flag that gates the check-box handler.
    /// </summary>
    private IxroLio.Strategy.Resources.ctlTrades_it.ControlSet controlSet;

    /// <summary>
    /// A null securities set leaves the grid empty and the three buttons in their designer state;
    /// allowSplit only decides whether the split button can ever be enabled.
    /// </summary>
    public SecurityPickerForm(HashSet<Security> securities, bool allowSplit)
    {
      controlSet = new IxroLio.Strategy.Resources.ctlTrades_it.ControlSet();
      // These starting colours are replaced further down, once the canvas brightness is known.
      zeroQuantityColor = PendingOrdersForm.GetStatusColor('\u0095', 250);
      controlSet.NegativeColor = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.GetColor('%', 21);
      controlSet.PositiveColor = PendingOrdersForm.GetStatusColor('ƚ', 490);
      controlSet.HandleChanges = true;

      // controlSet must exist before this call, because InitializeComponent stores the panel, the
      // two buttons and the name column inside it.
      InitializeComponent();

      string iconPath = IxroLio.Strategy.Resources.ctlStrategy.CombinePaths<string, string, string>(
        IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetBaseDirectory(IxroLio.Strategy.Resources.ctlStrategyLegs.GetCurrentDomain(741, 726), 129, 181),
        IxroLio.Strategy.Properties.Resources.DecodeString(2, 2042502036, 10),
        IxroLio.Strategy.Properties.Resources.DecodeString(3, 2042501229, 2),
        694, 712);
      // The icon is loaded only when the file exists, so a missing file does not reach the Icon
      // constructor.
      if (IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.FileExists(iconPath, 'ņ', 'ů'))
      {
        PositionImportControl.SetIcon(this, new Icon(iconPath), 1017, 1001);
      }

      ActionDispatcher.SuspendControlLayout(this, '͇', '̻');
      if (!IxroLio.Strategy.Classes.ImportPosition.HasHandle(this, 857, 779))
      {
        CreateHandle();
      }
      // Reading Handle also makes WinForms create the window handle if it does not exist yet.
      IntPtr handle = Handle;

      controlSet.AllowSplit = allowSplit;

      MetroColorGeneratorParameters parameters = IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetMetroParameters(640, 'ʯ');
      // A brightness above 127 picks the first colour of each pair and anything else picks the
      // second, so the positive, negative and zero colours all switch together.
      int brightness = ChainLayoutHelper.GetBrightness(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.GetCanvasColor(ref parameters, 553, 'ɚ'), 247, 186);
      controlSet.PositiveColor = brightness > 127 ? InputValidator.GetColor(713, 751) : PendingOrdersForm.GetStatusColor('ʠ', 720);
      controlSet.NegativeColor = brightness > 127 ? PendingOrdersForm.GetStatusColor('\u0081', 240) : IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.GetColor('\u0011', 33);
      zeroQuantityColor = brightness > 127 ? VarSettingsControl.GetDefaultColor(232, 229) : PendingOrdersForm.GetStatusColor('\u0017', 120);

      ResourceHelpers.SetFont(grdSecurities, IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.GetFont(this, 795, 889), 134, 207);
      IxroLio.Strategy.Controls.Basket.ctlBasket.SetPanelFlag(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 244, '¦'), false, 'ɹ', 'Ȝ');
      IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetGridOption(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 46, '|'), true, 'á', 246);
      ResourceHelpers.SetContainerFlag(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 128, 'Ò'), false, 'Ȼ', 'Ʌ');
      IxroLio.Strategy.Controls.Basket.ctlBasket.SetPanelFlag(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 197, '\u0097'), false, 'ȑ', 'ɷ');
      ControlDecorator.SetControlState(grdSecurities, false, 186, 193);
      IxroLio.Strategy.Controls.Views.ctlTrades.SetElementFlag(IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.GetGroupByRow(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 681, '˻'), 974, 951), false, 572, 574);
      IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetSelectionGranularity(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 817, 'ͣ'), SelectionGranularity.Cell, 'ͩ', 794);

      // Handlers are attached before rows are added, so formatting and styling already apply to
      // the first rows.
      grdSecurities.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(grdSecurities_GetCellFormattedValue);
      grdSecurities.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(grdSecurities_GetCellStyle);
      grdSecurities.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(grdSecurities_CellValueChanged);
      IxroLio.Strategy.Controls.Equity.ctlEquityChart.AddClickHandler(btnAdd, new EventHandler(btnAdd_Click), 258, 293);
      IxroLio.Strategy.Controls.Equity.ctlEquityChart.AddClickHandler(controlSet.CreateButton, new EventHandler(btnCreate_Click), 582, 609);
      controlSet.SplitButton.Click += new EventHandler(btnSplit_Click);

      // With HandleChanges off, adding rows cannot trigger the check-box recount; the flag is
      // restored afterwards even when securities is null.
      controlSet.HandleChanges = false;
      if (securities != null)
      {
        foreach (Security security in securities)
        {
          // Null and disposed entries get no row, so the row count can be smaller than
          // securities.Count.
          if (security != null && !security.IsDisposed)
          {
            // Cell values follow the column order (selected, name, quantity), so every row starts
            // checked; Tag keeps the Security for the handlers to read back.
            GridRow row = new GridRow(true, security.Name, security.Quantity) { Tag = security };
            grdSecurities.PrimaryGrid.Rows.Add(row);
          }
        }

        // Every row starts checked, so the row count equals the checked count: one row enables add
        // and create but not split; two rows with AllowSplit enable all three buttons.
        int count = grdSecurities.PrimaryGrid.Rows.Count;
        btnAdd.Enabled = count > 0;
        controlSet.CreateButton.Enabled = count > 0;
        controlSet.SplitButton.Enabled = controlSet.AllowSplit && count > 1;
      }
      controlSet.HandleChanges = true;
    }

    public SelectionAction GetResult()
    {
      return result;
    }

    private void SetResult(SelectionAction value)
    {
      result = value;
    }

    public HashSet<Security> GetSelectedSecurities()
    {
      return selectedSecurities;
    }

    private void SetSelectedSecurities(HashSet<Security> value)
    {
      selectedSecurities = value;
    }

    /// <summary>
    /// Changes only the quantity column, and only for rows tagged with a Security; in every other
    /// case the grid keeps its own text.
    /// </summary>
    private void grdSecurities_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
    {
      if (e == null)
        return;
      if (VarSettingsControl.GetEventCell(e, 599, 571) == null)
        return;
      if (IxroLio.Strategy.Resources.ctlTrades.GetColumn(VarSettingsControl.GetEventCell(e, 994, 910), 'r', 'M') != colQuantity)
        return;

      GridRow row = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.GetRow(VarSettingsControl.GetEventCell(e, 312, 340), 'Ā', 'ť');
      Security security = (row == null ? null : IxroLio.Strategy.Forms.Strategy.frmEnterWhatIfVolatilityMessage.GetRowTag(row, 904, 'Ϡ')) as Security;
      if (security == null)
        return;

      if (ActionDispatcher.AreEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(StrategyLegDialog.GetSecuritySymbol(security, 418, 491), null, '̰', 890))
        return;

      // The digit count comes from the symbol's OrdersQuantityDecimalDigits.
      int digits = StrategyLegDialog.GetSecuritySymbol(security, 577, 520).OrdersQuantityDecimalDigits;
      string format = LocalizedTextStore.GetText(15, 1810030271, 5);
      if (digits > 0)
      {
        // One '#' is added per decimal digit, for example three digits add "###"; in .NET custom
        // numeric formats each '#' is an optional digit.
        format = LocalizedTextStore.GetText(3, 1810030416, 2) + new string('#', digits);
      }

      // Invariant culture keeps the same decimal separator whatever the user's locale.
      e.FormattedValue = security.Quantity.ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Colours the quantity text by sign, and only for the unselected style types accepted by the
    /// switch below.
    /// </summary>
    private void grdSecurities_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
    {
      if (e == null)
        return;
      if (VarSettingsControl.GetEventCell(e, 366, 258) == null)
        return;
      if (IxroLio.Strategy.Resources.ctlTrades.GetColumn(VarSettingsControl.GetEventCell(e, 35, 79), 'q', 'N') != colQuantity)
        return;
      if (InputValidator.GetCellStyle(e, 838, '͈') == null)
        return;

      GridRow row = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.GetRow(VarSettingsControl.GetEventCell(e, 112, 28), 'ǝ', 'Ƹ');
      Security security = (row == null ? null : IxroLio.Strategy.Forms.Strategy.frmEnterWhatIfVolatilityMessage.GetRowTag(row, 61, 'U')) as Security;
      if (security == null)
        return;

      // Selected styles keep the grid's own colours.
      switch (IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetStyleType(e, 'Ƽ', 489))
      {
        case StyleType.NotSet:
        case StyleType.Default:
        case StyleType.MouseOver:
        case StyleType.ReadOnly:
        case StyleType.ReadOnlyMouseOver:
        case StyleType.Empty:
        case StyleType.EmptyMouseOver:
          break;
        default:
          return;
      }

      double quantity = IxroLio.Strategy.Properties.Resources.GetSecurityQuantity(security, 756, 709);
      // A quantity treated as zero (for example 0) gets zeroQuantityColor; otherwise 5 takes the
      // positive colour and -2 the negative one.
      if (Math.Abs(quantity) < double.Epsilon)
      {
        e.Style.TextColor = zeroQuantityColor;
        return;
      }

      e.Style.TextColor = quantity > double.Epsilon ? controlSet.PositiveColor : controlSet.NegativeColor;
    }

    /// <summary>
    /// Recounts checked rows across the whole grid whenever a cell in the selection column changes,
    /// then re-enables the buttons to match.
    /// </summary>
    private void grdSecurities_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
    {
      if (!controlSet.HandleChanges)
        return;
      if (e == null)
        return;
      if (VarSettingsControl.GetEventCell(e, 363, 263) == null)
        return;
      if (IxroLio.Strategy.Resources.ctlTrades.GetColumn(VarSettingsControl.GetEventCell(e, 953, 981), 'Ǎ', 'ǲ') != colSelected)
        return;

      int checkedCount = 0;
      foreach (GridElement element in ChainLayoutHelper.GetRows(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 157, 'Ï'), 'ϻ', 'Π'))
      {
        GridRow row = element as GridRow;
        if (row == null)
          continue;

        bool isChecked = false;
        try
        {
          // The bool cast throws when the cell value is null or not a bool; such a row is skipped,
          // and so it counts as unchecked.
          isChecked = (bool)IxroLio.Strategy.Resources.ctlTrades_it.GetCellValue(ResourceHelpers.GetCell(IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.GetCells(row, 412, 'ǂ'), colSelected, 'ϖ', 'ϰ'), '̪', 841);
        }
        catch
        {
          continue;
        }

        if (isChecked)
          checkedCount++;
      }

      // For example, two checked rows with AllowSplit enable all three buttons, one checked row
      // disables only split, and none disables them all.
      ControlDecorator.SetControlState(btnAdd, checkedCount > 0, 823, 843);
      controlSet.CreateButton.Enabled = checkedCount > 0;
      controlSet.SplitButton.Enabled = controlSet.AllowSplit && checkedCount > 1;
    }

    /// <summary>
    /// The selection is gathered while the grid still exists, before the result is set and the form
    /// closes; all three actions return DialogResult.OK, so callers tell them apart through
    /// GetResult.
    /// </summary>
    private void CloseWith(SelectionAction action)
    {
      CollectSelectedSecurities();
      SetResult(action);
      StrategyInputForm.SetDialogResult(this, DialogResult.OK, 858, 791);
      Close();
    }

    /// <summary>
    /// Builds a new set on each call; a checked security disposed since the form opened is left
    /// out, and the HashSet holds each security once.
    /// </summary>
    private void CollectSelectedSecurities()
    {
      HashSet<Security> selected = new HashSet<Security>();
      foreach (GridElement element in ChainLayoutHelper.GetRows(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(grdSecurities, 194, '\u0090'), 'ė', 'Ō'))
      {
        GridRow row = element as GridRow;
        if (row == null)
          continue;

        Security security = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetElementTag(row, 475, 499) as Security;
        if (security == null)
          continue;
        if (SecurityChecks.IsDisposed(security, 135, 175))
          continue;

        bool isChecked = false;
        try
        {
          isChecked = (bool)IxroLio.Strategy.Resources.ctlTrades_it.GetCellValue(ResourceHelpers.GetCell(IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.GetCells(row, 626, 'Ȭ'), colSelected, '˺', '˜'), 'ʨ', 715);
        }
        catch
        {
          continue;
        }

        if (isChecked)
          selected.Add(security);
      }

      SetSelectedSecurities(selected);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls into the fields and into controlSet, then lays them out: the message
    /// label sits in cell (0,0) and the grid in (0,1), both spanning four columns, while add,
    /// create and split sit in row 2, columns 1 to 3. The grid columns are added as selected, name,
    /// quantity, matching the cell order used in the constructor; name and quantity are read-only.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(SecurityPickerForm));
      this.controlSet.Panel = new PanelEx();
      this.tableLayout = new beeTableLayoutPanel();
      this.lblMessage = new Label();
      this.grdSecurities = new beeSuperGrid();
      this.btnAdd = new ButtonX();
      this.controlSet.CreateButton = new ButtonX();
      this.controlSet.SplitButton = new ButtonX();
      this.colSelected = new GridColumn();
      this.controlSet.NameColumn = new GridColumn();
      this.colQuantity = new GridColumn();
      ActionDispatcher.SuspendControlLayout(this.controlSet.Panel, 'ˊ', 'ʰ');
      ActionDispatcher.SuspendControlLayout(this.tableLayout, '1', 'K');
      IxroLio.Strategy.Controls.Equity.ctlEquityChart.SuspendFormLayout(this, 'î', 185);
      // 
      // Panel
      // 
      ChainLayoutHelper.SetCanvasColor(this.controlSet.Panel, Color.Empty, 'þ', 141);
      IxroLio.Strategy.Forms.Strategy.frmEnterWhatIfVolatilityMessage.SetColorSchemeStyle(this.controlSet.Panel, eDotNetBarStyle.StyleManagerControlled, 471, 406);
      PositionImportControl.GetChildControls(this.controlSet.Panel, 364, 'ū').Add(this.tableLayout);
      PositionImportControl.SetDisabledBackColor(this.controlSet.Panel, Color.Empty, 371, 287);
      IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ApplyResources(resources, this.controlSet.Panel, ContextHelpers.DecodeString(null, 2, 327068618), 'ǹ', 388);
      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.SetName(this.controlSet.Panel, ContextHelpers.DecodeString(null, 4, 327068620), 375, 'Ĉ');
      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.SetAlignment(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, '@', 89), StringAlignment.Center, 594, 543);
      SecurityChecks.SetColorSchemePart(IxroLio.Strategy.Classes.ImportPosition.GetBackColor1(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, 'ƚ', 387), '\u0016', '\u007F'), eColorSchemePart.PanelBackground, 'ʓ', 'ʿ');
      PendingOrdersForm.SetItemBorder(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, 'ώ', 983), eBorderType.SingleLine, 'ͤ', '̥');
      SecurityChecks.SetColorSchemePart(IxroLio.Strategy.Resources.ctlTrades_it.GetBorderColor(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, 'Ƌ', 402), 902, 'ϑ'), eColorSchemePart.PanelBorder, 'Ƭ', 'ƀ');
      SecurityChecks.SetColorSchemePart(IxroLio.Strategy.Controls.Views.ctlTrades.GetForeColor(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, 'º', 163), 'ͱ', '̭'), eColorSchemePart.PanelText, 'ͺ', '͖');
      InputValidator.SetGradientAngle(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.GetStyle(this.controlSet.Panel, 'ơ', 440), 90, 181, 182);
      // 
      // tableLayout
      // 
      IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ApplyResources(resources, this.tableLayout, PendingOrdersForm.DecodeString(611512329, 3, 6L, 20), '̷', 842);
      IxroLio.Strategy.Properties.Resources.AddToCell(IxroLio.Strategy.Resources.ctlTrades.GetTableControls(this.tableLayout, 487, 388), this.lblMessage, 0, 0, 847, 'ͪ');
      IxroLio.Strategy.Properties.Resources.AddToCell(IxroLio.Strategy.Resources.ctlTrades.GetTableControls(this.tableLayout, 168, 203), this.grdSecurities, 0, 1, 644, 'ʡ');
      IxroLio.Strategy.Properties.Resources.AddToCell(IxroLio.Strategy.Resources.ctlTrades.GetTableControls(this.tableLayout, 1009, 914), this.btnAdd, 1, 2, 48, '\u0015');
      IxroLio.Strategy.Properties.Resources.AddToCell(IxroLio.Strategy.Resources.ctlTrades.GetTableControls(this.tableLayout, 462, 429), this.controlSet.CreateButton, 2, 2, 707, '˦');
      IxroLio.Strategy.Properties.Resources.AddToCell(IxroLio.Strategy.Resources.ctlTrades.GetTableControls(this.tableLayout, 292, 327), this.controlSet.SplitButton, 3, 2, 91, '~');
      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.SetName(this.tableLayout, PendingOrdersForm.DecodeString(611512328, 2, 0L, 17), 75, '4');
      // 
      // lblMessage
      // 
      IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ApplyResources(resources, this.lblMessage, LocalizedTextStore.GetText(9, 1810029914, 1), 'ˬ', 657);
      IxroLio.Strategy.Resources.ctlGeneral.SetColumnSpan(this.tableLayout, this.lblMessage, 4, 395, 422);
      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.SetName(this.lblMessage, LocalizedTextStore.GetText(3, 1810029916, 7), 128, 'ÿ');
      // 
      // grdSecurities
      // 
      ResourceHelpers.SetColor(this.grdSecurities, IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.GetColor('û', 214), '\u0092', 'Î');
      IxroLio.Strategy.Resources.ctlGeneral.SetColumnSpan(this.tableLayout, this.grdSecurities, 4, 139, 166);
      IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ApplyResources(resources, this.grdSecurities, IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611621, 0, 'Y'), 'ř', 292);
      SecurityChecks.SetExpandButtonType(this.grdSecurities, ExpandButtonType.NotSet, 'õ', '¡');
      IxroLio.Strategy.Properties.Resources.SetText(this.grdSecurities, LocalizedTextStore.GetText(9, 1810030428, 5), 'ɑ', 540);
      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.SetName(this.grdSecurities, IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611623, 2, 'd'), 871, '̘');
      IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetGridOption(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 898, 'ϐ'), false, 'Ð', 199);
      IxroLio.Strategy.Resources.ctlGeneral.SetPanelOption(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 234, '¸'), true, '\u0004', 18);
      IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetGridOption(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 322, 'Đ'), true, 'ț', 514);
      IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetAutoSizeMode(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 119, '%'), ColumnAutoSizeMode.Fill, '\u0094', 156);
      IxroLio.Strategy.Controls.Basket.ctlBasket.SetHeaderSize(IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetColumnHeader(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 1004, 'ξ'), 'ˌ', 722), 40, 176, 'à');
      IxroLio.Strategy.Resources.ctlGeneral.AddColumn(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetColumns(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 936, 'Ϻ'), 844, 863), this.colSelected, 339, 'ŏ');
      IxroLio.Strategy.Resources.ctlGeneral.AddColumn(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetColumns(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 173, 'ÿ'), 405, 390), this.controlSet.NameColumn, 306, 'Į');
      IxroLio.Strategy.Resources.ctlGeneral.AddColumn(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetColumns(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 444, 'Ǯ'), 670, 653), this.colQuantity, 127, 'c');
      IxroLio.Strategy.Resources.ctlStrategyLegs.SetExpandButtonType(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 270, 'Ŝ'), ExpandButtonType.Square, 'ť', 'ŝ');
      IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetFilterLevel(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 92, '\u000E'), FilterLevel.None, 'õ', '¹');
      IxroLio.Strategy.Controls.Views.ctlTrades.SetElementFlag(IxroLio.Strategy.Controls.Views.ctlTrades.GetTitleRow(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 562, 'ɠ'), 'Ů', 345), false, 769, 770);
      ActionDispatcher.SetRowHeight(IxroLio.Strategy.Controls.Views.ctlTrades.GetTitleRow(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 495, 'ƽ'), 'ǔ', 483), 40, 520, 584);
      IxroLio.Strategy.Controls.Views.ctlTrades.SetElementFlag(IxroLio.Strategy.Controls.Views.ctlTrades.GetTitleRow(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 18, '@'), 'Ì', 251), false, 949, 951);
      PendingOrdersForm.SetWatermarkText(IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.GetGroupByRow(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 574, 'ɬ'), 1007, 918), IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611302, 2, '7'), 1002, 899);
      IxroLio.Strategy.Controls.Basket.ctlBasket.SetPanelFlag(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 921, 'ϋ'), false, 'ϻ', 'Ν');
      ResourceHelpers.SetContainerFlag(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 913, 'σ'), true, 'ˠ', 'ʞ');
      LocalizedTextStore.SetPanelValue(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetPrimaryGrid(this.grdSecurities, 972, 'Ξ'), 1, 85, 31);
      this.grdSecurities.PrimaryGrid.RowHeaderWidth = 40;
      this.grdSecurities.PrimaryGrid.ShowCheckBox = false;
      this.grdSecurities.PrimaryGrid.ShowDropShadow = false;
      this.grdSecurities.PrimaryGrid.ShowRowGridIndex = true;
      this.grdSecurities.PrimaryGrid.ShowTreeButton = false;
      // 
      // btnAdd
      // 
      this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(this.btnAdd, IxroLio.Strategy.Properties.Resources.DecodeString(6, 2042502028, 9));
      this.btnAdd.Name = IxroLio.Strategy.Properties.Resources.DecodeString(3, 2042502025, 11);
      this.btnAdd.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // CreateButton
      // 
      this.controlSet.CreateButton.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(this.controlSet.CreateButton, IxroLio.Strategy.Properties.Resources.DecodeString(0, 2042502068, 10));
      this.controlSet.CreateButton.Name = IxroLio.Strategy.Properties.Resources.DecodeString(3, 2042502071, 4);
      this.controlSet.CreateButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // SplitButton
      // 
      this.controlSet.SplitButton.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(this.controlSet.SplitButton, IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611631, 7, '\u0088'));
      this.controlSet.SplitButton.Name = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611627, 3, '\u001B');
      this.controlSet.SplitButton.Style = eDotNetBarStyle.StyleManagerControlled;
      // 
      // colSelected
      // 
      this.colSelected.AutoSizeMode = ColumnAutoSizeMode.Fill;
      this.colSelected.EditorType = typeof(GridCheckBoxXEditControl);
      resources.ApplyResources(this.colSelected, IxroLio.Strategy.Properties.Resources.DecodeString(0, 2042502065, 5));
      this.colSelected.Name = IxroLio.Strategy.Properties.Resources.DecodeString(2, 2042501312, 7);
      // 
      // NameColumn
      // 
      this.controlSet.NameColumn.AllowEdit = false;
      this.controlSet.NameColumn.AutoSizeMode = ColumnAutoSizeMode.AllCellsExceptHeader;
      resources.ApplyResources(this.controlSet.NameColumn, PendingOrdersForm.DecodeString(611512397, 3, 1L, 5));
      this.controlSet.NameColumn.Name = PendingOrdersForm.DecodeString(611512344, 4, 1L, 15);
      this.controlSet.NameColumn.ReadOnly = true;
      // 
      // colQuantity
      // 
      this.colQuantity.AllowEdit = false;
      this.colQuantity.AutoSizeMode = ColumnAutoSizeMode.Fill;
      resources.ApplyResources(this.colQuantity, PendingOrdersForm.DecodeString(611513269, 4, 13L, 22));
      this.colQuantity.Name = ContextHelpers.DecodeString(null, 7, 327067904);
      this.colQuantity.ReadOnly = true;
      // 
      // SecurityPickerForm
      // 
      resources.ApplyResources(this, PendingOrdersForm.DecodeString(611512931, 4, 14L, 1));
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.controlSet.Panel);
      this.DoubleBuffered = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = IxroLio.Strategy.Properties.Resources.DecodeString(7, 2042501330, 14);
      this.controlSet.Panel.ResumeLayout(false);
      this.tableLayout.ResumeLayout(false);
      this.tableLayout.PerformLayout();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each button closes the form through CloseWith with its own action.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      CloseWith(SelectionAction.Add);
    }

    private void btnCreate_Click(object sender, EventArgs e)
    {
      CloseWith(SelectionAction.Create);
    }

    private void btnSplit_Click(object sender, EventArgs e)
    {
      CloseWith(SelectionAction.Split);
    }

    /// <summary>
    /// Runs ctlBasket.Initialize once, before the type is first used.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    static SecurityPickerForm()
    {
      IxroLio.Strategy.Controls.Basket.ctlBasket.Initialize();
    }

    /// <summary>
    /// Returns the tag's column only when code XOR check equals 43, for example code 40 and check
    /// 3; in any other case it returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static GridColumn ResolveColumn<T0>(T0 columnTag, short code, char check) where T0 : GenericColumnTag
    {
      if ((code ^ check) - 43 != 0)
        return null;
      return columnTag.GetColum() as GridColumn;
    }

    /// <summary>
    /// The trade's quantity is set only when code XOR check equals 48; otherwise the call does
    /// nothing.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void SetTradeQuantity<T0>(T0 trade, double quantity, char code, short check) where T0 : Trade
    {
      if ((code ^ check) - 48 == 0)
        trade.SetQuantity(quantity);
    }

    /// <summary>
    /// Returns the result of Extensions.GreatestCommonDivisor when check XOR code equals 68;
    /// otherwise it returns other unchanged.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static double ComputeDivisor(double value, double other, int precision, short code, int check)
    {
      if ((check ^ code) - 68 == 0)
        return calneVo.Extensions.GreatestCommonDivisor(value, other, precision);
      return other;
    }

    /// <summary>
    /// Assigns the text only when the XOR equals 50; a text argument that is not a string becomes
    /// null through the as cast.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void SetRowText<T0, T1>(T0 row, T1 text, int code, char check) where T0 : GridTextRow where T1 : class
    {
      if ((code ^ check) - 50 == 0)
        row.Text = text as string;
    }

    /// <summary>
    /// Returns the axis's MajorTickMark when the XOR equals 13, otherwise null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.DataVisualization.Charting.TickMark GetAxisTickMark<T0>(T0 axis, short code, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
    {
      if ((code ^ check) - 13 != 0)
        return null;
      return axis.MajorTickMark;
    }

    /// <summary>
    /// Returns NumberOfTrades when the XOR equals 78, otherwise the fixed value 4.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static int CountTrades<T0>(T0 trades, char code, char check) where T0 : TradeList
    {
      if ((check ^ code) - 78 == 0)
        return trades.NumberOfTrades;
      return 4;
    }

    /// <summary>
    /// Returns AddSecurity's result when the XOR equals 64; otherwise it adds nothing and still
    /// returns true.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static bool TryAddSecurity<T0, T1>(T1 context, T0 security, char code, char check) where T0 : Security where T1 : StrategyContext
    {
      if ((code ^ check) - 64 == 0)
        return context.AddSecurity(security);
      return true;
    }

    /// <summary>
    /// Shows the task message only when the XOR equals 127; the result is null when that gate fails
    /// or when the returned object is not a Form.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static Form ShowTaskDialog<T0, T1, T2>(T1 text, T0 caption, bool flag, T2 owner, char code, short check) where T0 : class where T1 : class where T2 : IWin32Window
    {
      if ((check ^ code) - 127 != 0)
        return null;
      return beeDialogs.ShowTaskMessage(text as string, caption as string, flag, owner) as Form;
    }

    /// <summary>
    /// Sets TabLayoutType only when the XOR equals 66.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void SetTabLayout<T0>(T0 tabControl, eSuperTabLayoutType layoutType, char code, int check) where T0 : SuperTabControl
    {
      if ((code ^ check) - 66 == 0)
        tabControl.TabLayoutType = layoutType;
    }

    /// <summary>
    /// An XOR of 83 disposes the comparison, 84 prints its payoff, and any other value does
    /// nothing.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void ProcessComparison<T0>(T0 comparison, short code, short check) where T0 : IxroLio.Chain.Controls.ctlComparison
    {
      switch ((code ^ check) - 83)
      {
        case 0:
          comparison.Dispose();
          break;
        case 1:
          comparison.PrintPayoff();
          break;
      }
    }

    /// <summary>
    /// An XOR of 104 cancels changes, 105 edits the selected workflow, 106 moves the designer to
    /// the front, and other values do nothing.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void ApplyWorkflowAction<T0>(T0 workflowList, short code, char check) where T0 : IxroLio.Workflow.Designer.ctlWorkflowList
    {
      switch ((check ^ code) - 104)
      {
        case 0:
          workflowList.CancelChanges();
          break;
        case 1:
          workflowList.EditSelectedWorkflow();
          break;
        case 2:
          workflowList.DesignerMoveToFront();
          break;
      }
    }

    /// <summary>
    /// Assigns the context as the security's Strategy only when the XOR equals 2.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void AssignStrategy<T0, T1>(T1 security, T0 context, char code, char check) where T0 : StrategyContext where T1 : Security
    {
      if ((check ^ code) - 2 == 0)
        security.Strategy = context;
    }

    /// <summary>
    /// Returns OpenFromFile's result when the XOR equals 92, otherwise false.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static bool LoadVolatilitySurface<T0>(T0 surfaceForm, short code, int check) where T0 : beeTheoreticalsUI.Forms.frmVolatilitySurface
    {
      if ((check ^ code) - 92 != 0)
        return false;
      return surfaceForm.OpenFromFile();
    }

    /// <summary>
    /// Sets DisplayMonth only when the XOR equals 111.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void SetDisplayMonth<T0>(T0 calendar, DateTime month, int code, int check) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
    {
      if ((code ^ check) - 111 == 0)
        calendar.DisplayMonth = month;
    }

    /// <summary>
    /// Sets FirstDayOfWeek only when the XOR equals 114.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static void SetFirstDayOfWeek<T0>(T0 calendar, DayOfWeek day, short code, int check) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
    {
      if ((code ^ check) - 114 == 0)
        calendar.FirstDayOfWeek = day;
    }

    /// <summary>
    /// Returns Globals.MainFormInstance as a Form when the XOR equals 13; the result is null when
    /// the gate fails or the instance is not a Form.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static Form GetMainForm(int code, int check)
    {
      if ((code ^ check) - 13 != 0)
        return null;
      return Globals.MainFormInstance as Form;
    }

    /// <summary>
    /// Returns the validating value when the XOR equals 55, otherwise null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static object GetValidatingValue<T0>(T0 args, char code, int check) where T0 : GridCellValidatingEventArgs
    {
      if ((check ^ code) - 55 != 0)
        return null;
      return args.Value;
    }
  }
}
