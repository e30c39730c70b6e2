/*
 * Shows a read-only, two-column grid of account settings taken from a client-details response. The
 * constructor first builds the panel, grid and columns through InitializeComponent. It then turns
 * each non-null field of the response into a row builder, in a fixed order, and hands the list to
 * GridRowBuilder.Populate. A cell tooltip handler then reads each row's Tag back as its builder
 * and shows that builder's Key text, so the grid and the tooltip handler depend on the same
 * builder objects. Disposal releases the component container alongside the base control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
namespace App.SymbolSelection {
    internal sealed class AccountDetailsPanel2 : System.Windows.Forms.UserControl {
        private DevComponents.DotNetBar.SuperGrid.GridColumn mainColumn;
        /// <summary>
        /// Holds the panel, grid, columns and component container. InitializeComponent assigns into
        /// it, so it must exist before that call.
        /// </summary>
        private Checks.ComponentSet ui;
        public AccountDetailsPanel2(SaxoBank.ClientDetailsResponse details) {
            // Created first because InitializeComponent writes ui.Panel, ui.Grid and ui.Column;
            // without it that call would throw a NullReferenceException.
            ui = new Checks.ComponentSet();
            InitializeComponent();
            if (details == null) { return; }
            // One builder per displayed field, in the order added below. Title is the shown label,
            // Value the shown text and Key the tooltip text. A field that is null, or an empty
            // string, gives no row, so the row count varies per account.
            var rows = new List<GridRowBuilder>();
            // "N2" formats with the current culture and two decimals, e.g. 12345.6 shows as
            // "12,345.60" under an English culture.
            if (details.AccountValueProtectionLimit != null) rows.Add(new GridRowBuilder { Title = "Account Value Protection Limit", Value = details.AccountValueProtectionLimit.Value.ToString("N2"), Key = "Amount below which no new short positions are engaged. Expressed in account currency." });
            // Each profile is turned into text and joined with ", ", so two profiles A and B give
            // "A, B". An empty but non-null list still adds a row, with an empty Value.
            if (details.AllowedNettingProfiles != null) { var profiles = new List<string>(); foreach (var profile in details.AllowedNettingProfiles) profiles.Add(profile.ToString()); var profileText = string.Join(", ", profiles); rows.Add(new GridRowBuilder { Title = "Allowed Netting Profiles", Value = profileText, Key = "This read-only property defines which Position Profiles are allowed for use in this account depending on the Contract Type. If the list contains more than one value it means that the user may select his Position Netting Profile. The possible values are: BankTradeUnits (short client position is held in the currency pair long at the bank), CurrencyPair (client position is held in the currency pair long at the bank), GrossTradeUnits (no netting is applied). For spot FX accounts a field <AccountPositionProfile> can be set on client level. This property enables the API to indicate when a client may override the settings via the API." }); }
            // Strings use IsNullOrEmpty, so an empty identifier is treated like a missing one and
            // gets no row.
            if (!string.IsNullOrEmpty(details.ClientID)) {
                rows.Add(new GridRowBuilder { Title = "Client ID", Value = details.ClientID, Key = "ClientId is a unique account identifier, a six digit number (the actual length may vary), that is displayed in places such as the user interface and account statements." });
            }
            if (!string.IsNullOrEmpty(details.ClientKey)) {
                rows.Add(new GridRowBuilder { Title = "Client Key", Value = details.ClientKey, Key = "Internal account key. Unique 22 character." });
            }
            // Nullable enums and numbers show their Value's ToString, i.e. the enum member name or
            // the plain number.
            if (details.CollateralMonitoringMode != null) { rows.Add(new GridRowBuilder { Title = "Collateral Monitoring Mode", Value = details.CollateralMonitoringMode.Value.ToString(), Key = "If options trading is permitted, whether margin calls are monitored based on maintenance margin based on the live market values of the assets on the collateral balance sheet." }); }
            if (details.ContractType != null) { rows.Add(new GridRowBuilder { Title = "Contract Type", Value = details.ContractType.Value.ToString(), Key = "Designation defining the trading contract category for the account." }); }
            if (details.CurrencyDecimals != null) { rows.Add(new GridRowBuilder { Title = "Currency Decimals", Value = details.CurrencyDecimals.Value.ToString(), Key = "Number of decimals to use when displaying monetary amounts in the account currency" }); }
            if (!string.IsNullOrEmpty(details.DefaultAccountID)) {
                rows.Add(new GridRowBuilder { Title = "Default Account ID", Value = details.DefaultAccountID, Key = "FXSpot accounts only A unique set of alphanumeric characters identifying the default account" });
            }
            if (!string.IsNullOrEmpty(details.DefaultAccountKey)) {
                rows.Add(new GridRowBuilder { Title = "Default Account Key", Value = details.DefaultAccountKey, Key = "FXSpot accounts only Unique 22 character key that identifies the default account" });
            }
            if (!string.IsNullOrEmpty(details.DefaultCurrency)) {
                rows.Add(new GridRowBuilder { Title = "Default Currency", Value = details.DefaultCurrency, Key = "FXSpot accounts only" });
            }
            // Nullable booleans are shown as "Yes" or "No" rather than the raw bool.
            if (details.ForceOpenDefaultValue != null) { rows.Add(new GridRowBuilder { Title = "Force Open Default Value", Value = details.ForceOpenDefaultValue.Value ? "Yes" : "No", Key = "This read-only value informs the client side if order placements by default should result in new positions being opened. False in case of e.g. an Allocation client. API clients may choose to not offer the option to opt out of Force Open." }); }
            if (details.IsMarginTradingAllowed != null) { rows.Add(new GridRowBuilder { Title = "Is Margin Trading Allowed", Value = details.IsMarginTradingAllowed.Value ? "Yes" : "No", Key = "FXSpot accounts only" }); }
            if (details.IsVariationMarginEligible != null) { rows.Add(new GridRowBuilder { Title = "Is Variation Margin Eligible", Value = details.IsVariationMarginEligible.Value ? "Yes" : "No", Key = "Is the Account eligible for Variation Margin" }); }
            // Built the same way as the netting profiles: items joined with ", ", and an empty
            // list gives a row with empty text.
            if (details.LegalAssetTypes != null) { var assetTypes = new List<string>(); foreach (var assetType in details.LegalAssetTypes) assetTypes.Add(assetType.ToString()); var assetTypeText = string.Join(", ", assetTypes); rows.Add(new GridRowBuilder { Title = "Legal Asset Types", Value = assetTypeText, Key = "The current AssetType that the account is legally allowed to trade. This will be one or more of the registered AssetTypes" }); }
            if (details.LegalAssetTypesAreIndicative != null) { rows.Add(new GridRowBuilder { Title = "Legal Asset Types Are Indicative", Value = details.LegalAssetTypesAreIndicative.Value ? "Yes" : "No", Key = "The current AssetType that the account is legally allowed to trade. This will be one or more of the registered AssetTypes" }); }
            // ToString on a non-null nullable gives the same text as its Value, so these rows
            // match those that call .Value first.
            if (details.MarginCalculationMethod != null) { rows.Add(new GridRowBuilder { Title = "Margin Calculation Method", Value = details.MarginCalculationMethod.ToString(), Key = "Relevant for accounts of ContractType CfdOnFuturesFxSpot. For CFDOnFutures or FxSpot accounts the margin calculation method for all instruments can be set via this method, ”MarginCalculationMethod . MarginRequirementByPosition”, or ”MarginCalculationMethod.MarginRequirementByPair”. For CFDOnFuturesAndFxSpot accounts the possible values are ”MarginCalculationMethod.CFDOnFutures” and ”MarginCalculationMethod.FxSpot”." }); }
            if (details.MarginMonitoringMode != null) { rows.Add(new GridRowBuilder { Title = "Margin Monitoring Mode", Value = details.MarginMonitoringMode.ToString(), Key = "Whether margin calls are monitored based on per position net maintenance margin or based on gross maintenance margin above supported trading level 5. Note: ”Per position” mode is currently not available for FXSpot accounts. To utilize variation margin, this setting must be set to GrossMaintenanceMargin." }); }
            if (details.MutualFundsCashAmountOrderCurrency != null) { rows.Add(new GridRowBuilder { Title = "Mutual Funds Cash Amount Order Currency", Value = details.MutualFundsCashAmountOrderCurrency.ToString(), Key = "Defines what the field OrderCashAmount relates to when placing orders on mutual funds. Null means that mutual fund orders cannot specify a cash amount." }); }
            if (!string.IsNullOrEmpty(details.Name)) {
                rows.Add(new GridRowBuilder { Title = "Name", Value = details.Name, Key = "Account holder{s} formal name. One or more names comprising surnames and first names." });
            }
            if (details.PositionNettingMethod != null) { rows.Add(new GridRowBuilder { Title = "Position Netting Method", Value = details.PositionNettingMethod.Value.ToString(), Key = "PositionNettingMethod determines how an order affects the position when there is an already open position in the opposite direction. SameAsHoldingMethod means that the position netting method follows the position netting method of the account. SeparateFromExisting means that the executed order amount is converted into a new position in the opposite direction. This means that the amount of the existing position and and the newly created position sum up to the value of the executed order amount (ie. closing a long position leaves the account short by the amount above the closing of the original position). ReduceExisting means that the position in the opposite direction is reduced by the executed order amount, partially closing the original position (unless the order amount is large enough to close it in full). If the order amount is enough to close the position then the residual amount is opened as a position in the opposite direction (ie. if client is long with 100,- and does a sell of 120,-, then the client will afterwards be short with 20,-)." }); }
            if (details.PositionNettingMode != null) { rows.Add(new GridRowBuilder { Title = "Position Netting Mode", Value = details.PositionNettingMode.ToString(), Key = "PositionNettingModel is used to determine how positions are netted when there are existing open positions and a new order is placed. The possible alternatives are: PerPosition - the orders are handled on a per-position-base (default) NetPerInstrument" }); }
            if (details.PositionNettingProfile != null) { rows.Add(new GridRowBuilder { Title = "Position Netting Profile", Value = details.PositionNettingProfile.Value.ToString(), Key = "PositionNettingModel is used to determine how positions are netted when there are existing open positions and a new order is placed. The possible alternatives are: PerPosition - the orders are handled on a per-position-base (default) NetPerInstrument" }); }
            if (details.ReduceExposureOnly != null) { rows.Add(new GridRowBuilder { Title = "Reduce Exposure Only", Value = details.ReduceExposureOnly.Value ? "Yes" : "No", Key = "Is account restricted to closing its position" }); }
            // This flag is shown as "True" or "False", unlike the Yes/No wording of the other
            // booleans.
            if (details.SupportsAccountValueProtectionLimit != null) { rows.Add(new GridRowBuilder { Title = "Supports Account Value Protection Limit", Value = details.SupportsAccountValueProtectionLimit.Value ? "True" : "False", Key = "Indicates whether the concept of Account Value Protection Limits is supported on an account" }); }
            // Copies the control's font, which resource application and font auto-scaling have
            // already set, onto the grid.
            ui.Grid.Font = Font;
            // These helper calls adjust the grid and its primary panel after InitializeComponent's
            // own settings and before rows are added. Their arguments are passed exactly as shown.
            LoginEnvironmentControl.SetExpandButtonType<SuperGridControl>(ui.Grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle, 'Ǚ', 506);
            SaxoBank.Resources.Forms.FrmSymbolSelection.ApplyPanelOption<GridPanel>(ui.Grid.PrimaryGrid, false, 'Ư', 492);
            AccountTabsControl.SetContainerTreeButton<GridContainer>(ui.Grid.PrimaryGrid, true, 694, '˙');
            SaxoBank.Resources.Forms.FrmSymbolSelection.ApplyPanelSetting<GridPanel>(ui.Grid.PrimaryGrid, true, 269, 310);
            ControlUtilities.ApplyTreeLines<GridPanel>(ui.Grid.PrimaryGrid, true, 931, 'β');
            // Repeats the read-only and single-select settings on top of InitializeComponent's, so
            // any row added later cannot be edited.
            ui.Grid.PrimaryGrid.AllowEdit = false;
            ui.Grid.PrimaryGrid.ReadOnly = true;
            ui.Grid.PrimaryGrid.MultiSelect = false;
            ui.Grid.AllowDrop = false;
            // Replaces the resource-supplied empty-grid text, so a response in which every field
            // is null shows a blank grid.
            ui.Grid.PrimaryGrid.NoRowsText = String.Empty;
            // Populate must run before the handler below, which expects each row's Tag to be the
            // builder it came from.
            GridRowBuilder.Populate(rows, ui.Grid.PrimaryGrid);
            // Attached only when a response was given. Cells of other grids or unknown rows are
            // filtered out inside the handler.
            ui.Grid.GetCellToolTip += new System.EventHandler<GridGetCellToolTipEventArgs>(OnGridCellToolTip);
        }
        /// <summary>
        /// Supplies each cell's tooltip from the Key of the builder stored in its row's Tag, giving
        /// a hover description for every field.
        /// </summary>
        private void OnGridCellToolTip(object sender, GridGetCellToolTipEventArgs e) {
            if (e == null) {
                return;
            }
            // Cancelling first means every early return below suppresses the tooltip. Only a fully
            // resolved row turns it back on.
            e.Cancel = true;
            if (e.GridCell == null || e.GridCell.GridRow == null) {
                return;
            }
            // The row is cast to GridElement to reach Tag. A row whose Tag is not a GridRowBuilder
            // gets no tooltip.
            var row = ((GridElement)e.GridCell.GridRow).Tag as GridRowBuilder;
            if (row == null) {
                return;
            }
            e.ToolTip = row.Key;
            // Re-enabled only after ToolTip is set, so the grid never shows an empty tooltip.
            e.Cancel = false;
        }
        protected override void Dispose(bool disposing) {
            // Disposes the component container only on an explicit dispose. The base call then
            // disposes child controls such as the panel and grid.
            if (disposing && ui.Components != null) {
                ui.Components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the panel, grid and two columns, with layout suspended during setup and resumed
        /// without an immediate layout pass. Captions, names and texts come from the resource
        /// manager. The grid sits inside the panel and the panel inside this control, with
        /// read-only, single-select editing and no filtering. The first column fills the remaining
        /// width, while the second sizes to its cells. Row headers show one-based indexes because
        /// RowHeaderIndexOffset is 1.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(AccountDetailsPanel2));
            ui.Panel = new PanelEx();
            ui.Grid = new beeUI.beeSuperGrid();
            mainColumn = new GridColumn();
            ui.Column = new GridColumn();
            ui.Panel.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(ui.Panel, ControlUtilities.DecodeText(5, 1392412966, null));
            ui.Panel.CanvasColor = System.Drawing.Color.Empty;
            ui.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ui.Panel.Controls.Add(ui.Grid);
            ui.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            ui.Panel.Name = ControlUtilities.DecodeText(7, 1392412964, null);
            ui.Panel.Style.Alignment = StringAlignment.Center;
            ui.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ui.Panel.Style.Border = eBorderType.SingleLine;
            ui.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ui.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ui.Panel.Style.GradientAngle = 90;
            resources.ApplyResources(ui.Grid, ArgumentChecks.DecodeString(null, 1832066024, 6, null));
            LoginEnvironmentControl.SetExpandButtonType<SuperGridControl>(ui.Grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, 'ƚ', 441);
            ui.Grid.LicenseKey = ArgumentChecks.DecodeString(null, 1832066025, 3, null);
            ui.Grid.Name = ArgumentChecks.DecodeString(null, 1832066028, 2, null);
            SaxoBank.Resources.Forms.FrmSymbolSelection.ApplyPanelOption<GridPanel>(ui.Grid.PrimaryGrid, false, 'ţ', 295);
            ArgumentChecks.ApplyPanelFlag<GridPanel>(ui.Grid.PrimaryGrid, true, 866, 875);
            AccountDetailsPanel.ConfigureGridPanel<GridPanel>(ui.Grid.PrimaryGrid, true, '͇', 788);
            ui.Grid.PrimaryGrid.Caption.Text = resources.GetString(ArgumentHelper.DecodeString(970213204, null, 1, 29));
            ui.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            Checks.SetColumnHeaderSize<GridColumnHeader>(ui.Grid.PrimaryGrid.ColumnHeader, 40, 908, 'ζ');
            ui.Grid.PrimaryGrid.Columns.Add(mainColumn);
            ui.Grid.PrimaryGrid.Columns.Add(ui.Column);
            ui.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            ui.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            CompressionConfigurator.SetElementFlag<GridElement>(ui.Grid.PrimaryGrid.Footer, false, 'ǡ', 'ǩ');
            ui.Grid.PrimaryGrid.Footer.RowHeight = 40;
            ui.Grid.PrimaryGrid.Footer.Text = resources.GetString(AccountDetailsPanel.DecodeString(17, typeof(Checks), 213689617, 5));
            ui.Grid.PrimaryGrid.Footer.Visible = false;
            ui.Grid.PrimaryGrid.GroupByRow.Text = resources.GetString(GridRowBuilder.DecodeString(1287552176, 8, '\u008C'));
            ui.Grid.PrimaryGrid.GroupByRow.WatermarkText = GridRowBuilder.DecodeString(1287552206, 7, 'ð');
            ui.Grid.PrimaryGrid.Header.Text = resources.GetString(ControlUtilities.DecodeTextCached(4, null, 498818876));
            ui.Grid.PrimaryGrid.MultiSelect = false;
            ui.Grid.PrimaryGrid.NoRowsText = resources.GetString(WaitForm.DecodeCachedName(1220343531, 0, 15));
            ui.Grid.PrimaryGrid.NullString = resources.GetString(SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeString(0, 2082453543, 19));
            ui.Grid.PrimaryGrid.ReadOnly = true;
            ui.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            ui.Grid.PrimaryGrid.RowHeaderWidth = 40;
            ui.Grid.PrimaryGrid.ShowCheckBox = false;
            ui.Grid.PrimaryGrid.ShowDropShadow = false;
            ui.Grid.PrimaryGrid.ShowRowGridIndex = true;
            ui.Grid.PrimaryGrid.ShowTreeButton = false;
            ui.Grid.PrimaryGrid.Title.Text = resources.GetString(AccountDetailsPanel.DecodeString(7, typeof(SaxoBank.SaxoBank.AccountMarker), 213689851, 0));
            mainColumn.AllowEdit = false;
            mainColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(mainColumn, WaitForm.DecodeCachedName(1220343267, 7, 1));
            mainColumn.Name = ArgumentChecks.DecodeName(28817435, 0, 'Å', null);
            mainColumn.ReadOnly = true;
            ui.Column.AllowEdit = false;
            ui.Column.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            resources.ApplyResources(ui.Column, ControlUtilities.DecodeText(5, 1392412975, null));
            ui.Column.Name = ControlUtilities.DecodeText(1, 1392412985, null);
            ui.Column.ReadOnly = true;
            resources.ApplyResources(this, ArgumentHelper.DecodeString(970212659, null, 8, 8));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ui.Panel);
            DoubleBuffered = true;
            Name = WaitForm.DecodeCachedText(234861904, 'T', 7, 12);
            ui.Panel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
