/*
 * Shows one account's details as a read-only, two-column grid with one row per field that has a
 * value. The constructor checks each property of the details object in a fixed order and adds a
 * row builder only when the value is present: non-empty strings, non-null nullables and non-empty
 * arrays. The builders are then handed to GridRowBuilder.Populate, which fills the grid. A tooltip
 * handler shows each row's Key when the pointer rests on a cell. Dispose releases the component
 * holder's container before the base control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;
using SaxoBank.Resources.Controls.AccountDetails;
using beeUI;

namespace App.SymbolSelection
{
	/// <summary>
	/// User control hosting a panel with a grid; its whole content is fixed at construction time
	/// from one AccountDetails instance.
	/// </summary>
	internal sealed class AccountDetailsControl : UserControl
	{
		/// <summary>
		/// Builds the rows from the given details and configures the grid; later changes to the
		/// details object are not reflected.
		/// </summary>
		public AccountDetailsControl(AccountDetails details)
		{
			// Must run before InitializeComponent, which assigns componentHolder.ItemColumn;
			// without it that assignment would throw a NullReferenceException.
			componentHolder = new BenchmarkInstrumentPanel.ComponentHolder();
			InitializeComponent();
			
			// With null details the control keeps only the designer setup: the grid is not
			// populated and the tooltip handler is never attached.
			if (details == null) return;
			
			// Rows appear in the order they are added below, since Populate receives this list as
			// is.
			List<GridRowBuilder> elements = new List<GridRowBuilder>();
			
			// String fields are skipped when null or empty, so a blank value never produces an
			// empty row.
			if (!String.IsNullOrEmpty(details.AccountGroupKey)) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentHelper.DecodeString(970213338, null, 6, 26), Value = details.AccountGroupKey, Key = ArgumentChecks.DecodeString(null, 1832065641, 2, null)});
			}

			if (!String.IsNullOrEmpty(details.AccountGroupName))
			{
				elements.Add(new GridRowBuilder {Title = ArgumentHelper.DecodeString(970213362, null, 2, 24), Value = details.AccountGroupName, Key = ArgumentChecks.DecodeString(null, 1832066467, 4, null)});
			}

			if (!String.IsNullOrEmpty(details.AccountID))
			{
				elements.Add(new GridRowBuilder {Title = ArgumentHelper.DecodeString(970213349, null, 2, 17), Value = details.AccountID, Key = ArgumentChecks.DecodeString(null, 1832066515, 3, null)});
			}

			if (!String.IsNullOrEmpty(details.AccountKey))
			{
				elements.Add(new GridRowBuilder {Title = ArgumentHelper.DecodeString(970211344, null, 2, 30), Value = details.AccountKey, Key = ArgumentChecks.DecodeString(null, 1832066309, 7, null)});
			}

			// Nullable fields are skipped only when null; present values are rendered with
			// ToString, so enums show their member name.
			if (details.AccountSubType != null) 
			{
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(5, 1392413685, null), Value = details.AccountSubType.ToString(), Key = ArgumentChecks.DecodeString(null, 1832066336, 7, null)});
			}

			if (details.AccountType != null) 
			{
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(2, 1392413669, null), Value = details.AccountType.ToString(), Key = ArgumentChecks.DecodeString(null, 1832066361, 0, null)});
			}

			if (details.AccountValueProtectionLimit != null) 
			{
				// Formatted with the invariant culture, so the decimal separator does not depend
				// on the user's regional settings.
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(8, 1392413403, null), Value = details.AccountValueProtectionLimit.Value.ToString(WaitForm.DecodeCachedText(234861714, '5', 2, 0), CultureInfo.InvariantCulture), Key = ArgumentHelper.DecodeString(970211332, null, 4, 1)});
			}

			if (details.Active != null)
			{
				// Boolean flags are rendered as one of two resolved text values rather than the
				// raw True or False.
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedName(1220343500, 2, 15), Value = details.Active.Value ? ArgumentChecks.DecodeString(null, 1832065978, 4, null) : ArgumentChecks.DecodeString(null, 1832065973, 6, null), Key = CtlAccountBalance.DecodeString(5, 2082453567, 17)});
			}

			if (details.AutoTradingInvestmentID != null)
			{
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeTextCached(1, null, 498818856), Value = details.AutoTradingInvestmentID.Value.ToString(), Key = AccountDetailsPanel.DecodeString(17, typeof(BondType), 213689960, 8)});
			}

			if (details.BenchmarkInstrument != null)
			{
				// This row carries a nested panel instead of a text value and sets no Key, so its
				// tooltip text is null.
				elements.Add(new GridRowBuilder {Panel = new BenchmarkInstrumentPanel(details.BenchmarkInstrument, ControlUtilities.DecodeTextCached(0, null, 498818830)), Title = ControlUtilities.DecodeTextCached(2, null, 498818828)});
			}

			if (details.CanUseCashPositionsAsMarginCollateral != null) 
			{
				elements.Add(new GridRowBuilder {Title = CtlAccountBalance.DecodeString(2, 2082453609, 16), Value = details.CanUseCashPositionsAsMarginCollateral.Value ? ArgumentChecks.DecodeString(null, 1832065977, 7, null) : ArgumentChecks.DecodeString(null, 1832065971, 0, null), Key = ArgumentHelper.DecodeString(970211521, null, 8, 10)});
			}

			if (details.CfdBorrowingCostsActive != null) 
			{
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedName(1220343488, 7, 10), Value = details.CfdBorrowingCostsActive.Value ? ArgumentChecks.DecodeString(null, 1832065974, 8, null) : ArgumentChecks.DecodeString(null, 1832065970, 1, null), Key = CtlAccountBalance.DecodeString(2, 2082454431, 0)});
			}

			if (!String.IsNullOrEmpty(details.ClientID)) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeString(null, 1832065393, 1, null), Value = details.ClientID, Key = CtlAccountBalance.DecodeString(2, 2082454488, 29)});
			}

			if (!String.IsNullOrEmpty(details.ClientKey)) 
			{
				elements.Add(new GridRowBuilder {Title = AccountDetailsPanel.DecodeString(31, typeof(PriceSubscriptionMultiLegRequest), 213689871, 8), Value = details.ClientKey, Key = CtlAccountBalance.DecodeString(1, 2082454286, 25)});
			}

			if (details.CreationDate != null) {
				// No format provider is passed, so the date is formatted with the current thread
				// culture.
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeTextCached(4, null, 498818913), Value = details.CreationDate.Value.ToString(ArgumentChecks.DecodeText(28818286, 6, '\u0083', null)), Key = ArgumentHelper.DecodeString(970211672, null, 2, 18)});
			}

			if (!String.IsNullOrEmpty(details.Currency)) 
			{
				elements.Add(new GridRowBuilder {Title = GridRowBuilder.DecodeString(1287552048, 2, 'í'), Value = details.Currency, Key = ArgumentHelper.DecodeString(970211692, null, 6, 11)});
			}

			if (details.CurrencyDecimals != null) 
			{
				elements.Add(new GridRowBuilder {Title = GridRowBuilder.DecodeString(1287552344, 4, '»'), Value = details.CurrencyDecimals.Value.ToString(), Key = ArgumentChecks.DecodeString(null, 1832065165, 6, null)});
			}

			if (details.DirectMarketAccess != null)
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeString(null, 1832066385, 6, null), Value = details.DirectMarketAccess.Value ? ArgumentChecks.DecodeString(null, 1832065978, 4, null) : ArgumentChecks.DecodeString(null, 1832065968, 3, null), Key = AccountDetailsPanel.DecodeString(31, typeof(SaxoBank.SaxoBank.TypeToken), 213689876, 6)});
			}

			// Arrays are skipped when null or empty; otherwise their items are joined into one
			// string using the resolved separator.
			if (details.DirectMarketExchangesIds != null && details.DirectMarketExchangesIds.Length > 0) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeText(28818288, 2, 'ä', null), Value = String.Join(ArgumentHelper.DecodeString(970212590, null, 1, 26), details.DirectMarketExchangesIds), Key = AccountDetailsPanel.DecodeString(13, typeof(MultiLegPriceRequest), 213690054, 7)});
			}

			if (!String.IsNullOrEmpty(details.DisplayName))
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeText(28818323, 5, '^', null), Value = details.DisplayName, Key = AccountDetailsPanel.DecodeString(19, typeof(CountryDescription), 213690011, 2)});
			}

			if (details.IndividualMargining != null) 
			{
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedText(234862217, 'Ð', 8, 1), Value = details.IndividualMargining.Value ? ArgumentChecks.DecodeString(null, 1832065976, 6, null) : ArgumentChecks.DecodeString(null, 1832065969, 2, null), Key = ArgumentChecks.DecodeString(null, 1832066409, 5, null)});
			}

			if (details.IsCurrencyConversionAtSettlementTime != null) 
			{
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(8, 1392413598, null), Value = details.IsCurrencyConversionAtSettlementTime.Value ? ArgumentChecks.DecodeString(null, 1832065980, 2, null) : ArgumentChecks.DecodeString(null, 1832065973, 6, null), Key = WaitForm.DecodeCachedText(234862269, 'c', 5, 3)});
			}

			if (details.IsMarginTradingAllowed != null) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeText(28817452, 2, '¿', null), Value = details.IsMarginTradingAllowed.Value ? ArgumentChecks.DecodeString(null, 1832065978, 4, null) : ArgumentChecks.DecodeString(null, 1832065970, 1, null), Key = ControlUtilities.DecodeText(2, 1392413341, null)});
			}

			if (details.IsShareable != null) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentHelper.DecodeString(970211736, null, 7, 24), Value = details.IsShareable.Value ? ArgumentChecks.DecodeString(null, 1832065974, 8, null) : ArgumentChecks.DecodeString(null, 1832065970, 1, null), Key = ArgumentChecks.DecodeText(28818336, 7, 'j', null)});
			}

			if (details.IsTrialAccount != null) 
			{
				elements.Add(new GridRowBuilder {Title = CtlAccountBalance.DecodeString(2, 2082454329, 20), Value = details.IsTrialAccount.Value ? ArgumentChecks.DecodeString(null, 1832065977, 7, null) : ArgumentChecks.DecodeString(null, 1832065973, 6, null), Key = ArgumentHelper.DecodeString(970211724, null, 0, 18)});
			}
			
			if (details.LegalAssetTypes != null && details.LegalAssetTypes.Length > 0)
			{
				// Enum values are converted to names first so String.Join works on strings; for
				// two asset types the value is the two names with the separator between them.
				List<string> arr = new List<string>();
				foreach (AssetType type in details.LegalAssetTypes)
				{
					arr.Add(type.ToString());
				}
				String str2 = String.Join(ArgumentHelper.DecodeString(970212583, null, 8, 28), arr as List<String>);

				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(5, 1392413273, null), Value = str2 as String, Key = AccountDetailsPanel.DecodeString(5, typeof(InstrumentDisplayAndFormat), 213690232, 0)});
			}

			if (details.ManagementType != null)
			{
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedText(234862121, '£', 8, 7), Value = details.ManagementType.Value.ToString(), Key = AccountDetailsPanel.DecodeString(30, typeof(SubscriptionManager.FixedValueHolder), 213690154, 5)});
			}

			if (details.MarginCalculationMethod != null) 
			{
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedName(1220343301, 2, 13), Value = details.MarginCalculationMethod.Value.ToString(), Key = WaitForm.DecodeCachedText(234861828, '\u0081', 5, 15)});
			}

			if (details.MarginLendingEnabled != null) 
			{
				// Unlike the other flags, this bool uses its own ToString and so shows True or
				// False.
				elements.Add(new GridRowBuilder {Title = WaitForm.DecodeCachedText(234862167, '\u0018', 4, 3), Value = details.MarginLendingEnabled.Value.ToString(), Key = WaitForm.DecodeCachedText(234862161, 'a', 2, 9)});
			}

			if (details.Sharing != null && details.Sharing.Length > 0) 
			{
				elements.Add(new GridRowBuilder {Title = ArgumentChecks.DecodeText(28817992, 5, 'r', null), Value = String.Join(ArgumentHelper.DecodeString(970212590, null, 1, 4), details.Sharing), Key = AccountDetailsPanel.DecodeString(27, typeof(ResetSubscriptionsControlMessage), 213690120, 3)});
			}

			if (details.SupportsAccountValueProtectionLimit != null) 
			{
				elements.Add(new GridRowBuilder {Title = CtlAccountBalance.DecodeString(0, 2082453745, 22), Value = details.SupportsAccountValueProtectionLimit.Value ? ArgumentChecks.DecodeString(null, 1832065983, 1, null) : ArgumentChecks.DecodeString(null, 1832065979, 8, null), Key = ArgumentChecks.DecodeString(null, 1832066301, 3, null)});
			}

			if (details.UseCashPositionsAsMarginCollateral != null) 
			{
				elements.Add(new GridRowBuilder {Title = ControlUtilities.DecodeText(6, 1392413611, null), Value = details.UseCashPositionsAsMarginCollateral.Value ? ArgumentChecks.DecodeString(null, 1832065983, 1, null) : ArgumentChecks.DecodeString(null, 1832065973, 6, null), Key = WaitForm.DecodeCachedText(234862156, 'I', 0, 4)});
			}

            // These settings run after InitializeComponent and override some designer values, such
            // as ExpandButtonType None and ShowTreeButton false.
            superGrid1.Font = Font;
            superGrid1.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
            superGrid1.PrimaryGrid.AllowRowHeaderResize = false;
			superGrid1.PrimaryGrid.ShowTreeButton = true;
			superGrid1.PrimaryGrid.ShowTreeButtons = true;
			superGrid1.PrimaryGrid.ShowTreeLines = true;
			superGrid1.PrimaryGrid.AllowEdit = false;
			superGrid1.PrimaryGrid.ReadOnly = true;
			superGrid1.PrimaryGrid.MultiSelect = false;
			superGrid1.AllowDrop = false;
			// Shown by the grid when Populate adds no rows, e.g. when every field of the details
			// is empty.
			superGrid1.PrimaryGrid.NoRowsText = GridRowBuilder.DecodeString(1287552181, 7, 'Î');
			// Fills the primary grid from the collected builders; the grid settings above must
			// already be in place.
			GridRowBuilder.Populate(elements, superGrid1.PrimaryGrid);
			// Subscribed only after population, and only on the non-null path of the constructor.
			superGrid1.GetCellToolTip += MyGetCellToolTipEvent;
		}
		
		/// <summary>
		/// Supplies a cell tooltip from the row's builder; the tooltip is cancelled unless every
		/// link from cell to row to builder is present.
		/// </summary>
		private void MyGetCellToolTipEvent(Object sender, GridGetCellToolTipEventArgs e)
		{
			GridRowBuilder row = null;
			if (e == null) return;
			// Cancelling first means each early return below suppresses the tooltip instead of
			// showing the grid's default text.
			e.Cancel = true;
			if (e.GridCell == null)
			{
				return;
			}

			if (e.GridCell.GridRow == null)
			{
				return;
			}
			
			// Only rows whose Tag holds a GridRowBuilder get a tooltip; any other Tag yields null
			// here.
			row = e.GridCell.GridRow.Tag as GridRowBuilder;
			
			if (row == null) 
			{
				return;
			}

			// The tooltip shows the builder's Key, not its title or value.
			e.ToolTip = row.Key;
			e.Cancel = false;
		}

        /// <summary>
        /// Disposes the holder's component container on explicit disposal only; the null check
        /// covers a holder whose container was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (componentHolder.Components != null) 
                {
                    componentHolder.Components.Dispose();
                }
            }
            // Called on both paths so the base control releases its handle and child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: creates the panel, grid and two columns, applies the resources for
        /// each and adds the grid to the panel and the panel to this control. Layout is suspended
        /// during setup and resumed without a forced layout pass. The second column lives in the
        /// component holder, which is why the holder must exist first.
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountDetailsPanel));

            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.superGrid1 = new beeSuperGrid();
            this.columnDataTitle = new GridColumn();
            this.componentHolder.ItemColumn = new GridColumn();
			this.panelEx1.SuspendLayout();
            this.SuspendLayout();
			resources.ApplyResources(this.panelEx1, ArgumentChecks.DecodeText(28817451, 1, 'Ë', null));
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.superGrid1);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Name = ArgumentChecks.DecodeText(28817449, 3, '¶', null);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			resources.ApplyResources(this.superGrid1, ControlUtilities.DecodeText(8, 1392412971, null));
			this.superGrid1.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.superGrid1.LicenseKey = ArgumentChecks.DecodeString(null, 1832066028, 6, null);
			this.superGrid1.Name = ControlUtilities.DecodeText(6, 1392412965, null);
			this.superGrid1.PrimaryGrid.AllowRowHeaderResize = false;
			this.superGrid1.PrimaryGrid.AllowRowResize = true;
			this.superGrid1.PrimaryGrid.AutoExpandSetGroup = true;
			this.superGrid1.PrimaryGrid.Caption.Text = resources.GetString(ArgumentHelper.DecodeString(970213203, null, 6, 4));
			this.superGrid1.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.superGrid1.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.superGrid1.PrimaryGrid.Columns.Add(this.columnDataTitle);
			this.superGrid1.PrimaryGrid.Columns.Add(this.componentHolder.ItemColumn);
			this.superGrid1.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
			this.superGrid1.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.superGrid1.PrimaryGrid.Footer.AllowSelection = false;
			this.superGrid1.PrimaryGrid.Footer.RowHeight = 40;
			this.superGrid1.PrimaryGrid.Footer.Text = resources.GetString(AccountDetailsPanel.DecodeString(27, typeof(PriceGroupSpec), 213689619, 7));
			this.superGrid1.PrimaryGrid.Footer.Visible = false;
			this.superGrid1.PrimaryGrid.GroupByRow.Text = resources.GetString(GridRowBuilder.DecodeString(1287552188, 4, 'R'));
			this.superGrid1.PrimaryGrid.GroupByRow.WatermarkText = GridRowBuilder.DecodeString(1287552201, 0, '¡');
			this.superGrid1.PrimaryGrid.Header.Text = resources.GetString(ControlUtilities.DecodeTextCached(8, null, 498818864));
			this.superGrid1.PrimaryGrid.MultiSelect = false;
			this.superGrid1.PrimaryGrid.NoRowsText = resources.GetString(WaitForm.DecodeCachedName(1220343462, 2, 8));
			this.superGrid1.PrimaryGrid.NullString = resources.GetString(AccountDetailsPanel.DecodeString(26, typeof(AlgorithmicOrderData), 213690308, 7));
			this.superGrid1.PrimaryGrid.ReadOnly = true;
			this.superGrid1.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.superGrid1.PrimaryGrid.RowHeaderWidth = 40;
			this.superGrid1.PrimaryGrid.ShowCheckBox = false;
			this.superGrid1.PrimaryGrid.ShowDropShadow = false;
			this.superGrid1.PrimaryGrid.ShowRowGridIndex = true;
			this.superGrid1.PrimaryGrid.ShowTreeButton = false;
			this.superGrid1.PrimaryGrid.Title.Text = resources.GetString(AccountDetailsPanel.DecodeString(27, typeof(ArgumentChecks), 213689849, 2));
			this.columnDataTitle.AllowEdit = false;
			this.columnDataTitle.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			resources.ApplyResources(this.columnDataTitle, WaitForm.DecodeCachedName(1220343264, 4, 13));
			this.columnDataTitle.Name = ArgumentChecks.DecodeText(28817437, 6, 'Ö', null);
			this.columnDataTitle.ReadOnly = true;
			this.componentHolder.ItemColumn.AllowEdit = false;
			this.componentHolder.ItemColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCellsExceptHeader;
			resources.ApplyResources(this.componentHolder.ItemColumn, ControlUtilities.DecodeText(4, 1392412974, null));
			this.componentHolder.ItemColumn.Name = ControlUtilities.DecodeText(7, 1392412991, null);
			this.componentHolder.ItemColumn.ReadOnly = true;
			resources.ApplyResources(this, ArgumentHelper.DecodeString(970212659, null, 8, 12));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = WaitForm.DecodeCachedText(234862512, 'a', 5, 12);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Bordered container panel that hosts the grid and is the only child added to this
		/// control.
		/// </summary>
		private DevComponents.DotNetBar.PanelEx panelEx1;
		/// <summary>
		/// Grid that shows the rows; it is configured first in InitializeComponent and again in the
		/// constructor.
		/// </summary>
		private beeSuperGrid superGrid1;
		/// <summary>
		/// Fill-sized column added first to the grid.
		/// </summary>
		private GridColumn columnDataTitle;
		/// <summary>
		/// Holds the second, content-sized column and the component container released in Dispose.
		/// </summary>
		private BenchmarkInstrumentPanel.ComponentHolder componentHolder;
	}
}
