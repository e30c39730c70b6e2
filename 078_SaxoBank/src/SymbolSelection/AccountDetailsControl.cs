using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
	internal sealed partial class AccountDetailsControl : UserControl
	{
		private IContainer components;
		private beeUI.beeSuperGrid grid;
		private MarginGridPanel.MarginGridControls gridControls;
		private static readonly char[] KeyChars;
		private static readonly char[] EncryptedStrings;
		private static readonly string[] StringCache;

		/// <summary>
		/// Rows are added in this fixed order, and the grid shows them in the order they are added,
		/// so moving a block moves its row. A field that is null, empty or without a value gets no
		/// row at all; the grid is not given placeholder rows.
		/// </summary>
		public AccountDetailsControl(SaxoBank.AccountDetails accountDetails)
		{
			gridControls = new MarginGridPanel.MarginGridControls();
			InitializeComponent();
			// With no details, the control is left as InitializeComponent built it. The grid
			// options below are then never applied and the tooltip handler is never attached.
			if (accountDetails == null)
			{
				return;
			}
			var items = new List<GridItem>();
			// Each string field is shown only when this check passes. The same pattern repeats for
			// the other identifier and name fields.
			if (!FeedChecks.Ⴅ<string>(accountDetails.AccountGroupKey, 358, 345))
			{
				items.Add(new GridItem
				{
					Name = ColumnHelpers.Ⴍ(null, 8, typeof(SaxoBank.OrderAmountType), 56604523),
					Value = accountDetails.AccountGroupKey,
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႤႭ), 2, 1091099865)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.AccountGroupName, 207, 240))
			{
				items.Add(new GridItem
				{
					Name = ColumnHelpers.Ⴍ(null, 1, typeof(SaxoBank.SaxoBank.ႠႰႨႨ), 56602774),
					Value = accountDetails.AccountGroupName,
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.OpenOrderRelation), 5, 1091099882)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.AccountID, 361, 342))
			{
				items.Add(new GridItem
				{
					Name = ColumnHelpers.Ⴍ(null, 3, typeof(SaxoBank.ListResultPositionResponse), 56602815),
					Value = accountDetails.AccountID,
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႭႣ), 4, 1091099428)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.AccountKey, 300, 275))
			{
				items.Add(new GridItem
				{
					Name = ColumnHelpers.Ⴍ(null, 8, typeof(SaxoBank.PriceQuality), 56602785),
					Value = accountDetails.AccountKey,
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႭႰ), 1, 1091099507)
				});
			}
			// Nullable enum and number fields are shown through ToString(), so the value reads as
			// the enum member name or the plain number.
			if (accountDetails.AccountSubType.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243749254, 0, 8),
					Value = accountDetails.AccountSubType.Value.ToString(),
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႥႷ), 5, 1091099498)
				});
			}
			if (accountDetails.AccountType.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243749283, 1, 0),
					Value = accountDetails.AccountType.Value.ToString(),
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.MarginMonitoringMode), 5, 1091099532)
				});
			}
			// This is the only numeric value given an explicit format string and culture. Other
			// numbers use the current culture's default ToString().
			if (accountDetails.AccountValueProtectionLimit.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243748718, 1, 1),
					Value = accountDetails.AccountValueProtectionLimit.Value.ToString(LookupString(null, 8, 28, 20550096), (IFormatProvider)AccountSettingsControl.GetCulture('ǩ', 'Ǉ')),
					Summary = ColumnHelpers.Ⴍ(null, 1, typeof(ColumnHelpers.Ⴐ), 56602790)
				});
			}
			// Boolean flags are turned into one of two display strings rather than shown as
			// True/False. MarginLendingEnabled further down is the exception and uses
			// bool.ToString().
			if (accountDetails.Active.HasValue)
			{
				items.Add(new GridItem
				{
					Name = AccountSettingsControl.LookupText(5, 11, 9L, 1524629495),
					Value = accountDetails.Active.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.DisplayHintType), 6, 1091099989) : FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႤႨ), 0, 1091099948),
					Summary = ResourceLookup.Ⴍ(null, 4, 378717351)
				});
			}
			if (accountDetails.AutoTradingInvestmentID.HasValue)
			{
				items.Add(new GridItem
				{
					Name = MarketOrderPanel.GetCachedTextAlt(5, '@', null, 410855427),
					Value = accountDetails.AutoTradingInvestmentID.Value.ToString(),
					Summary = MarketOrderPanel.GetCachedText(typeof(SymbolSelectionForm), 350955822, 5)
				});
			}
			// The benchmark instrument gets a nested panel instead of a Value and Summary. This
			// row therefore carries no tooltip text.
			if (accountDetails.BenchmarkInstrument != null)
			{
				items.Add(new GridItem
				{
					Panel = new BenchmarkGridPanel(accountDetails.BenchmarkInstrument, MarketOrderPanel.GetCachedTextAlt(5, '\u0003', null, 410855526)),
					Name = MarketOrderPanel.GetCachedTextAlt(7, '\u009F', null, 410855524)
				});
			}
			if (accountDetails.CanUseCashPositionsAsMarginCollateral.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴍ(null, 5, 378717431),
					Value = accountDetails.CanUseCashPositionsAsMarginCollateral.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.TradeMessagesSubscriptionResponse), 8, 1091099995) : FeedChecks.Ⴀ(typeof(SaxoBank.OrderAmountType), 3, 1091099951),
					Summary = ColumnHelpers.Ⴍ(null, 0, typeof(SaxoBank.PositionStatic.m), 56603038)
				});
			}
			if (accountDetails.CfdBorrowingCostsActive.HasValue)
			{
				items.Add(new GridItem
				{
					Name = AccountSettingsControl.LookupText(6, 4, 13L, 1524629499),
					Value = accountDetails.CfdBorrowingCostsActive.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႭႼ), 8, 1091099995) : FeedChecks.Ⴀ(typeof(ColumnHelpers.Ⴐ), 6, 1091099946),
					Summary = ResourceLookup.Ⴍ(null, 1, 378717953)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.ClientID, 284, 291))
			{
				items.Add(new GridItem
				{
					Name = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႥႰ), 7, 1091100650),
					Value = accountDetails.ClientID,
					Summary = ResourceLookup.Ⴍ(null, 3, 378718016)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.ClientKey, 185, 134))
			{
				items.Add(new GridItem
				{
					Name = MarketOrderPanel.GetCachedText(typeof(SaxoBank.PriceSubscriptionMultiLegResponse), 350956172, 0),
					Value = accountDetails.ClientKey,
					Summary = ResourceLookup.Ⴍ(null, 4, 378718106)
				});
			}
			// The value is copied to a local because the formatter takes it by ref. Passing the
			// Nullable's Value directly is not possible.
			if (accountDetails.CreationDate.HasValue)
			{
				DateTime creationDate = accountDetails.CreationDate.Value;
				items.Add(new GridItem
				{
					Name = MarketOrderPanel.GetCachedTextAlt(7, '=', null, 410855501),
					Value = ColumnHelpers.ႥႣ<string>(ref creationDate, ResourceLookup.Ⴄ(4, 370978393, 25, null), 260, 'ĭ'),
					Summary = ColumnHelpers.Ⴍ(null, 3, typeof(SaxoBank.LocalizedInfo), 56603106)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.Currency, 618, 597))
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.ႳႠ(3, null, typeof(SaxoBank.FuturesSpaceElement), 393606695),
					Value = accountDetails.Currency,
					Summary = ColumnHelpers.Ⴍ(null, 2, typeof(SaxoBank.InstrumentDisplayAndFormat), 56602931)
				});
			}
			if (accountDetails.CurrencyDecimals.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.ႳႠ(5, null, typeof(SaxoBank.InstrumentSession), 393607064),
					Value = accountDetails.CurrencyDecimals.Value.ToString(),
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.ChartInfo), 4, 1091100160)
				});
			}
			if (accountDetails.DirectMarketAccess.HasValue)
			{
				items.Add(new GridItem
				{
					Name = FeedChecks.Ⴀ(typeof(SaxoBank.PreCheckOrderRequestBody), 4, 1091099579),
					Value = accountDetails.DirectMarketAccess.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႠႰ), 5, 1091099990) : FeedChecks.Ⴀ(typeof(SaxoBank.MarginMonitoringMode), 1, 1091099949),
					Summary = MarketOrderPanel.GetCachedText(typeof(QuoteSubscriptionManager.QuoteSubscriptionHolder), 350956177, 8)
				});
			}
			// Array fields need both checks: a null array and an empty array are each treated as
			// absent, so no row is added.
			if (accountDetails.DirectMarketExchangesIds != null && accountDetails.DirectMarketExchangesIds.Length != 0)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(2, 370978427, 0, null),
					Value = QuoteSubscriptionManager.JoinStrings<string>(ColumnHelpers.Ⴍ(null, 2, typeof(SaxoBank.TickSizeScheme.i), 56603748), accountDetails.DirectMarketExchangesIds, 'ϝ', 'ύ'),
					Summary = MarketOrderPanel.GetCachedText(typeof(SaxoBank.SaxoBank.StampDutyResource), 350956110, 4)
				});
			}
			if (!FeedChecks.Ⴅ<string>(accountDetails.DisplayName, 58, 5))
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(7, 370978330, 21, null),
					Value = accountDetails.DisplayName,
					Summary = MarketOrderPanel.GetCachedText(typeof(ႥႨႤ), 350956032, 2)
				});
			}
			if (accountDetails.IndividualMargining.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LookupString(null, 0, 4, 20549683),
					Value = accountDetails.IndividualMargining.Value ? FeedChecks.Ⴀ(typeof(CharTables), 7, 1091099988) : FeedChecks.Ⴀ(typeof(SaxoBank.CultureDescription), 7, 1091099947),
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.OrderSetting), 2, 1091099606)
				});
			}
			if (accountDetails.IsCurrencyConversionAtSettlementTime.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243749294, 2, 2),
					Value = accountDetails.IsCurrencyConversionAtSettlementTime.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.GetFuturesChainResponse), 1, 1091099986) : FeedChecks.Ⴀ(typeof(SaxoBank.PutCall), 0, 1091099948),
					Summary = LookupString(null, 4, 21, 20550622)
				});
			}
			if (accountDetails.IsMarginTradingAllowed.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(6, 370978300, 7, null),
					Value = accountDetails.IsMarginTradingAllowed.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.PriceSubscriptionRequest), 4, 1091099991) : FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႨႳ), 8, 1091099940),
					Summary = LoginForm.GetCachedString(1243749038, 0, 5)
				});
			}
			if (accountDetails.IsShareable.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ColumnHelpers.Ⴍ(null, 8, typeof(SaxoBank.ChartSample), 56602924),
					Value = accountDetails.IsShareable.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.LotSizeType), 8, 1091099995) : FeedChecks.Ⴀ(typeof(GridItem), 4, 1091099944),
					Summary = ResourceLookup.Ⴄ(5, 370978313, 18, null)
				});
			}
			if (accountDetails.IsTrialAccount.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴍ(null, 2, 378718112),
					Value = accountDetails.IsTrialAccount.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.OrderSetting), 3, 1091099984) : FeedChecks.Ⴀ(typeof(SaxoBank.PreCheckOrderSpec), 5, 1091099945),
					Summary = ColumnHelpers.Ⴍ(null, 2, typeof(SaxoBank.PositionDynamic), 56602961)
				});
			}
			// Asset types are converted one by one to their enum names and then joined with a
			// single separator into one cell.
			if (accountDetails.LegalAssetTypes != null && accountDetails.LegalAssetTypes.Length != 0)
			{
				var assetTypeNames = new List<string>();
				foreach (SaxoBank.AssetType assetType in accountDetails.LegalAssetTypes)
				{
					assetTypeNames.Add(assetType.ToString());
				}
				string legalAssetTypes = string.Join(ColumnHelpers.Ⴍ(null, 0, typeof(SaxoBank.SaxoBank.ႠႰႭႰ), 56603750), assetTypeNames);
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243749090, 11, 8),
					Value = legalAssetTypes,
					Summary = MarketOrderPanel.GetCachedText(typeof(QuoteSubscriptionManager.PriceSubscription), 350956069, 6)
				});
			}
			if (accountDetails.ManagementType.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LookupString(null, 8, 28, 20550491),
					Value = accountDetails.ManagementType.Value.ToString(),
					Summary = MarketOrderPanel.GetCachedText(typeof(ႥႷႭ), 350956499, 7)
				});
			}
			if (accountDetails.MarginCalculationMethod.HasValue)
			{
				items.Add(new GridItem
				{
					Name = AccountSettingsControl.LookupText(7, 6, 10L, 1524629323),
					Value = accountDetails.MarginCalculationMethod.Value.ToString(),
					Summary = LookupString(null, 6, 4, 20549714)
				});
			}
			if (accountDetails.MarginLendingEnabled.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LookupString(null, 4, 12, 20550465),
					Value = accountDetails.MarginLendingEnabled.Value.ToString(),
					Summary = LookupString(null, 5, 24, 20550464)
				});
			}
			if (accountDetails.Sharing != null && accountDetails.Sharing.Length != 0)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴄ(2, 370978724, 13, null),
					Value = QuoteSubscriptionManager.JoinStrings<string>(ColumnHelpers.Ⴍ(null, 5, typeof(SaxoBank.MarginMonitoringMode), 56603747), accountDetails.Sharing, '[', 'K'),
					Summary = MarketOrderPanel.GetCachedText(typeof(SaxoBank.SaxoBank), 350956533, 5)
				});
			}
			if (accountDetails.SupportsAccountValueProtectionLimit.HasValue)
			{
				items.Add(new GridItem
				{
					Name = ResourceLookup.Ⴍ(null, 4, 378717282),
					Value = accountDetails.SupportsAccountValueProtectionLimit.Value ? FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႥႷ), 4, 1091099991) : FeedChecks.Ⴀ(typeof(ႼႳ), 3, 1091099951),
					Summary = FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႭႠ), 1, 1091099207)
				});
			}
			if (accountDetails.UseCashPositionsAsMarginCollateral.HasValue)
			{
				items.Add(new GridItem
				{
					Name = LoginForm.GetCachedString(1243749370, 8, 3),
					Value = accountDetails.UseCashPositionsAsMarginCollateral.Value ? FeedChecks.Ⴀ(typeof(ႥႷႭ), 4, 1091099991) : FeedChecks.Ⴀ(typeof(SaxoBank.SaxoBank.ႠႰႠႤ), 7, 1091099947),
					Summary = LookupString(null, 7, 9, 20550505)
				});
			}
			// These options must be set after the items are built and before PopulateGrid, so that
			// the rows are created under the final settings. Several of them override what
			// InitializeComponent set, such as ShowTreeButton.
			ႠႤ<Font, SuperGridControl>(grid, MarginOverviewPanel.GetControlFont<Control>(this, 550, 555), '\u001D', 101);
			OAuthAuthenticator.SetExpandButtonType<SuperGridControl>(grid, (ExpandButtonType)2, 'ſ', 'ĉ');
			UserDetailsControl.SetPanelOptions<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 832, '͈'), false, 307, 'ŧ');
			SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 420, 'Ƭ').ShowTreeButton = true;
			grid.PrimaryGrid.ShowTreeButtons = true;
			grid.PrimaryGrid.ShowTreeLines = true;
			// Editing is turned off twice, through AllowEdit and ReadOnly, so the grid stays
			// read-only whichever flag the column or row consults.
			grid.PrimaryGrid.AllowEdit = false;
			grid.PrimaryGrid.ReadOnly = true;
			grid.PrimaryGrid.MultiSelect = false;
			grid.AllowDrop = false;
			grid.PrimaryGrid.NoRowsText = ResourceLookup.ႳႠ(0, null, typeof(OAuthAuthenticator.ListenerState), 393606779);
			// The grid is filled once. Nothing in this control refreshes it later, so the account
			// details are a snapshot taken at construction.
			GridItem.PopulateGrid(items, grid.PrimaryGrid);
			// The handler is attached only after population, so no tooltip request can arrive for
			// rows that are half built.
			grid.GetCellToolTip += OnGetCellToolTip;
		}

		/// <summary>
		/// Each row's tooltip is its GridItem.Summary, read from the row's Tag. Every missing link
		/// (args, cell, row, or a Tag that is not a GridItem) leaves the tooltip cancelled.
		/// </summary>
		private void OnGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			// The tooltip is cancelled first, and it is uncancelled only at the end once a Summary
			// is found. Any early return therefore shows nothing rather than a default tooltip.
			ClientDetailsControl.SetToolTipCancel<GridGetCellToolTipEventArgs>(e, true, 441, 425);
			if (AccountSettingsControl.GetGridCell<GridCellEventArgs>(e, 789, '\u0378') == null)
			{
				return;
			}
			if (InstrumentRecord.GetCellGridRow<GridCell>(AccountSettingsControl.GetGridCell<GridCellEventArgs>(e, 548, 'ɉ'), 'ʱ', 713) == null)
			{
				return;
			}
			var item = AccountSettingsControl.GetGridCell<GridCellEventArgs>(e, 729, 'ʴ').GridRow.Tag as GridItem;
			if (item == null)
			{
				return;
			}
			// A row whose Summary is null, such as the benchmark row, still clears Cancel, but it
			// has no text to show.
			e.ToolTip = item.Summary;
			e.Cancel = false;
		}

		/// <summary>
		/// Only components created through the container are disposed here. The grid and panel are
		/// released as child controls by base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The usual designer order applies: controls are created first, layout is suspended,
		/// properties and resources are applied, and layout is resumed last. Resources are read
		/// through the UserDetailsControl resource type, not this one.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(UserDetailsControl));
			gridControls.Panel = new PanelEx();
			grid = new beeUI.beeSuperGrid();
			gridControls.ValueColumn = new GridColumn();
			gridControls.LabelColumn = new GridColumn();
			ColumnHelpers.ႥႰ<Control>(gridControls.Panel, 663, '˟');
			ClientDetailsControl.SuspendControlLayout<Control>(this, 7, 51);
			BenchmarkGridPanel.ApplyLocalizedResources<object, string, ComponentResourceManager>(resources, gridControls.Panel, AccountSettingsControl.LookupText(6, 15, 1L, 1524629422), 485, 487);
			ClientDetailsControl.SetCanvasColor<PanelEx>(gridControls.Panel, Color.Empty, 554, 531);
			OAuthAuthenticator.SetColorSchemeStyle<PanelEx>(gridControls.Panel, (eDotNetBarStyle)9, 534, 'Ȱ');
			GridItem.GetControlCollection<Control>(gridControls.Panel, '˚', 657).Add(grid);
			LoginForm.SetDisabledBackColor<PanelEx>(gridControls.Panel, Color.Empty, 860, 836);
			SetControlName<string, Control>(gridControls.Panel, AccountSettingsControl.LookupText(7, 0, 13L, 1524629423), 'Ơ', 455);
			MarketOrderPanel.SetItemAlignment<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 806, 821), StringAlignment.Center, 963, 931);
			ResourceLookup.ႠႳ<ColorEx>(UserDetailsControl.GetItemStyleColor<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 107, 120), 188, '¹'), (eColorSchemePart)51, 'Ǥ', 466);
			MarginOverviewPanel.SetBorderType<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 1015, 996), eBorderType.SingleLine, 784, 796);
			ResourceLookup.ႠႳ<ColorEx>(UserDetailsControl.GetItemStyleColor<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 964, 983), 262, 'Ā'), (eColorSchemePart)53, 'ķ', 257);
			ResourceLookup.ႠႳ<ColorEx>(BenchmarkGridPanel.GetForeColor<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 330, 345), 675, 650), (eColorSchemePart)54, 'ʡ', 663);
			ComponentHelper.Ⴐ<ItemStyle>(MarginOverviewPanel.GetPanelStyle<PanelEx>(gridControls.Panel, 33, 50), 90, 322, 323);
			BenchmarkGridPanel.ApplyLocalizedResources<object, string, ComponentResourceManager>(resources, grid, AccountSettingsControl.LookupText(0, 1, 15L, 1524628651), 662, 660);
			OAuthAuthenticator.SetExpandButtonType<SuperGridControl>(grid, (ExpandButtonType)0, 'ļ', 'Ŋ');
			GridItem.SetSuperGridLicenseKey<string, SuperGridControl>(grid, ColumnHelpers.Ⴍ(null, 7, typeof(SymbolSelectionForm.GroupItem), 56604635), 881, ';');
			SetControlName<string, Control>(grid, AccountSettingsControl.LookupText(0, 4, 6L, 1524628651), 'ȕ', 626);
			ClientDetailsControl.ConfigureGridPanel<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 940, 'Τ'), false, 69, 28);
			ExposureGridPanel.SetRowHeaderResize<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 890, 'Ͳ'), true, 'Œ', 368);
			InstrumentRecord.ConfigureGridPanel<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 777, '́'), true, 939, 907);
			MarketOrderPanel.SetGridRowText<GridTextRow, string>(InstrumentRecord.GetPanelCaption<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 294, 'Į'), 'Ȥ', 560), SaxoBank.Resources.Forms.FrmSymbolSelection.Ⴈ<string, ResourceManager>(resources, ResourceLookup.ႳႠ(6, null, typeof(SaxoBank.OrderSubStatus), 393606663), 126, '\u001A'), 557, 529);
			AccountSelector.SetColumnAutoSizeMode<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 589, 'Ʌ'), ColumnAutoSizeMode.Fill, 782, 'ͽ');
			SymbolLoadingForm.SetRowHeight<GridColumnHeader>(QuoteSubscriptionManager.GetColumnHeader<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 109, 'e'), 52, 117), 40, 'ɐ', 557);
			AccountSelector.AddColumn<GridColumnCollection, GridColumn>(ResourceLookup.ႳႼ<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 208, 'Ø'), 141, 167), gridControls.ValueColumn, 475, 'Ʋ');
			AccountSelector.AddColumn<GridColumnCollection, GridColumn>(ResourceLookup.ႳႼ<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 867, 'ͫ'), 902, 940), gridControls.LabelColumn, 818, '͛');
			BenchmarkGridPanel.SetExpandButtonType<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 587, 'Ƀ'), (ExpandButtonType)2, 'ǌ', 403);
			QuoteSubscriptionManager.SetFilterLevel<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 168, '\u00A0'), (FilterLevel)0, 531, 'ɼ');
			SetAllowSelection<GridElement>(OrderTicketForm.GetGridFooter<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 202, 'Â'), 62, 86), false, '\u000F', 65);
			AccountSettingsControl.SetRowHeight<GridTextRow>(OrderTicketForm.GetGridFooter<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 684, 'ʤ'), 708, 684), 40, 851, 815);
			MarketOrderPanel.SetGridRowText<GridTextRow, string>(OrderTicketForm.GetGridFooter<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 215, 'ß'), 703, 727), SaxoBank.Resources.Forms.FrmSymbolSelection.Ⴈ<string, ResourceManager>(resources, MarketOrderPanel.GetCachedTextAlt(6, '9', null, 410855458), 196, '\u00A0'), 944, 908);
			AccountSelector.SetVisible<GridElement>(OrderTicketForm.GetGridFooter<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 347, 'œ'), 954, 978), false, 562, 621);
			MarketOrderPanel.SetGridRowText<GridTextRow, string>(ColumnHelpers.ႥႠ<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 367, 'ŧ'), 301, 299), SaxoBank.Resources.Forms.FrmSymbolSelection.Ⴈ<string, ResourceManager>(resources, AccountSettingsControl.LookupText(2, 12, 6L, 1524629422), 172, 'È'), 448, 508);
			ColumnHelpers.ႥႠ<GridPanel>(SymbolLoadingForm.GetPrimaryGrid<SuperGridControl>(grid, 669, 'ʕ'), 425, 431).WatermarkText = AccountSettingsControl.LookupText(5, 13, 12L, 1524629434);
			grid.PrimaryGrid.Header.Text = resources.GetString(ResourceLookup.Ⴍ(null, 0, 378717360));
			grid.PrimaryGrid.MultiSelect = false;
			grid.PrimaryGrid.NoRowsText = resources.GetString(ResourceLookup.ႳႠ(0, null, typeof(LoginForm.EnvironmentCheckContext), 393606705));
			grid.PrimaryGrid.NullString = resources.GetString(LookupString(null, 0, 1, 20550439));
			grid.PrimaryGrid.ReadOnly = true;
			grid.PrimaryGrid.RowHeaderIndexOffset = 1;
			grid.PrimaryGrid.RowHeaderWidth = 40;
			grid.PrimaryGrid.ShowCheckBox = false;
			grid.PrimaryGrid.ShowDropShadow = false;
			grid.PrimaryGrid.ShowRowGridIndex = true;
			grid.PrimaryGrid.ShowTreeButton = false;
			grid.PrimaryGrid.Title.Text = resources.GetString(MarketOrderPanel.GetCachedTextAlt(3, 'Ã', null, 410855478));
			gridControls.ValueColumn.AllowEdit = false;
			gridControls.ValueColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			resources.ApplyResources(gridControls.ValueColumn, FeedChecks.Ⴀ(typeof(SaxoBank.BondsCouponType), 4, 1091100653));
			gridControls.ValueColumn.Name = ResourceLookup.Ⴄ(8, 370978248, 31, null);
			gridControls.ValueColumn.ReadOnly = true;
			gridControls.LabelColumn.AllowEdit = false;
			gridControls.LabelColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			resources.ApplyResources(gridControls.LabelColumn, FeedChecks.Ⴀ(typeof(SaxoBank.AlgorithmicOrderData), 3, 1091099361));
			gridControls.LabelColumn.Name = LoginForm.GetCachedString(1243748720, 8, 1);
			gridControls.LabelColumn.ReadOnly = true;
			resources.ApplyResources(this, ColumnHelpers.Ⴍ(null, 5, typeof(SaxoBank.SaxoBank.ႠႰႠႣ), 56604087));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridControls.Panel);
			DoubleBuffered = true;
			Name = MarketOrderPanel.GetCachedText(typeof(SaxoBank.TransactionsNotBookedDetail), 350956363, 3);
			gridControls.Panel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Static setup fills the packed character table, sizes the string cache to 82 slots and
		/// sets the key characters. It runs before any LookupString call, including those made from
		/// instance constructors.
		/// </summary>
		[SecuritySafeCritical]
		static AccountDetailsControl()
		{
			EncryptedStrings = new char[]
			{
				'䵖', '䵞', '䵖', '嶾', '䄉', '䊼', '厜', '敲', '煈', '墅', '綼', 'ꘁ', 'ꘑ', 'ꘀ', '驒', '뎓', '隲', '뚾', 'ꨜ', 'ꦾ', '뢚', '蹣', '驏', '뎙', '隩', '뛪', 'ꨕ', 'ꦻ', '뢉', '蹅',
				'␇', '\u2453', '␅', 'ㆎ', 'ᒸ', '㒵', '⡛', '⮪', '㪋', '౫', 'ᡕ', '㆕', 'ᒿ', '㓬', '⠏', '⮡', '㪀', 'ఠ', '᠓', 'ㆉ', 'ᓵ', '㒢', '⠔', '⮧', '㪚', 'ౣ', 'ᡛ', 'ㆉ', 'ᒳ', '㒭',
				'⠉', '⮺', '㫎', '\u0C65', 'ᡒ', 'ㆎ', 'ᓽ', '㒾', '⠔', '⮨', '㫎', '౮', 'ᡕ', '㆓', 'ᒮ', '㒿', '⠒', '⮣', '㪃', '౯', 'ᡙ', '㇚', 'ᒩ', '㒩', '⠵', '\uE094', '\uE09F', '\uE097', '\uF03A', '\uEC9D',
				'\uEF31', '\uFE1C', '죥', '\uDC89', '\uF50C', '퀼', '\uF03E', '\uEC80', '\uEF0E', 'ꃂ', 'ꂂ', 'ꃆ', '鲍', '땐', '遬', '끼', '곜', '꽢', '빙', '袱', '鲑', '땐', '遻', '뀩', '곍', '꽢', '빃', '袱', '鳟', '땍',
				'遷', '끯', '겞', '꽸', '빎', '袵', '鲆', '땋', '逸', '끽', '곛', '꽸', '빘', '袄', '饶', '駲', '饳', '賮', '꧀', '觟', '镫', '雓', '蟶', '널', 'ꔽ', '質', 'ꦌ', '觓', '镣', '雘',
				'蟭', '널', 'ꔦ', '貫', '꧀', '觜', '镣', '雋', '蟶', '넟', 'ꔢ', '貫', 'ꦗ', '觎', '镤', '雐', '蟶', '넅', 'ꔢ', '賸', '꧃', '觍', '锪', '雈', '蟺', '넟', 'ꕫ', '賬', '꧂', '觔',
				'镤', '雚', '蟯', '넞', 'ꕫ', '賹', '꧃', '觛', '锪', '雚', '蟳', '넓', 'ꔪ', '賧', '꧅', '觜', '镼', '雞', '螿', '넟', 'ꔢ', '賬', '꧞', '觜', '镇', '悮', '悪', '您', '偗', '灆',
				'泼', '潗', '齋', '齃', '齌', '뜸', 'ꌘ', '諓', '꿸', '迬', '鍴', '郥', '臒', 'ࢡ', '৫', 'ࢩ', '㠕', '᠅', 'Ҵ', 'ܜ', 'ᘫ', '\u20C3', '㓮', 'ᴵ', '㠟', 'ᡊ', 'Ҹ', 'ܜ', 'ᘡ', '⃕',
				'㓳', 'ᴬ', '㠋', '᠅', 'ӽ', '܍', 'ᘠ', '⃒', '㒼', 'ᴲ', '㠒', 'ᡊ', 'Ү', '܆', 'ᘧ', '\u20CF', '㓨', 'ᴵ', '㠈', '᠅', 'ҭ', '݈', 'ᘠ', '⃒', '㓵', 'ᴫ', '㡛', '\u180E', 'Ҹ', 'ܜ',
				'ᘼ', '\u20C3', '㓲', 'ᵼ', '㠞', '᠈', 'ӽ', 'ܑ', 'ᘤ', '\u20CA', '㓽', 'ᴿ', '㠒', '\u181E', 'Ҽ', '܅', 'ᘧ', '⃒', '㓩', 'ᴽ', '㡛', '\u181E', 'Ҳ', '܆', 'ᙨ', '\u20CA', '㓰', 'ᴵ', '㠌', 'ᡊ',
				'Ү', '܆', 'ᘧ', '\u20CF', '㓨', 'ᴵ', '㠈', '᠅', 'ҭ', '݈', 'ᘯ', '\u20C8', '㓵', 'ᴨ', '㠗', '\u181F', 'Ү', '܍', 'ᘺ', '₆', '㓹', 'ᴮ', '㠔', '\u180C', 'Ҹ', 'ܚ', 'ᘭ', '\u20CE', '㓨', 'ᵼ',
				'㡗', '᠄', 'Ҹ', 'ܘ', 'ᘧ', '₆', '㓹', 'ᴿ', '㠉', '᠅', 'һ', '݈', 'ᘧ', '⃒', '㒼', 'ᴨ', '㠞', '᠙', 'ӽ', '܍', 'ᘪ', '₆', '㓰', 'ᴰ', '㠒', '\u181D', 'ӽ', 'ܜ', 'ᘤ', '⃓',
				'㓽', 'ᴺ', '㠞', '\u180E', 'ӽ', 'ܑ', 'ᘪ', '₆', '㓸', 'ᴹ', '㠘', '\u180B', 'ұ', 'ܘ', 'ᙨ', '\u208F', '㓯', 'ᵴ', '㠉', '\u180F', 'ҹ', 'ܚ', 'ᘧ', '₆', '㓹', 'ᴴ', '㠏', 'ᡊ', 'ӱ', '܍',
				'ᘽ', '⃔', '㓈', 'ᵼ', '㠝', 'ᠣ', '諗', '誄', '諞', '蛅', '蕱', '鑗', 'ꊤ', '뚋', '齐', '멤', '驰', '蛂', '蕪', '鑋', 'ꋰ', '뚄', '齃', '멪', '驮', '蛊', '蕳', '鐞', 'ꊷ', '뚄',
				'齃', '멾', '驯', '蛎', '蕭', '鑍', 'ꊱ', '뛊', '齘', '멢', '驺', '蚋', '蕺', '鑑', 'ꊸ', '뚞', '齏', '멠', '騼', '蛅', '蕱', '鑗', 'ꊤ', '뚋', '齆', '멸', '驿', '蛇', '蕿', '鑽',
				'擃', '撅', '擉', '瑬', '棚', '歾', '穚', '䲡', '墝', '煝', '呸', '琨', '棌', '歧', '穘', '䲡', '墊', '焞', '呐', '瑘', '棾', '此', '穏', '䲴', '墱', '焞', '呸', '瑡', '棉', '欪',
				'穋', '䲰', '墟', '煚', '吹', '瑼', '棚', '歡', '穘', '䲥', '墳', '룴', '룠', '룿', '듯', '띓', 'ꙴ', '邝', '蒠', '굮', '衜', 'ꡞ', '듥', '뜝', '꙱', '邒', '蒼', '국', '衇', 'ꡉ',
				'듡', '띙', '꙳', '邺', '⹄', '⽂', '⹈', '㻶', '≙', '⇩', 'ろ', 'ذ', 'ሊ', '㯜', 'Ự', '㻦', '≋', '⇸', 'ハ', '٣', 'ሟ', '㯖', 'Ế', '㻫', '≖', '⇨', 'ろ', 'غ', 'ሕ', '㯕',
				'ỿ', '㻬', '≑', '⇽', 'ピ', 'ط', '\u1259', '㮂', 'Ừ', '㻡', '≝', '⇠', 'ト', 'د', 'ል', '㯍', 'ỻ', '㻼', '∘', '⇨', 'ド', 'آ', 'ላ', '㯍', 'Ế', '㻩', '≗', '↭', 'ト', 'خ',
				'ሐ', '㯍', 'Ế', '㻻', '≙', '↭', 'ト', 'ؠ', 'መ', '㯕', 'Ữ', '㺯', '≝', '⇦', 'ヌ', 'ط', '\u1259', '㯀', 'ỽ', '㻡', '≝', '⇿', 'ミ', 'ض', 'ሚ', '㮙', 'Ừ', '㻡', '≍', '⇢',
				'ノ', 'ؠ', 'መ', '㮙', 'Ỻ', '㻡', '≙', '↭', 'ト', 'ا', 'መ', '㯋', 'Ừ', '㺯', '≖', '⇨', 'ト', 'ش', 'ል', '㯜', 'Ỽ', '㺯', '≋', '⇣', 'ヂ', 'ت', 'ሊ', '㯋', 'ỻ', '㻹',
				'≖', '⇢', 'ノ', '٣', 'ሀ', '㯚', 'Ự', '㻪', '≊', '⇿', 'ヘ', 'ؠ', '\u1259', '㮕', 'ỻ', '㻺', '≊', '⇹', 'ろ', 'إ', 'ሰ', '븠', '븯', '븭', 'ꮸ', '躊', '꺒', '눨', '뇉', 'ꂽ',
				'陉', '艸', 'ꮰ', '躟', '꺌', '눽', '놇', 'ꂨ', '陪', '桄', '桒', '桊', '吝', '緜', '売', '磭', '摙', '柣', '盈', '䁣', '吞', '緗', '壷', '磫', '摖', '柨', '盁', '䁣', '吗', '緐',
				'壹', '磽', '摙', '柀', '䁓', '䃕', '䁜', '核', '簏', '嗜', '烬', '僬', '䱎', '俶', '廖', '栻', '簍', '喎', '烮', '僶', '䱆', '俾', '廛', '栦', '簚', '喎', '烧', '僱', '䱈', '俨',
				'廛', '根', '籎', '嗜', '烦', '僾', '䰏', '俩', '廔', '栻', '簇', '嗚', '烠', '僫', '䱀', '俪', '庚', '格', '簝', '嗏', '烪', '傸', '䱉', '俵', '庚', '栱', '簝', '嗛', '炩', '僽',
				'䱇', '修', '庚', '栱', '簂', '嗌', '烨', '僫', '䱆', '俾', '底', '栱', '簂', '嗌', '烨', '僶', '䱪', '而', '耔', '耜', '谗', '辫', '麌', '\uA879', '뱅', '関', '낺', '邫', '谅', '辋',
				'黋', 'ꡯ', '뱘', '閃', '낑', '邾', '谂', '辤', '麈', 'ꡢ', '뱃', '閡', '냸', '聴', '\uD945', '\uD959', '\uD954', '훩', '쟁', '\uF16D', '\uE50B', '쳝', '\uE9FC', '짠', '하', '훠', '쟍', '\uF120', '\uE557', '첉',
				'\uE9E9', '즡', '핍', '훾', '쟃', '\uF132', '\uE557', '쳑', '\uE9EF', '짯', '핗', '훩', '쟜', '\uF12D', '\uE557', '冾', '冫', '冬', '布', '伾', '秔', '淪', '䐯', '慄', '䄒', '嶬', '帞', '伳', '秗', '淶',
				'䐥', '慄', '䄁', '嶬', '市', '伸', '秚', '淠', '䐂', '獲', '獯', '獡', '糗', '淺', '嬂', '伮', '曽', '䏌', '揑', '罺', '糒', '淬', '孕', '伽', '曠', '䏎', '掙', '罫', '糗', '淹',
				'嬔', '伣', '曦', '䏉', '描', '罯', '粛', '淳', '嬆', '伮', '曌', '乄', '丆', '乐', '爊', '寗', '绱', '廦', '䉌', '䇤', '僞', '昬', '爉', '宙', '绺', '廪', '䉋', '䇢', '僁', '映',
				'牙', '寍', '绰', '廪', '䉊', '䇿', '僘', '映', '牙', '察', '绱', '庯', '䉊', '䇨', '像', '昮', '爌', '寷', '桬', '櫫', '桹', '盶', '䀏', '吾', '緹', '壂', '磂', '摽', '枅', '盢',
				'䀅', '吸', '緿', '壟', '磀', '摢', '柄', '盨', '䁋', '吵', '練', '壕', '磉', '摱', '染', '盡', '䀊', '呱', '緶', '壘', '磎', '摣', '某', '皥', '䀘', '吴', '緣', '壃', '磓', '摥',
				'柣', '皥', '䀙', '吾', '綱', '壅', '磉', '摿', '柌', '盱', '䀛', '吾', '綱', '壒', '磂', '摤', '柖', '盬', '䀇', '呱', '綽', '壅', '磉', '摿', '柌', '盱', '䀛', '吞', '綾', '壅',
				'磃', '摢', '柄', '盲', '䀙', '吾', '緗', '墖', '磟', '摖', '枅', '盪', '䀅', '呱', '緢', '壗', '碇', '摼', '柉', '盠', '䀜', '呱', '緢', '壗', '碇', '搫', '柖', '盱', '䀅', '吤',
				'緾', '壕', '磄', '摱', '枅', '盱', '䀅', '吴', '緼', '壓', '磋', '摤', '柑', '盠', '䀘', '呱', '緾', '壘', '碇', '摴', '柋', '盤', '䁋', '吶', '緿', '壟', '磉', '摹', '柂', '盷',
				'䀊', '吼', '綱', '壂', '磉', '摥', '柊', '盦', '䀈', '吰', '綱', '壓', '磋', '摷', '柋', '盬', '䀘', '呱', '緣', '壙', '碇', '摤', '柋', '盰', '䀄', '吲', '緲', '壗', '碇', '摵',
				'柉', '盢', '䀅', '吸', '緢', '墖', '磆', '搰', '柖', '盤', '䀃', '呱', '緥', '壘', '磂', '摹', '柉', '盦', '䁋', '吴', '緹', '壂', '碇', '摣', '柋', '盤', '䀎', '吼', '綱', '壅',
				'磎', '摸', '柑', '皥', '䀒', '吽', '緽', '壗', '磄', '摹', '柕', '盼', '䀟', '呱', '綪', '壅', '磉', '摿', '柌', '盱', '䀂', '吢', '緾', '壆', '碇', '摼', '柉', '盤', '䁋', '吴',
				'緢', '壙', '磋', '摳', '枅', '盶', '䀟', '吣', '緾', '壆', '磗', '摥', '柖', '皥', '䀟', '吿', '緤', '壙', '磄', '摳', '柄', '皥', '䀎', '吹', '緥', '墖', '磁', '摹', '枅', '盠',
				'䀟', '吰', '緲', '壟', '磃', '摾', '柌', '皥', '䀄', '吥', '綱', '壒', '磂', '摣', '某', '皥', '䁅', '吩', '練', '墘', '磡', '搰', '枞', '盢', '䀅', '吸', '緿', '壟', '磀', '摢',
				'柄', '盨', '䁋', '吴', '緽', '壆', '磊', '摹', '柖', '皥', '䀅', '吾', '綱', '壅', '磎', '搰', '柑', '盫', '䀞', '吾', '緲', '壕', '磆', '搿', '柑', '盫', '䀎', '吸', '緽', '壕',
				'碇', '摾', '柀', '盳', '䀂', '吶', '綱', '壓', '磏', '摤', '枅', '監', '䀂', '呱', '練', '壃', '磕', '摄', '쪦', '쯪', '쪰', '\uE2D2', '\uF6F7', '\uDF37', '精', '\uDA0E', '웺', '씁', '퐦', '\uE2C6',
				'\uF6E9', '\uDF3A', '﨑', '\uDA4D', '욵', '씛', '푯', '\uE2C4', '\uF6F8', '\uDF35', '精', '\uDA19', '용', '씆', '퐫', '\uE281', '\uF6E8', '\uDF3E', '行', '\uDA0C', '욹', '씆', '퐫', '\uE2CF', '\uF6F2', '\uDF7B', '漢', '\uDA01', '욻', '씝',
				'퐪', '\uE2D5', '\uF6FA', '\uDF37', '塚', '\uDA02', '욹', '앏', '퐡', '\uE2C8', '\uF6FC', '\uDF29', '精', '\uDA00', '웺', '씊', '퐣', '\uE2C3', '\uF6FA', '\uDF37', '凞', '\uDA0C', '욬', '씎', '푯', '\uE2CD', '\uF6FA', '\uDF2F', '﨓', '\uDA19',
				'웺', '씊', '퐧', '\uE2D5', '\uF6BB', '\uDF3F', '晴', '\uDA0C', '웺', '씋', '퐪', '\uE2D2', '\uF6EE', '\uDF7B', '塚', '\uDA0C', '욨', '씊', '퐻', '\uE2C0', '\uF6F7', '\uDF37', '﨓', '\uDA0E', '웺', '씁', '퐦', '\uE2C6', '\uF6E9', '\uDF3A',
				'﨑', '\uDA4D', '욿', '씇', '퐻', '\uE281', '\uF6F5', '\uDF3E', '神', '\uDA1A', '욮', '씊', '퐭', '\uE281', '\uF6F4', '\uDF32', '行', '\uDA0C', '욨', '앏', '퐪', '\uE2C9', '\uF6EF', '\uDF7B', '禍', '\uDA08', '웴', '씦', '푯', '\uE28D',
				'\uF6EF', '\uDF35', '神', '\uDA0E', '욨', '씊', '퐿', '\uE281', '\uF6F5', '\uDF32', '臭', '\uDA09', '욿', '씕', '퐦', '\uE2CD', '\uF6F2', '\uDF2F', '降', '\uDA4D', '욣', '씋', '퐮', '\uE2C4', '\uF6E9', '\uDF37', '精', '\uDA4D', '운', '씆',
				'퐨', '\uE2D3', '\uF6FA', '\uDF36', '臭', '\uDA0B', '욵', '앏', '퐣', '\uE2C4', '\uF6ED', '\uDF3E', '侮', '黽', '麽', '黪', '鋲', '酚', '聻', '뚓', 'ꊴ', '譩', '깔', '蹙', '鋱', '鄔', '聺', '뚟', 'ꊰ', '譯',
				'긇', '蹂', '鋯', '酑', '聦', '뚈', 'ꊵ', '譣', '긇', '蹐', '鋮', '鄔', '聦', '뚟', 'ꊢ', '譭', '깒', '蹸', '䔍', '䔂', '䔕', '疲', '喨', '䤘', '䪨', '寄', '浾', '神', '傕', '疺',
				'喣', '䤝', '䪰', '宐', '浯', '祣', 'ﾷ', '￨', 'ﾮ', '쏮', '\uEA2F', '켃', '\uEF15', '\uF3A9', '\uF013', '\uE131', 'ퟓ', '쎪', '\uEA39', '켃', '\uEF13', '\uF3A2', '\uF00A', '\uE137', 'ퟃ', '쏥', '\uEA3A', '콍', '\uEF08', '\uF3B9',
				'\uF011', '\uE136', 'ퟃ', '쎪', '\uEA2E', '켃', '\uEF1D', '\uF3EB', '\uF019', '\uE130', 'ퟟ', '쏦', '\uEA6A', '콁', '\uEF19', '\uF3BE', '\uF012', '\uE13F', 'ퟆ', '쎪', '\uEA3E', '켃', '\uEF19', '\uF3A6', '\uF01B', '\uE132', 'ퟄ', '쏾', '\uEA2F', '켞',
				'\uEF5C', '\uF3BF', '\uF010', '\uE13B', 'ퟂ', '쏸', '\uEA3F', '켎', '\uEF5C', '\uF3BF', '\uF01B', '\uE110', '錸', '錴', '錢', '蚠', 'ꎌ', '莚', '鼨', '鳑', '趶', '뭑', '꽬', '蚡', 'ꎃ', '莁', '鼐', '\uDBF4', '\uDBA4', '\uDBEF',
				'앹', '\uF396', '\uE7A2', '칦', '\uEB41', '쭝', '\uD7A8', '푘', '앿', '\uF3D3', '\uE7A6', '칽', '\uEB0E', '쭋', 'ퟭ', '푄', '씽', '\uF396', '\uE7BF', '침', '\uEB46', '쬟', '\uD7FC', '표', '앵', '\uF387', '\uE7E9', '칺', '\uEB40', '쭐',
				'ퟡ', '푉', '앾', '\uF392', '\uE7BA', '칧', '\uEB4F', '쭍', '\uD7FC', '퐝', '앻', '\uF39C', '\uE7E9', '칬', '\uEB5B', '쭓', 'ퟩ', '푫', 'ꔣ', 'ꖵ', 'ꔿ', 'ꪓ', '뮩', '赊', '饻', '났', '開', '떝', 'ꤼ', '\uAACA',
				'뮾', '赊', '饫', '낱', '閚', '떋', 'ꤾ', '\uAACA', '뮥', '赐', '餾', '낺', '閜', '떜', '꤭', 'ꪏ', '뮼', '赊', '饱', '낽', '闙', '뗄', '꤬', 'ꪞ', '뮤', '赁', '饳', '낫', '開', '떜',
				'꤬', 'ꪄ', '뮣', '贄', '饰', '낷', '閞', '떚', 'ꤾ', 'ꪇ', '믪', '赈', '饲', '낿', '闙', '떚', 'ꤰ', 'ꪌ', '믪', '赗', '饪', '낭', '閖', '떋', '\uA97F', '\uAAC4', '뮲', '赁', '餾', '낭',
				'閊', '떇', 'ꤳ', '\uAAC5', '뮾', '赍', '饸', '낱', '開', '떘', '\uA97F', 'ꪌ', '뮥', '贄', '饳', '낫', '閪', '걸', '걼', '걥', '닥', '萇', '造', '맑', '嵳', '嵰', '嵭', '燽', '堫', '紌',
				'䌤', '䌦', '䌻', '䍏', '忯', '\uD84C', '\uD851', '\uD86C', '죴', '푂', 'ퟠ', '웑', '\uF02E', '\uE41C', '췐', '\uE8E4', '죦', '푠', 'ퟷ', '움', '\uF02F', '\uE403', '췾', '\uE8E2', '죢', '푛', 'ퟷ', '웄', '\uF006', '\uE405',
				'췃', '\uE8F7', '죯', '푳', 'ퟩ', '웑', '\uF028', '㙺', '㙰', '㙛', '⣷', 'Ḙ', '\u0A34', '⏒', '۔', '⛂', '㩩', '㧾', '⣴', 'ḍ', '羳', '羱', '羑', '竦', '忁', '魒', '魐', '魱', '螝', '萳',
				'嵈', '嵊', '嵬', '旯', '燝', '붥', '붲', '부', '눂', 'ꌣ', '闋', '臬', '꠨', '贖', '괜', '놺', '눟', 'ꌩ', '闦', '臰', '\uA83B', '贍', '괏', '놼', '눿', 'ꌢ', '闏', '臭', '꠴', '贐',
				'괍', '뽝', '뽒', '뽻', '꿕', '덨', '냁', 'ꇜ', '霹', '茒', '꫁', '迢', '꿅', '덏', '냹', 'ꇁ', '霶', '茏', '\uAAC3', '㶴', '㶵', '㶓', 'ᖈ', '꽗', '꽕', '꽿', '輭', '꼿', '᪾', '᪼',
				'᪗', 'ה', 'ᓧ', '狲', '狰', '狘', '幧', '瞿', '掑', '排', '掺', '䏸', '揾', '罎', '铳', '铰', '铟', '蠼', '讙', '骹', '\u1C8F', '\u1C8C', 'Ტ', 'ዕ', '\u2438', '】', 'ꘂ', 'ꘁ', '\uA62C', '誌',
				'ꍌ', '虻', '⧎', '⧍', '⧡', 'ধ', '⦥', '㔑', '\uE9D2', '\uE9D1', '\uE9E2', '\uF51D', '\uF6B3', '\uE798', '㣰', '㣺', '㣁', 'ႊ', 'ӽ', '\u2D76', 'ࠊ', '⡩', '㓉', '㝫', '♘', 'Ⴒ', 'ҏ', '̵', '̨', '̇',
				'⭖', '㽩', 'ᚭ', '㎝', '᎖', '༝', 'ಎ', 'ᶹ', '⭖', '㽩', 'ᚭ', '㎽', 'ᎊ', '༬', 'ಗ', 'ᶿ', '⭝', '㽛', 'ᚪ', '㎊', 'Ꭹ', '༢', 'ಒ', 'ᶽ', '⭰', '㽧', 'ᚰ', '㎎', 'Ꭽ', 'ṯ',
				'Ṧ', 'Ṝ', '໊', 'ቼ', 'ᇕ', 'ì', '㙇', '∦', '௪', '⻐', '໐', '\uD89E', '\uD891', '\uD8AA', '촗', '\uE834', '젼', '풐', '휴', '옄', '\uF0F8', '\uE4D5', '촂', '\uE82E', '졺', '풖', '휯', '옒', '\uF0ED', '∍',
				'⊑', '∸', 'ኪ', '㋷', '⸊', 'ⷤ', '㳞', '\u0A7E', 'Ṟ', '㞕', 'ኣ', '㊨', '⸞', '\u2DA7', '㳄', '੯', 'ṃ', '㞞', 'ኸ', '㊶', '⸂', 'ⶡ', '㲖', 'ਪ', 'Ṃ', '㞟', 'እ', '㊴', '⸴', 'ⷤ',
				'㳉', 'ਪ', 'ṍ', '㟀', 'ኬ', '㋦', '⹋', 'ⶡ', '㲀', '\u0A65', 'ṓ', '㟐', 'እ', '㊩', '⸃', 'ⶶ', '㲡', 'ਪ', 'ḝ', '㟐', 'ኳ', '㊣', '⸝', 'ⶭ', '㲅', '੬', 'Ḑ', '㞘', 'ኤ', '㊣',
				'⸃', 'ⶢ', '㲁', '\u0A78', 'Ḑ', '㞞', 'ኲ', '㊭', '⸞', 'ⶰ', '㳄', '\u0A62', 'Ṅ', '㞅', 'ኖ', '㋦', '⹜', 'ⷤ', '㲐', '\u0A64', 'ṕ', '㞙', 'ኻ', '㊅', '⹑', 'ⶰ', '㲁', '\u0A61', 'ṓ', '㞟',
				'ኄ', '㊤', '⸔', 'ⶓ', '䵙', '䴔', '䵯', '緾', '嶢', '䅞', '䊰', '厊', '攺', '焅', '壋', '緯', '巫', '䅄', '䋠', '厐', '攭', '焗', '壁', '締', '巽', '䅗', '䋠', '厐', '攪', '焋',
				'壊', '緭', '巳', '䅦', '䊰', '厝', '敾', '焝', '壐', '緪', '巤', '䅌', '䋤', '叓', '攟', '焗', '壗', '緦', '己', '䅊', '䋢', '叠', '\uE4E9', '\uE4E4', '\uE4DE', '푁', '\uF447', '\uE8F1', '\uEB52', '祐',
				'첉', '\uD8B1', '\uF158', '푚', '\uF456', '\uE8F9', '\uEB55', '祉', '\uDB59', '\uDB54', '\uDB61', '\uEBED', '쯷', '흎', '퓿', '엄', '\uF301', '\uE70C', '컗', '\uEBE6', '쯠', '흃', '퓵', '엂', '蔉', '蔂', '蔰', '襕', '課', '鮏',
				'굼', '륆', '邑', '뗳', '閒', '褡', '誔', '鮨', '鮈', '鯎', '鮲', '謭', '鞑', '鐪', '蔎', '돻', 'Ꞛ', '踁', 'ꬷ', '謭', '韚', '鐯', '蔎', '돦', 'ꟁ', '踔', 'ꬶ', '謪', '鞘', '鐠',
				'蔗', '돡', 'Ꟛ', '踒', 'ꬽ', '謯', '韚', '鐤', '蔗', '돦', 'ꟙ', '蹚', 'ꭽ', '譹', '鞇', '鐱', '蔕', '돻', '\uA7DD', 'ꄉ', 'ꄗ', 'ꄲ', '醽', '놫', '괒', '꺯', '뾌', '褮', '鵆', '뒑',
				'醠', '놷', '굕', '꺲', '뾏', '襨', '鴔', '뒓', '醽', '놫', '괁', '꺩', '뾁', '襹', '鴔', '뒀', '醦', '놭', '괐', '꺭', '뾉', '襚', 'ؿ', 'غ', '\u0603', '㚑', '\u169D', 'ਮ', 'ট', 'ᢚ',
				'蒹', '蒩', '蒄', '곚', '룡', '鄰', '됌', '鐇', '袔', '謉', '騣', '곒', '룱', '鄫', '됊', '鐄', '袠', '謂', '騀', '都', '諸', '礼', '왳', '\uEFA8', '쪝', '\uEAAE', '尨', '尳', '尗', '沗',
				'䲄', '倵', '厓', '䊤', '瑙', '恰', '䦙', '沆', '䲍', '倵', '厕', '䊲', '瑁', '恺', '䦖', '沗', '䲗', '倵', '厂', '䊨', '瑉', '恼', '䦡', '沀', '䲆', '倗', 'ⵥ', '\u2D69', 'ⴥ', '㷝',
				'ⅼ', '⋞', '㏹', 'Ԗ', 'ᄭ', '㣞', '᷑', '㷡', 'ⅽ', '⋊', '㏏', '↠', '↪', '⇡', '㼬', '\u09D5', 'ᷨ', '㐩', 'ᄏ', 'ㄭ', 'ⶵ', '⸇', '㼠', '৪', '\uE0A7', '\uE0A8', '\uE0E5', '\uECAF', '\uEF1B', '\uFE01',
				'죋', '\uDCF9', '\uF535', '퀓', '\uF027', '\uECAF', '\uEF00', '︯', '죒', '\uDCE8', '\uF53B', '퀪', '\uF7C9', '\uF7CE', '\uF78A', '읧', '\uE76C', 'ﯔ', '\uF872', '\uE952', '\uDFAF', '쮣', '㹭', '㹾', '㸩', '㈱', '㆞', '⃰', 'ᘃ', 'ȱ',
				'⯇', '໓', '⻈', '㉐', '㇈', '⃡', 'ᘉ', 'Ⱦ', '⯱', '\u0EF4', '\u2EF9', '㉅', '\u31EA', '\u20CD', '쳱', '쳪', '체', '툷', '\uE485', '\uF0B8', '\uD962', 'ﱎ', '\uDC57', '샸', '썊', '퉬', '\uE485', '\uF0A2', '\uD965', 'ﰄ',
				'\uDC0B', '샻', '쌗', '퉾', '\uE493', '\uF0BE', '\uD923', 'ﱂ', '\uDC4A', '샬', '썖', '퉽', '\uE486', '\uF0A3', '\uE309', '\uE359', '\uE34F', '\uF3A7', '\uEF07', '\uECB5', 'ﶄ', '쭫', '\uDF57', '\uF69B', '펡', '\uF3B2', '\uEF55', '\uECAE', 'ﶅ', '쭥',
				'\uDF5B', '\uF6A0', '폳', '\uF3AA', '\uEF06', '\uECA5', 'ﶒ', '쭨', '\uDF51', '\uF6A6', '폳', '\uF3A5', '\uEF1B', '\uECA9', 'ﶔ', '쭼', '\uDF55', '\uF680', '펀', '\uF3E2', '\uEF58', '\uECE0', 'ﶎ', '쭫', '\uDF5F', '\uF69B', '펇', '\uF3E2', '\uEF1D', '\uECB3',
				'ﶅ', '쭼', '\uDF52', '\uF691', '펁', '쉥', '숤', '숢', '\uEA1F', '﹩', 'ퟣ', '\uF29F', '튔', '칷', '췃', '\uDCE5', '\uEA16', '︻', '\uD7FD', '\uF2D3', '틋', '칊', '춌', '\uDCA1', '\uEA42', '︥', '\uD7A8', '\uF2C4', '튎', '츴',
				'춌', '\uDCF5', '\uEA10', '︷', 'ퟬ', '\uF2CC', '틇', '칑', '췘', '\uDCE9', '\uEA25', '᧩', '᧠', 'ᦡ', 'े', 'ᗥ', 'ᙙ', 'ݔ', '㆚', '▱', '౧', '⥀', 'ॣ', 'ᐋ', 'ᐟ', 'ᑂ', '᠃', 'ᮣ', 'આ', '㰢',
				'⡏', 'Ƅ', 'Ⓘ', 'Ҵ', '᠄', '᮫', 'ઊ', '㱓', '⡝', 'Ƙ', '⒰', 'Ң', '᠘', 'ᮺ', 'ઃ', '㱿', '쐚', '쐖', '쑐', '쮷', '\uDA96', '\uEC73', '\uF840', '톎', '\uF4B3', '풢', '젧', '쯳', '\uDA87', '\uEC72',
				'\uF869', '㎇', '㏊', '㏌', '㰫', 'ⴋ', 'ᯆ', 'ྚ', '☊', '̲', '⌸', '㾨', '㱮', 'ⴊ', 'ᯥ', '\u0FDF', '☎', '̳', '⌭', '㾉', '㰯', 'ⴛ', 'ᯇ', 'ྚ', '♗', 'ͽ', '⍥', '㾂', '㰭', 'ⴀ',
				'ᯥ', '࿈', '☈', '̨', '⌏', '㿛', '㰺', 'ⴀ', '\u1BF5', '࿕', '☙', '̾', '⌍', '㿓', '㱮', 'ⴚ', '᯳', '࿕', '☹', '\uF578', '\uF56F', '\uF534', '\uE59A', '泌', '\uFADD', '\uEBF4', '\uDD2C', '쥭', '\uE0A5', '엌',
				'\uE5DA', '北', '遲', '\uEBF0', '\uDD32', '쥥', '\uE0A8', '얂', '\uE5C0', '索', '齃', '\uEBF6', '\uDD0D', '줤', '\uE0C8', '朕', '朎', '杘', '梡', '种', '佩', '嬈', '狒', '型', '瞗', '歉', '棱', '秜', '佯', '嬘',
				'犓', '埯', '石', '歉', '梮', '禙', '佶', '孚', '犧', '垣', '瞻', '權', '梲', '禝', '佑', 'ਊ', '\u0A12', '\u0A44', '㪣', '᪳', 'ؓ', '֧', 'ᒑ', '≢', '㘘', '\u1FC5', '㪦', '\u1AEE', 'ؓ', '֧',
				'ᒂ', '≿', '㙃', 'Ῐ', '㪹', '᪱', 'ؗ', '֭', 'ᒆ', '≽', '㙘', 'Ῐ', '⡾', '⣲', '⠱', '㢎', '\u242B', '⟙', '㛸', '\u0010', 'ᐷ', '㷪', 'ᣊ', '㣜', '⑤', '⟒', '㛳', '9', 'ᑣ', '㶯',
				'ᣀ', '㣜', '⑂', '➟', '㚷', '*', 'ᐆ', '㷖', 'ᣨ', '㣴', '\u2454', '➗', '㚾', '\u0017', 'ᐬ', '㷪', 'ᣐ', '㣜', '⑬', '⟞', '㛱', '\u001C', 'ᐧ', '㶣', 'ᢈ', '㣑', '⑫', '➟', '㚷', '\n',
				'ᐦ', '㷪', 'ᣖ', '㣁', '⑬', '⟂', '㛸', '\u001A', 'ᑣ', '㷌', 'ᣰ', '㣻', '\u244B', '➗', '㛒', ':', 'ᐂ', '㷏', 'ᣴ', '㣰', '\u2450', '➗', '㛅', '6', 'ᑣ', '㷗', '\u18F6', '㣰', '\u2451', '⟹',
				'㛞', '妶', '姾', '姦', '斣', '䱫', '椟', '䤉', '喤', '嘚', '䜲', '燄', '旹', '䰿', '椟', '䤓', '喣', '噟', '䜌', '燥', '旘', '䰂', '椴', '䤸', '嗪', '嘫', '䜐', '燿', '斫', '䰍',
				'椥', '䥝', '喏', '嘳', '䜝', '燰', '旟', '䱫', '椩', '䤩', '喋', '嘺', '䜍', '燲', '楫', '楪', '椺', '改'
			};
			char[] key = "KEYCHARS".ToCharArray();
			// Slot numbers produced by LookupString must stay below 82, or the cache access throws
			// IndexOutOfRangeException.
			StringCache = new string[82];
			KeyChars = key;
			ComponentHelper.Ⴗ();
		}

		/// <summary>
		/// Each of the helpers below acts only when XOR of its two trailing arguments, minus a
		/// fixed constant, is zero. Otherwise it does nothing or returns a fixed default. Callers
		/// must pass a matching pair; here the required XOR is 48.
		/// </summary>
		[SecuritySafeCritical]
		internal static Assembly GetExecutingAssembly(char key, short salt)
		{
			if (((salt ^ key) - 48) != 0)
			{
				return null;
			}
			return Assembly.GetExecutingAssembly();
		}

		/// <summary>
		/// This returns the string stored at the given position of EncryptedStrings and caches it
		/// per slot, so later calls for the same slot skip rebuilding. The seed and offset only
		/// select the position; the assembly argument is not used.
		/// </summary>
		internal static string LookupString(Assembly assembly, int seed, byte flags, int offset)
		{
			// The index is offset XOR 20550104 XOR seed. Passing a different seed/offset pair that
			// gives the same index returns the same string.
			int index = offset ^ 20550104 ^ seed;
			// The cache slot comes from the first and third characters of the entry. Two entries
			// that map to the same slot would return whichever was cached first.
			int slot = EncryptedStrings[index + 2] ^ EncryptedStrings[index];
			string cached = StringCache[slot];
			if (cached != null)
			{
				return cached;
			}
			var builder = new StringBuilder();
			int position = index;
			char mask = EncryptedStrings[position];
			// The header is the second character unmasked by the first. Bits 0–4 and 6–15 together
			// give the length, and bit 5 flags an extra length character. For example, header 69
			// gives 69 & 31 = 5, plus (69 & 64) >> 1 = 32, for a length of 37. Bit 5 is clear, so
			// no extension follows.
			int header = EncryptedStrings[position + 1] ^ mask;
			position += 3;
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// When bit 5 is set, the length found so far is shifted left 15 bits and the next
				// character, unmasked, is added in. This allows lengths beyond 16 bits.
				length = length << 15 | EncryptedStrings[position++] ^ mask;
			}
			int keyLength = KeyChars.Length;
			// Characters are read from the end of the entry backwards (position + length - i), so
			// the output is the stored text reversed. Each character is XORed with the mask and
			// with a key character chosen by (i + position + 17) mod the key length.
			for (int i = 1; i <= length; i++)
			{
				builder.Append((char)(mask ^ EncryptedStrings[position + length - i] ^ KeyChars[(i + position + 17) % keyLength]));
			}
			string result = builder.ToString();
			// The result is only stored after it is fully built. Two threads may both build the
			// same string, but each stores the same value.
			StringCache[slot] = result;
			return result;
		}

		[SecuritySafeCritical]
		internal static object InvokeSafely<T0, T1>(T0 control, T1 method, short key, int salt) where T0 : Control where T1 : Delegate
		{
			// If the pair does not give 80, no Invoke happens and null is returned. In that case
			// the delegate never runs.
			if (((salt ^ key) - 80) != 0)
			{
				return null;
			}
			return control.Invoke(method);
		}

		[SecuritySafeCritical]
		internal static SuperTabControlBox GetControlBox<T0>(T0 tabControl, short key, char salt) where T0 : SuperTabControl
		{
			if (((key ^ salt) - 122) != 0)
			{
				return null;
			}
			return tabControl.ControlBox;
		}

		[SecuritySafeCritical]
		internal static void SetControlName<T0, T1>(T1 control, T0 name, char key, int salt) where T0 : class where T1 : Control
		{
			// The name is assigned only if the pair XORs to 103. For example, 'Ơ' (416) with 455
			// gives 103, so the panel is named.
			if (((salt ^ key) - 103) == 0)
			{
				control.Name = (string)(object)name;
			}
		}

		[SecuritySafeCritical]
		internal static void SetAllowSelection<T0>(T0 element, bool allow, char key, int salt) where T0 : GridElement
		{
			// The selection flag is left unchanged unless the pair XORs to 78.
			if (((key ^ salt) - 78) == 0)
			{
				element.AllowSelection = allow;
			}
		}

		[SecuritySafeCritical]
		internal static Color GetDefaultColor(char key, short salt)
		{
			// With a mismatched pair, the result is default(Color), which is transparent black
			// with A = 0, not Green.
			return ((salt ^ key) - 84) == 0 ? Color.Green : default(Color);
		}

		[SecuritySafeCritical]
		internal static string GetSymbolName<T0>(T0 symbol, char key, short salt) where T0 : DataFeed.SymbolSelection
		{
			// XOR 65 returns Name and XOR 66 returns Identifier. Any other value returns null.
			switch ((salt ^ key) - 65)
			{
				case 0:
					return symbol.Name;
				case 1:
					return symbol.Identifier;
				default:
					return null;
			}
		}

		[SecuritySafeCritical]
		internal static DateTime GetCurrentTime(short key, int salt)
		{
			// With a mismatched pair, the result is DateTime.MinValue, not the current time.
			return ((salt ^ key) - 86) == 0 ? DateTime.Now : default(DateTime);
		}

		[SecuritySafeCritical]
		internal static DevComponents.AdvTree.CellCollection GetNodeCells<T0>(T0 node, char key, short salt) where T0 : DevComponents.AdvTree.Node
		{
			return ((salt ^ key) - 16) == 0 ? node.Cells : null;
		}

		[SecuritySafeCritical]
		internal static void RaiseNewQuote<T0, T1>(T1 handler, T0 tick, int key, char salt) where T0 : DataFeed.Tick where T1 : DataFeed.NewQuoteHandler
		{
			if (((salt ^ key) - 84) == 0)
			{
				handler.Invoke(tick);
			}
		}

		[SecuritySafeCritical]
		internal static double GetFilledPrice<T0>(T0 order, short key, char salt) where T0 : DataFeed.RealMarketOrder
		{
			// With a mismatched pair, a fixed non-zero number is returned instead of the order's
			// filled price.
			return ((key ^ salt) - 127) == 0 ? order.FilledPrice : 0.2936147495140467;
		}

		[SecuritySafeCritical]
		internal static void CloseStream<T0>(T0 stream, char key, int salt) where T0 : Stream
		{
			if (((salt ^ key) - 70) == 0)
			{
				stream.Close();
			}
		}

		[SecuritySafeCritical]
		internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, int key, short salt) where T0 : class
		{
			if (((key ^ salt) - 97) != 0)
			{
				return null;
			}
			return ((string)(object)text).Split(separators, options);
		}

		[SecuritySafeCritical]
		internal static double RaisePower(double x, double y, short key, char salt)
		{
			// With a mismatched pair, Math.Pow is skipped and a fixed constant is returned.
			return ((salt ^ key) - 120) == 0 ? Math.Pow(x, y) : 0.1498258649250836;
		}

		[SecuritySafeCritical]
		internal static bool IsNullValue<T0>(T0 reader, int ordinal, int key, short salt) where T0 : DbDataReader
		{
			// With a mismatched pair, every column reads as DBNull (true), so callers skip the
			// value.
			return ((key ^ salt) - 86) == 0 ? reader.IsDBNull(ordinal) : true;
		}

		[SecuritySafeCritical]
		internal static void SetParameterValue<T0, T1>(T1 parameter, T0 value, short key, int salt) where T1 : DbParameter
		{
			// The parameter keeps its previous Value unless the pair XORs to 88.
			if (((salt ^ key) - 88) == 0)
			{
				parameter.Value = value;
			}
		}

		[SecuritySafeCritical]
		internal static decimal MultiplyDecimal(decimal x, decimal y, char key, short salt)
		{
			// With a mismatched pair, the product is 0m.
			return ((salt ^ key) - 22) == 0 ? x * y : 0m;
		}

		[SecuritySafeCritical]
		internal static DataFeed.OrderRequest GetOrderResult<T0>(T0 form, char key, short salt) where T0 : DataFeed.FrmGenericEditOrder
		{
			if (((key ^ salt) - 90) != 0)
			{
				return null;
			}
			// When Result is not an OrderRequest, the "as" cast yields null, the same as a
			// mismatched pair.
			return form.Result as DataFeed.OrderRequest;
		}
	}
}
