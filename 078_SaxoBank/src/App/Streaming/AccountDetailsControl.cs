/*
 * Turns one AccountDetails object into a read-only, two-column SuperGrid of label and value rows,
 * each with its own tooltip. The constructor first builds the controls through
 * InitializeComponent. It then walks the account's properties in a fixed order, adds a
 * BenchmarkRow for each one that holds a value, and hands the list to BenchmarkRow.Populate. After
 * that it subscribes OnGetCellToolTip, which reads the tooltip from the BenchmarkRow found in the
 * hovered row's Tag. formComponents holds the two grid columns and a component container that
 * Dispose releases.
 */
namespace App.Streaming;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

/// <summary>
/// Shows the details of an account in a read-only grid.
/// </summary>
internal sealed partial class AccountDetailsControl : UserControl
{
    /// <summary>
    /// Bordered panel that hosts the grid; InitializeComponent adds it as this control's child.
    /// </summary>
    private PanelEx borderPanel;
    /// <summary>
    /// Grid that shows the rows; its PrimaryGrid is configured twice, first by InitializeComponent
    /// and then by the constructor.
    /// </summary>
    private beeUI.beeSuperGrid detailGrid;
    /// <summary>
    /// Holds the two column objects and the container disposed in Dispose; it must exist before
    /// InitializeComponent runs.
    /// </summary>
    private TradeRecord.FormComponents formComponents;

    /// <summary>
    /// Static constructor: it runs once, before the first instance is built, so the resolver
    /// registration comes before any constructor call.
    /// </summary>
    static AccountDetailsControl()
    {
        TradeRecord.RegisterResourceResolver();
    }

    /// <summary>
    /// A null account gives an empty grid with only the designer settings; otherwise one row is
    /// added per populated property, in the order of the checks below.
    /// </summary>
    public AccountDetailsControl(AccountDetails c)
    {
        // InitializeComponent assigns FirstColumn and SecondColumn on this object, so creating it
        // any later would throw a NullReferenceException there.
        formComponents = new TradeRecord.FormComponents();
        InitializeComponent();

        // Returning here also skips the grid overrides, the Populate call and the tooltip
        // subscription below, so an empty control never raises OnGetCellToolTip.
        if (c == null)
        {
            return;
        }

        // Row order in this list is the display order, because Populate receives the list as
        // built.
        var rows = new List<BenchmarkRow>();

        // String properties are skipped when null or empty, so an empty AccountGroupKey adds no
        // row at all.
        if (!string.IsNullOrEmpty(c.AccountGroupKey))
        {
            rows.Add(new BenchmarkRow
            {
                Label = DocumentRecord.DecodeString(151594222, null, 7),
                Value = c.AccountGroupKey,
                ToolTip = JsonRestSerializer.LookupCachedString(1039701205, null, 8)
            });
        }

        if (!string.IsNullOrEmpty(c.AccountGroupName))
        {
            rows.Add(new BenchmarkRow
            {
                Label = DocumentRecord.DecodeString(151594224, null, 5),
                Value = c.AccountGroupName,
                ToolTip = JsonRestSerializer.LookupCachedString(1039700758, null, 7)
            });
        }

        if (!string.IsNullOrEmpty(c.AccountID))
        {
            rows.Add(new BenchmarkRow
            {
                Label = DocumentRecord.DecodeString(151594184, null, 8),
                Value = c.AccountID,
                ToolTip = JsonRestSerializer.LookupCachedString(1039700770, null, 6)
            });
        }

        if (!string.IsNullOrEmpty(c.AccountKey))
        {
            rows.Add(new BenchmarkRow
            {
                Label = DocumentRecord.DecodeString(151594193, null, 6),
                Value = c.AccountKey,
                ToolTip = JsonRestSerializer.LookupCachedString(1039700863, null, 5)
            });
        }

        // Nullable enum values are shown through their ToString, so the grid shows the member
        // name, or the number if the value matches no member.
        if (c.AccountSubType != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(7, 19, 985542724, 7),
                Value = c.AccountSubType.Value.ToString(),
                ToolTip = JsonRestSerializer.LookupCachedString(1039700887, null, 6)
            });
        }

        if (c.AccountType != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(19, 23, 985542741, 3),
                Value = c.AccountType.Value.ToString(),
                ToolTip = JsonRestSerializer.LookupCachedString(1039700874, null, 5)
            });
        }

        if (c.AccountValueProtectionLimit != null)
        {
            // The limit is formatted with a resolved format string and culture rather than the
            // thread's current culture.
            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(29, 22, 985543423, 4),
                Value = c.AccountValueProtectionLimit.Value.ToString(
                    PayloadAttribute.DecodeString(null, 1173309162, 7),
                    MarginOverviewPanel.ResolveCulture('Ȓ', 'ɐ')),
                ToolTip = DocumentRecord.DecodeString(151593767, null, 2)
            });
        }

        // Boolean flags become one of two resolved texts, chosen by the flag's value; a null flag
        // adds no row.
        if (c.Active != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = JsonRestSerializer.LookupCachedName(1906111136, 7, null),
                Value = c.Active.Value ? JsonRestSerializer.LookupCachedString(1039701335, null, 6) : JsonRestSerializer.LookupCachedString(1039701293, null, 1),
                ToolTip = ComboBoxHelper.DecodeString(null, 1, 1590166541)
            });
        }

        if (c.AutoTradingInvestmentID != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AppHelpers.ResolveText(null, 595813692, 1, null),
                Value = c.AutoTradingInvestmentID.Value.ToString(),
                ToolTip = StreamingClient.DecodeString(null, typeof(BalanceDetails), 377742681, 2)
            });
        }

        if (c.BenchmarkInstrument != null)
        {
            // This row carries a nested panel for the benchmark instrument instead of a Value and
            // sets no ToolTip here, so its tooltip is whatever BenchmarkRow holds by default.
            rows.Add(new BenchmarkRow
            {
                BenchmarkPanel = new BenchmarkInstrumentGridPanel(c.BenchmarkInstrument, AppHelpers.ResolveText(null, 595813726, 4, null)),
                Label = AppHelpers.ResolveText(null, 595813724, 6, null)
            });
        }

        if (c.CanUseCashPositionsAsMarginCollateral != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = ComboBoxHelper.DecodeString(null, 7, 1590167508),
                Value = c.CanUseCashPositionsAsMarginCollateral.Value ? JsonRestSerializer.LookupCachedString(1039701334, null, 7) : JsonRestSerializer.LookupCachedString(1039701293, null, 1),
                ToolTip = DocumentRecord.DecodeString(151593958, null, 4)
            });
        }

        if (c.CfdBorrowingCostsActive != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = JsonRestSerializer.LookupCachedName(1906111149, 3, null),
                Value = c.CfdBorrowingCostsActive.Value ? JsonRestSerializer.LookupCachedString(1039701335, null, 6) : JsonRestSerializer.LookupCachedString(1039701289, null, 5),
                ToolTip = ComboBoxHelper.DecodeString(null, 7, 1590167530)
            });
        }

        if (!string.IsNullOrEmpty(c.ClientID))
        {
            rows.Add(new BenchmarkRow
            {
                Label = JsonRestSerializer.LookupCachedString(1039701994, null, 5),
                Value = c.ClientID,
                ToolTip = ComboBoxHelper.DecodeString(null, 2, 1590167470)
            });
        }

        if (!string.IsNullOrEmpty(c.ClientKey))
        {
            rows.Add(new BenchmarkRow
            {
                Label = StreamingClient.DecodeString(null, typeof(PreCheckOrderRequestBody), 377743100, 0),
                Value = c.ClientKey,
                ToolTip = ComboBoxHelper.DecodeString(null, 6, 1590167417)
            });
        }

        if (c.CreationDate != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AppHelpers.ResolveText(null, 595813705, 8, null),
                Value = c.CreationDate.Value.ToString(NotBookedDetailPanel.DecodeString(null, 3, 3, 226539716)),
                ToolTip = DocumentRecord.DecodeString(151593576, null, 7)
            });
        }

        if (!string.IsNullOrEmpty(c.Currency))
        {
            rows.Add(new BenchmarkRow
            {
                Label = AppHelpers.ResolveLabel(199654597, null, 4),
                Value = c.Currency,
                ToolTip = DocumentRecord.DecodeString(151593565, null, 2)
            });
        }

        if (c.CurrencyDecimals != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AppHelpers.ResolveLabel(199654730, null, 2),
                Value = c.CurrencyDecimals.Value.ToString(),
                ToolTip = JsonRestSerializer.LookupCachedString(1039701510, null, 2)
            });
        }

        if (c.DirectMarketAccess != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = JsonRestSerializer.LookupCachedString(1039700896, null, 1),
                Value = c.DirectMarketAccess.Value ? JsonRestSerializer.LookupCachedString(1039701331, null, 2) : JsonRestSerializer.LookupCachedString(1039701295, null, 3),
                ToolTip = StreamingClient.DecodeString(null, typeof(ResourceAnchor), 377743073, 8)
            });
        }

        // The property pattern adds a row only for a non-null array with at least one element, so
        // an empty array shows nothing.
        if (c.DirectMarketExchangesIds is { Length: > 0 })
        {
            rows.Add(new BenchmarkRow
            {
                Label = NotBookedDetailPanel.DecodeString(null, 6, 28, 226539755),
                Value = string.Join(
                    DocumentRecord.DecodeString(151594965, null, 6),
                    c.DirectMarketExchangesIds),
                ToolTip = StreamingClient.DecodeString(null, typeof(IpoDetails), 377742909, 7)
            });
        }

        if (!string.IsNullOrEmpty(c.DisplayName))
        {
            rows.Add(new BenchmarkRow
            {
                Label = NotBookedDetailPanel.DecodeString(null, 5, 2, 226539660),
                Value = c.DisplayName,
                ToolTip = StreamingClient.DecodeString(null, typeof(TradingStatus), 377742946, 0)
            });
        }

        if (c.IndividualMargining != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = PayloadAttribute.DecodeString(null, 1173309199, 4),
                Value = c.IndividualMargining.Value ? JsonRestSerializer.LookupCachedString(1039701334, null, 7) : JsonRestSerializer.LookupCachedString(1039701291, null, 7),
                ToolTip = JsonRestSerializer.LookupCachedString(1039700954, null, 2)
            });
        }

        if (c.IsCurrencyConversionAtSettlementTime != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(26, 20, 985542752, 1),
                Value = c.IsCurrencyConversionAtSettlementTime.Value ? JsonRestSerializer.LookupCachedString(1039701330, null, 3) : JsonRestSerializer.LookupCachedString(1039701294, null, 2),
                ToolTip = PayloadAttribute.DecodeString(null, 1173309206, 6)
            });
        }

        if (c.IsMarginTradingAllowed != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = NotBookedDetailPanel.DecodeString(null, 6, 4, 226540390),
                Value = c.IsMarginTradingAllowed.Value ? JsonRestSerializer.LookupCachedString(1039701330, null, 3) : JsonRestSerializer.LookupCachedString(1039701294, null, 2),
                ToolTip = AccountSelector.DecodeString(10, 23, 985542967, 0)
            });
        }

        if (c.IsShareable != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = DocumentRecord.DecodeString(151593647, null, 7),
                Value = c.IsShareable.Value ? JsonRestSerializer.LookupCachedString(1039701330, null, 3) : JsonRestSerializer.LookupCachedString(1039701293, null, 1),
                ToolTip = NotBookedDetailPanel.DecodeString(null, 5, 23, 226539677)
            });
        }

        if (c.IsTrialAccount != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = ComboBoxHelper.DecodeString(null, 5, 1590167302),
                Value = c.IsTrialAccount.Value ? JsonRestSerializer.LookupCachedString(1039701330, null, 3) : JsonRestSerializer.LookupCachedString(1039701289, null, 5),
                ToolTip = DocumentRecord.DecodeString(151593649, null, 8)
            });
        }

        // Asset types are turned into strings one at a time and then joined, so two types give
        // both names separated by the resolved separator.
        if (c.LegalAssetTypes is { Length: > 0 })
        {
            var assetTypes = new List<string>();

            foreach (AssetType assetType in c.LegalAssetTypes)
            {
                assetTypes.Add(assetType.ToString());
            }

            string legalAssetTypes = string.Join(
                DocumentRecord.DecodeString(151594964, null, 7),
                assetTypes);

            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(27, 28, 985543029, 1),
                Value = legalAssetTypes,
                ToolTip = StreamingClient.DecodeString(null, typeof(InstrumentPriceDetails), 377742919, 4)
            });
        }

        if (c.ManagementType != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = PayloadAttribute.DecodeString(null, 1173308526, 5),
                Value = c.ManagementType.Value.ToString(),
                ToolTip = StreamingClient.DecodeString(null, typeof(InstrumentSearchWindow.SearchCriteria), 377743249, 5)
            });
        }

        if (c.MarginCalculationMethod != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = JsonRestSerializer.LookupCachedName(1906111030, 2, null),
                Value = c.MarginCalculationMethod.Value.ToString(),
                ToolTip = PayloadAttribute.DecodeString(null, 1173309284, 8)
            });
        }

        if (c.MarginLendingEnabled != null)
        {
            // Unlike the other flags, this value is shown through its own ToString, not through a
            // resolved pair of texts.
            rows.Add(new BenchmarkRow
            {
                Label = PayloadAttribute.DecodeString(null, 1173308535, 2),
                Value = c.MarginLendingEnabled.Value.ToString(),
                ToolTip = PayloadAttribute.DecodeString(null, 1173308532, 1)
            });
        }

        // Sharing entries are joined the same way as the exchange IDs, and only when the array
        // holds at least one element.
        if (c.Sharing is { Length: > 0 })
        {
            rows.Add(new BenchmarkRow
            {
                Label = NotBookedDetailPanel.DecodeString(null, 4, 21, 226539814),
                Value = string.Join(
                    DocumentRecord.DecodeString(151594971, null, 8),
                    c.Sharing),
                ToolTip = StreamingClient.DecodeString(null, typeof(GetAllLanguagesResponse), 377743344, 0)
            });
        }

        if (c.SupportsAccountValueProtectionLimit != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = ComboBoxHelper.DecodeString(null, 2, 1590166616),
                Value = c.SupportsAccountValueProtectionLimit.Value ? JsonRestSerializer.LookupCachedString(1039701333, null, 4) : JsonRestSerializer.LookupCachedString(1039701291, null, 7),
                ToolTip = JsonRestSerializer.LookupCachedString(1039700554, null, 4)
            });
        }

        if (c.UseCashPositionsAsMarginCollateral != null)
        {
            rows.Add(new BenchmarkRow
            {
                Label = AccountSelector.DecodeString(14, 23, 985542794, 6),
                Value = c.UseCashPositionsAsMarginCollateral.Value ? JsonRestSerializer.LookupCachedString(1039701337, null, 8) : JsonRestSerializer.LookupCachedString(1039701290, null, 6),
                ToolTip = PayloadAttribute.DecodeString(null, 1173308506, 6)
            });
        }

        // Copies the control's font onto the grid so the rows match the surrounding UI.
        detailGrid.Font = Font;
        AccountDetailsPanel.SetExpandButtonType(detailGrid, ExpandButtonType.Circle, 65, 100);
        detailGrid.PrimaryGrid.ShowRowHeaders = false;
        // These tree settings override the ShowTreeButton = false set in InitializeComponent, so
        // expandable rows such as the benchmark panel get buttons.
        detailGrid.PrimaryGrid.ShowTreeButton = true;
        detailGrid.PrimaryGrid.ShowTreeButtons = true;
        detailGrid.PrimaryGrid.ShowTreeLines = true;
        // Editing is turned off both here and in the designer settings, which keeps the grid
        // display-only.
        detailGrid.PrimaryGrid.AllowEdit = false;
        detailGrid.PrimaryGrid.ReadOnly = true;
        detailGrid.PrimaryGrid.MultiSelect = false;
        detailGrid.AllowDrop = false;
        // Replaces the designer's empty-grid text with a resolved label; it only shows when the
        // list above ends up empty.
        detailGrid.PrimaryGrid.NoRowsText = AppHelpers.ResolveLabel(199654624, null, 6);

        // Populate runs after the grid options are set, so the rows it creates are built under the
        // final settings.
        BenchmarkRow.Populate(rows, detailGrid.PrimaryGrid);

        // The handler is attached last, after the rows exist, and only on this non-null path.
        detailGrid.GetCellToolTip += OnGetCellToolTip;
    }

    /// <summary>
    /// Gives each cell its row's ToolTip, so the label and value cells of one row show the same
    /// text.
    /// </summary>
    private void OnGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
    {
        if (e == null)
        {
            return;
        }

        // Cancelling first means every early return below suppresses the tooltip; it is only
        // re-enabled once a row's text has been found.
        e.Cancel = true;

        // Cells outside a data row, such as header cells, have no GridRow and so get no tooltip.
        if (e.GridCell == null ||
            e.GridCell.GridRow == null)
        {
            return;
        }

        // Only rows tagged with a BenchmarkRow can show a tooltip; any other Tag, or none, leaves
        // it cancelled.
        if (e.GridCell.GridRow.Tag is not BenchmarkRow row)
        {
            return;
        }

        // A null ToolTip on the row is passed through unchanged to the grid.
        e.ToolTip = row.ToolTip;
        e.Cancel = false;
    }

    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose, not on the finalizer path,
        // while base.Dispose runs in both cases.
        if (disposing)
        {
            // The container may be null if no components were ever added to it, hence the check
            // before disposing.
            if (formComponents.Container != null)
            {
                formComponents.Container.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the bordered panel, the grid and its two read-only columns inside one SuspendLayout
    /// and ResumeLayout(false) pair, so layout is not recalculated after each property is set.
    /// Resources come from the resource set of AccountDetailsPanel, not from this type's own. The
    /// first column fills the width left over and the second sizes to its cells, so values keep
    /// their full width. It depends on formComponents already being set, and several of its grid
    /// settings are later replaced by the constructor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountDetailsPanel));
        borderPanel = new PanelEx();
        detailGrid = new beeUI.beeSuperGrid();
        formComponents.FirstColumn = new GridColumn();
        formComponents.SecondColumn = new GridColumn();

        borderPanel.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(borderPanel, ComboBoxHelper.DecodeString(null, 7, 1590166854));

        //
        // borderPanel
        //
        borderPanel.CanvasColor = Color.Empty;
        borderPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        borderPanel.Controls.Add(detailGrid);
        borderPanel.DisabledBackColor = Color.Empty;
        borderPanel.Name = ComboBoxHelper.DecodeString(null, 2, 1590166851);
        borderPanel.Style.Alignment = StringAlignment.Center;
        borderPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        borderPanel.Style.Border = eBorderType.SingleLine;
        borderPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        borderPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        borderPanel.Style.GradientAngle = 90;

        //
        // detailGrid
        //
        resources.ApplyResources(detailGrid, JsonRestSerializer.LookupCachedName(1906111307, 2, null));
        AccountDetailsPanel.SetExpandButtonType(detailGrid, ExpandButtonType.NotSet, 461, 488);
        detailGrid.LicenseKey = AccountSelector.DecodeString(6, 31, 985543151, 8);
        detailGrid.Name = JsonRestSerializer.LookupCachedName(1906111309, 4, null);
        GridPanelConfigurator.SetEditOptions(detailGrid.PrimaryGrid, false, 506, 424);
        GridPanelConfigurator.SetEditOptions(detailGrid.PrimaryGrid, true, 699, 744);
        global::SaxoBank.Resources.Forms.FrmSymbolSelection.ConfigureRowSelection(detailGrid.PrimaryGrid, true, 868, 860);
        detailGrid.PrimaryGrid.Caption.Text = resources.GetString(JsonRestSerializer.LookupCachedName(1906111187, 3, null));
        detailGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        detailGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
        detailGrid.PrimaryGrid.Columns.Add(formComponents.FirstColumn);
        detailGrid.PrimaryGrid.Columns.Add(formComponents.SecondColumn);
        detailGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
        detailGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
        detailGrid.PrimaryGrid.Footer.AllowSelection = false;
        detailGrid.PrimaryGrid.Footer.RowHeight = 40;
        detailGrid.PrimaryGrid.Footer.Text = resources.GetString(AppHelpers.ResolveText(null, 595813663, 4, null));
        detailGrid.PrimaryGrid.Footer.Visible = false;
        detailGrid.PrimaryGrid.GroupByRow.Text = resources.GetString(JsonRestSerializer.LookupCachedName(1906111170, 2, null));
        detailGrid.PrimaryGrid.GroupByRow.WatermarkText = JsonRestSerializer.LookupCachedName(1906111221, 2, null);
        detailGrid.PrimaryGrid.Header.Text = resources.GetString(ComboBoxHelper.DecodeString(null, 4, 1590166644));
        detailGrid.PrimaryGrid.MultiSelect = false;
        detailGrid.PrimaryGrid.NoRowsText = resources.GetString(JsonRestSerializer.LookupCachedName(1906111304, 5, null));
        detailGrid.PrimaryGrid.NullString = resources.GetString(StreamingClient.DecodeString(null, typeof(StreamingClient.QuoteSubscription), 377743164, 4));
        detailGrid.PrimaryGrid.ReadOnly = true;
        detailGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
        detailGrid.PrimaryGrid.RowHeaderWidth = 40;
        detailGrid.PrimaryGrid.ShowCheckBox = false;
        detailGrid.PrimaryGrid.ShowDropShadow = false;
        detailGrid.PrimaryGrid.ShowRowGridIndex = true;
        detailGrid.PrimaryGrid.ShowTreeButton = false;
        detailGrid.PrimaryGrid.Title.Text = resources.GetString(AppHelpers.ResolveText(null, 595813647, 3, null));

        //
        // first column
        //
        formComponents.FirstColumn.AllowEdit = false;
        formComponents.FirstColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
        resources.ApplyResources(formComponents.FirstColumn, DocumentRecord.DecodeString(151594009, null, 4));
        formComponents.FirstColumn.Name = NotBookedDetailPanel.DecodeString(null, 5, 23, 226540377);
        formComponents.FirstColumn.ReadOnly = true;

        //
        // second column
        //
        formComponents.SecondColumn.AllowEdit = false;
        formComponents.SecondColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
        resources.ApplyResources(formComponents.SecondColumn, AccountSelector.DecodeString(21, 22, 985543409, 6));
        formComponents.SecondColumn.Name = AccountSelector.DecodeString(10, 17, 985543392, 0);
        formComponents.SecondColumn.ReadOnly = true;

        //
        // AccountDetailsControl
        //
        resources.ApplyResources(this, AppHelpers.ResolveLabel(199654771, null, 4));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(borderPanel);
        this.DoubleBuffered = true;
        this.Name = PayloadAttribute.DecodeString(null, 1173308437, 2);
        borderPanel.ResumeLayout(false);

        this.ResumeLayout(false);
    }
}
