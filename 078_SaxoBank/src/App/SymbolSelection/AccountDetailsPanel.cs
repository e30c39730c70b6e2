/*
 * Shows a read-only, two-column grid of account details taken from a user details response, with
 * one row for each field that is present. The constructor first runs InitializeComponent, which
 * builds the panel, the grid and its two columns. It then collects a GridRowBuilder for each
 * present field in a fixed order, adjusts the grid and passes the list to GridRowBuilder.Populate;
 * the cell tooltip handler later reads a builder back from the row Tag and shows its Key.
 * DecodeString rebuilds strings from the static encodedText table with the eight-char decodeKey
 * and caches each result in decodedCache; the static constructor fills all three before any use
 * and attaches a resource resolve handler once per application domain. The other static helpers
 * each forward to a single property, method, operator or constant, except ConfigureGridPanel,
 * IsControlDisposed and SetFilledAmount, which pick one of two members from the XOR of their last
 * two arguments.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank.Resources.Controls.AccountDetails;
using beeUI;

namespace App.SymbolSelection
{
	/// <summary>
	/// A user control that lays out a panel holding a grid. Rows are built once in the constructor
	/// and are never refreshed afterwards, so showing changed details needs a new instance.
	/// </summary>
	internal sealed class AccountDetailsPanel : UserControl
	{
		/// <summary>
		/// The grid created in InitializeComponent and placed inside parts.Panel. Its PrimaryGrid
		/// receives the rows and is set read-only both in InitializeComponent and again in the
		/// constructor.
		/// </summary>
		private beeSuperGrid grid;

		/// <summary>
		/// The first column added to PrimaryGrid, at index 0. The second column is kept in
		/// parts.Column and is added right after it.
		/// </summary>
		private GridColumn colText;

		/// <summary>
		/// Set to true the first time RegisterResourceResolver attaches its handler. It is checked
		/// both outside and inside the lock, so any later call returns without attaching the
		/// handler a second time.
		/// </summary>
		private static bool resolverRegistered;

		/// <summary>
		/// Holds the outer PanelEx, the second grid column and the Container that Dispose releases;
		/// InitializeComponent assigns the panel and the column.
		/// </summary>
		private LoginEnvironmentControl.ComponentBundle parts;

		/// <summary>
		/// Eight chars used in rotation by DecodeString. Each decoded char takes the key char at
		/// index (i + position + 17) % 8.
		/// </summary>
		private static readonly char[] decodeKey;

		/// <summary>
		/// A flat table read only by DecodeString. An entry begins at a computed index with a mask
		/// char, a header char and a cache-slot char. An optional extra length char and the encoded
		/// chars follow, the encoded chars stored last-to-first.
		/// </summary>
		private static readonly char[] encodedText;

		/// <summary>
		/// One slot for each decoded string. A slot index taken from the table that falls outside
		/// 0..83 throws IndexOutOfRangeException in DecodeString.
		/// </summary>
		private static readonly string[] decodedCache;

		/// <summary>
		/// Builds rows only for the fields that carry a value. The list order (client key, culture,
		/// language, last login status and time, legal asset types, terms flag, name, time zone,
		/// user id, user key) is the order shown in the grid.
		/// </summary>
		public AccountDetailsPanel(global::SaxoBank.UserDetailsResponse userDetails)
		{
			// Must run first: every later statement uses this.grid, which stays null until
			// InitializeComponent creates it.
			this.InitializeComponent();
			// A null response returns before Populate runs and before the tooltip handler is
			// attached. The grid then keeps only its InitializeComponent settings, shows no rows
			// and raises no tooltips.
			if (userDetails == null)
			{
				return;
			}
			// Each entry becomes one grid row; Title, Value and Key are set on every builder, and
			// the tooltip shows Key.
			List<GridRowBuilder> list = new List<GridRowBuilder>();
			// String fields are skipped when they are null or empty, so an empty string gives no
			// row at all rather than a row with a blank value.
			if (!string.IsNullOrEmpty(userDetails.ClientKey))
			{
				list.Add(new GridRowBuilder()
				{
					Title = ArgumentChecks.Ⴜ(null, 1832065155, 7, null),
					Value = userDetails.ClientKey,
					Key = ArgumentChecks.Ⴜ(null, 1832065809, 2, null),
				});
			}
			if (!string.IsNullOrEmpty(userDetails.Culture))
			{
				list.Add(new GridRowBuilder()
				{
					Title = LogFactory.Ⴓ(970213186, null, 7, 27),
					Value = userDetails.Culture,
					Key = ArgumentChecks.Ⴜ(null, 1832065866, 2, null),
				});
			}
			if (!string.IsNullOrEmpty(userDetails.Language))
			{
				list.Add(new GridRowBuilder()
				{
					Title = LogFactory.Ⴓ(970213199, null, 0, 0),
					Value = userDetails.Language,
					Key = ArgumentChecks.Ⴜ(null, 1832065688, 1, null),
				});
			}
			// The nullable status is copied into a local only to test HasValue. The row shows the
			// enum's ToString text, which is the member name, or the number when the value matches
			// no defined member.
			global::SaxoBank.LoginStatus? lastLoginStatus = userDetails.LastLoginStatus;
			if (lastLoginStatus.HasValue)
			{
				list.Add(new GridRowBuilder()
				{
					Title = ControlUtilities.DecodeText(6, 1392413225, null),
					Value = userDetails.LastLoginStatus.Value.ToString(),
					Key = ArgumentChecks.Ⴜ(null, 1832065764, 7, null),
				});
			}
			// A missing time adds no row. A present one is copied into a local because the helper
			// below takes it by ref.
			if (userDetails.LastLoginTime.HasValue)
			{
				DateTime lastLoginTime = userDetails.LastLoginTime.Value;
				list.Add(new GridRowBuilder()
				{
					Title = ControlUtilities.DecodeText(2, 1392413649, null),
					Value = ControlLookup.Ⴐ<string>(ref lastLoginTime, ArgumentChecks.Ⴅ(28818282, 2, '~', null), 1004, 1018),
					Key = AccountDetailsPanel.DecodeString(13, typeof(SelectionViewModel), 213689805, 7),
				});
			}
			// A null array skips the row. An empty array still adds a row whose Value is an empty
			// string, because string.Join over an empty list returns "".
			if (userDetails.LegalAssetTypes != null)
			{
				List<string> list2 = new List<string>();
				global::SaxoBank.AssetType[] legalAssetTypes = userDetails.LegalAssetTypes;
				// Converts each asset type to its enum name in array order; duplicates are kept,
				// so the same type listed twice appears twice.
				for (int i = 0; i < legalAssetTypes.Length; i++)
				{
					global::SaxoBank.AssetType assetType = legalAssetTypes[i];
					list2.Add(assetType.ToString());
				}
				// Joins the names with the separator string returned by the helper; for example,
				// two types A and B give "A", then the separator, then "B".
				string text = string.Join(LogFactory.Ⴓ(970212583, null, 8, 5), list2);
				list.Add(new GridRowBuilder()
				{
					Title = ControlUtilities.DecodeText(5, 1392413273, null),
					Value = text,
					Key = AccountDetailsPanel.DecodeString(12, typeof(LoginEnvironmentControl), 213689770, 6)
				});
			}
			// A null flag skips the row. True and false each pick a different Value string from
			// the helper.
			bool? marketDataViaOpenApiTermsAccepted = userDetails.MarketDataViaOpenApiTermsAccepted;
			if (marketDataViaOpenApiTermsAccepted.HasValue)
			{
				list.Add(new GridRowBuilder()
				{
					Title = WaitForm.DecodeCachedText(234861913, '\u0015', 4, 6),
					Value = (userDetails.MarketDataViaOpenApiTermsAccepted.Value ? ArgumentChecks.Ⴜ(null, 1832065980, 2, null) : ArgumentChecks.Ⴜ(null, 1832065968, 3, null)),
					Key = ArgumentChecks.Ⴜ(null, 1832065550, 5, null)
				});
			}
			if (!string.IsNullOrEmpty(userDetails.Name))
			{
				list.Add(new GridRowBuilder()
				{
					Title = LogFactory.Ⴓ(970213247, null, 7, 5),
					Value = userDetails.Name,
					Key = ArgumentChecks.Ⴜ(null, 1832065621, 7, null)
				});
			}
			// The time zone id is shown through ToString on its value, with no lookup or
			// formatting.
			if (userDetails.TimeZoneID.HasValue)
			{
				list.Add(new GridRowBuilder()
				{
					Title = ControlUtilities.DecodeText(0, 1392413633, null),
					Value = userDetails.TimeZoneID.Value.ToString(),
					Key = LogFactory.Ⴓ(970213216, null, 1, 7)
				});
			}
			if (!string.IsNullOrEmpty(userDetails.UserID))
			{
				list.Add(new GridRowBuilder()
				{
					Title = GridRowBuilder.DecodeString(1287552007, 5, ']'),
					Value = userDetails.UserID,
					Key = LogFactory.Ⴓ(970213248, null, 2, 25)
				});
			}
			if (!string.IsNullOrEmpty(userDetails.UserKey))
			{
				list.Add(new GridRowBuilder()
				{
					Title = GridRowBuilder.DecodeString(1287552000, 8, '·'),
					Value = userDetails.UserKey,
					Key = LogFactory.Ⴓ(970213307, null, 1, 22)
				});
			}
			// This block runs after InitializeComponent, so any value assigned here replaces the
			// one set there. ShowTreeLines is set for the first time here, and ReadOnly,
			// MultiSelect and NoRowsText are each assigned a second time.
			GridRowBuilder.ႤႷ<Font, SuperGridControl>(this.grid, CtlAccountBalance.ႣႤ<Control>(this, 'å', 194), 480, 411);
			LoginEnvironmentControl.SetExpandButtonType<SuperGridControl>(this.grid, (ExpandButtonType)2, 'ʿ', 668);
			FrmSymbolSelection.ႰႨ<GridPanel>(this.grid.PrimaryGrid, false, 'Ͱ', 819);
			AccountTabsControl.SetContainerTreeButton<GridContainer>(this.grid.PrimaryGrid, true, 663, '˸');
			FrmSymbolSelection.ႰႳ<GridPanel>(this.grid.PrimaryGrid, true, 529, 554);
			// Editing, multi-selection and drag-and-drop are all turned off; the panel only
			// displays values.
			this.grid.PrimaryGrid.ShowTreeLines = true;
			this.grid.PrimaryGrid.AllowEdit = false;
			this.grid.PrimaryGrid.ReadOnly = true;
			this.grid.PrimaryGrid.MultiSelect = false;
			this.grid.AllowDrop = false;
			// Replaces the NoRowsText loaded from resources in InitializeComponent. It is what the
			// grid shows when the response has none of the fields above.
			this.grid.PrimaryGrid.NoRowsText = GridRowBuilder.DecodeString(1287552180, 6, 's');
			// Runs only after the grid is configured. The tooltip handler expects each row's Tag
			// to hold a GridRowBuilder, and a row with any other Tag shows no tooltip.
			GridRowBuilder.Populate(list, this.grid.PrimaryGrid);
			// Attached last, and only for a non-null response, so a grid built from null details
			// never raises this handler.
			this.grid.GetCellToolTip += this.Grid_GetCellToolTip;
		}

		/// <summary>
		/// Decides the tooltip for a hovered cell: the Key of the row's builder, or none.
		/// </summary>
		private void Grid_GetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			// A null argument leaves nothing to update.
			if (e == null)
			{
				return;
			}
			// Called before any check. e.Cancel is set to false only at the very end, so each
			// early return below leaves the tooltip in the state this first call set.
			SelectionViewModel.CancelCellToolTip<GridGetCellToolTipEventArgs>(e, true, 'ǅ', 487);
			// The cell is fetched again through the helper at every step; a null cell ends the
			// handler.
			if (AccountTabsControl.GetGridCell<GridCellEventArgs>(e, 910, 'ΐ') == null)
			{
				return;
			}
			// A second helper applied to the cell must also return non-null before the row is
			// read.
			if (CtlAccountBalance.ႣႭ<GridCell>(AccountTabsControl.GetGridCell<GridCellEventArgs>(e, 386, 'Ɯ'), 1022, 966) == null)
			{
				return;
			}
			// An `as` cast, so a row whose Tag is not a GridRowBuilder gives null instead of
			// throwing.
			GridRowBuilder row = AccountTabsControl.GetGridCell<GridCellEventArgs>(e, 880, '\u036E').GridRow.Tag as GridRowBuilder;
			if (row == null)
			{
				return;
			}
			// The tooltip shows the row's Key, not its Title or Value. Setting Cancel to false
			// afterwards lets the grid display it.
			e.ToolTip = row.Key;
			e.Cancel = false;
		}

		/// <summary>
		/// Releases parts.Container only on an explicit dispose and only when it is non-null. When
		/// called from a finalizer (disposing false) only the base class cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.parts.Container != null)
			{
				this.parts.Container.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the panel, the grid and both columns, then nests the grid inside the panel and
		/// the panel inside this control, with DevComponents style helpers and resource lookups in
		/// between. Columns are added colText first and parts.Column second, giving indexes 0 and
		/// 1. Many grid settings here, such as ReadOnly and MultiSelect, are assigned again by the
		/// constructor afterwards. It ends with ResumeLayout(false) on the panel and then on this
		/// control, which lifts the layout suspension without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountDetailsPanel));
			this.parts.Panel = new PanelEx();
			this.grid = new beeSuperGrid();
			this.colText = new GridColumn();
			this.parts.Column = new GridColumn();
			SymbolSearchModel.BeginControlUpdate<Control>(this.parts.Panel, '\u0300', 789);
			CompressionConfigurator.Ⴈ<Control>(this, 622, 574);
			BenchmarkInstrumentPanel.ApplyLocalizedResources<string, object, ComponentResourceManager>(resources, this.parts.Panel, WaitForm.DecodeCachedName(1220343276, 8, 9), '˃', 'ˏ');
			NotBookedDetailsPanel.SetCanvasColor<PanelEx>(this.parts.Panel, Color.Empty, 694, 'ʯ');
			WaitForm.SetPanelColorScheme<PanelEx>(this.parts.Panel, (eDotNetBarStyle)9, 851, 'ͻ');
			BenchmarkInstrumentPanel.GetControls<Control>(this.parts.Panel, 665, 732).Add(this.grid);
			BackgroundStyler.Ⴄ<PanelEx>(this.parts.Panel, Color.Empty, 198, 'ö');
			CtlAccountBalance.ႣႣ<string, Control>(this.parts.Panel, WaitForm.DecodeCachedName(1220343269, 1, 5), 8, 57);
			SymbolSearchModel.SetAlignment<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 873, 885), StringAlignment.Center, 1019, 988);
			CtlAccountBalance.ႣႥ<ColorEx>(LogFactory.ႭႭ<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 976, 972), 744, 'ʅ'), (eColorSchemePart)51, 'ɝ', 614);
			SerializerFactory.Ⴓ<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 519, 539), (eBorderType)1, 9, 124);
			CtlAccountBalance.ႣႥ<ColorEx>(AccountDetailsPanel.GetBorderColor<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 834, 862), 'ň', 296), (eColorSchemePart)53, 'Ϙ', 995);
			CtlAccountBalance.ႣႥ<ColorEx>(FrmSymbolSelection.ႰႤ<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 924, 896), 431, 'Ƹ'), (eColorSchemePart)54, 'ϩ', 978);
			global::SaxoBank.Resources.SaxoBank.Ⴐ<ItemStyle>(BenchmarkInstrumentPanel.GetPanelStyle<PanelEx>(this.parts.Panel, 586, 598), 90, 479, 413);
			BenchmarkInstrumentPanel.ApplyLocalizedResources<string, object, ComponentResourceManager>(resources, this.grid, LogFactory.Ⴓ(970213343, null, 7, 17), 'Ŝ', 'Ő');
			LoginEnvironmentControl.SetExpandButtonType<SuperGridControl>(this.grid, (ExpandButtonType)0, 'Ɛ', 435);
			WaitForm.SetGridLicenseKey<string, SuperGridControl>(this.grid, ArgumentChecks.Ⴜ(null, 1832066028, 6, null), 791, 814);
			CtlAccountBalance.ႣႣ<string, Control>(this.grid, LogFactory.Ⴓ(970213342, null, 6, 24), 58, 11);
			FrmSymbolSelection.ႰႨ<GridPanel>(this.grid.PrimaryGrid, false, 'ό', 904);
			ArgumentChecks.ႨႼ<GridPanel>(this.grid.PrimaryGrid, true, 362, 355);
			AccountDetailsPanel.ConfigureGridPanel<GridPanel>(this.grid.PrimaryGrid, true, 'ɻ', 552);
			WaitForm.SetGridText<string, GridTextRow>(ArgumentChecks.ႷႥ<GridPanel>(this.grid.PrimaryGrid, '\u032E', '\u0321'), AccountSettingsControl.GetResourceString<string, ResourceManager>(resources, LogFactory.Ⴓ(970213213, null, 8, 22), 'ϒ', 'Ϡ'), 598, 636);
			FrmSymbolSelection.ႰႠ<GridPanel>(this.grid.PrimaryGrid, (ColumnAutoSizeMode)7, ' ', '=');
			Checks.Ⴀ<GridColumnHeader>(ControlLookup.Ⴈ<GridPanel>(this.grid.PrimaryGrid, 56, 'L'), 40, 178, '\u0088');
			AccountDetailsPanel.AddColumn(AccountBalanceGrid.GetGridColumns<GridPanel>(this.grid.PrimaryGrid, 'ˉ', 708), this.colText, 552, 515);
			AccountDetailsPanel.AddColumn(AccountBalanceGrid.GetGridColumns<GridPanel>(this.grid.PrimaryGrid, 'Ȣ', 559), this.parts.Column, 218, 241);
			FrmSymbolSelection.ႣႥ<GridPanel>(this.grid.PrimaryGrid, (ExpandButtonType)2, '˧', 655);
			AccountTabsControl.SetPanelFilterLevel<GridPanel>(this.grid.PrimaryGrid, (FilterLevel)0, 'ϭ', 940);
			CompressionConfigurator.Ⴍ<GridElement>(global::SaxoBank.Resources.SaxoBank.Ⴍ<GridPanel>(this.grid.PrimaryGrid, 'ɧ', 'Ɏ'), false, 'Μ', 'Δ');
			AccountTabsControl.SetGridRowHeight<GridTextRow>(global::SaxoBank.Resources.SaxoBank.Ⴍ<GridPanel>(this.grid.PrimaryGrid, 'w', '^'), 40, 358, 360);
			WaitForm.SetGridText<string, GridTextRow>(global::SaxoBank.Resources.SaxoBank.Ⴍ<GridPanel>(this.grid.PrimaryGrid, 'd', 'M'), AccountSettingsControl.GetResourceString<string, ResourceManager>(resources, AccountDetailsPanel.DecodeString(25, typeof(global::SaxoBank.PriceSubscriptionStreamingMessage), 213689620, 0), 'ˑ', 'ˣ'), 862, 884);
			AccountTabsControl.SetGridElementVisible<GridElement>(global::SaxoBank.Resources.SaxoBank.Ⴍ<GridPanel>(this.grid.PrimaryGrid, '\u0083', 'ª'), false, '˲', 656);
			WaitForm.SetGridText<string, GridTextRow>(SymbolSearchModel.GetGroupByRow<GridPanel>(this.grid.PrimaryGrid, '¿', 'Ý'), AccountSettingsControl.GetResourceString<string, ResourceManager>(resources, GridRowBuilder.DecodeString(1287552188, 4, 'í'), 'ͳ', '\u0301'), 716, 742);
			this.grid.PrimaryGrid.GroupByRow.WatermarkText = GridRowBuilder.DecodeString(1287552206, 7, 'x');
			this.grid.PrimaryGrid.Header.Text = resources.GetString(ControlUtilities.DecodeTextCached(3, null, 498818875));
			this.grid.PrimaryGrid.MultiSelect = false;
			this.grid.PrimaryGrid.NoRowsText = resources.GetString(GridRowBuilder.DecodeString(1287552027, 4, 'û'));
			this.grid.PrimaryGrid.NullString = resources.GetString(WaitForm.DecodeCachedText(234861924, ' ', 2, 4));
			this.grid.PrimaryGrid.ReadOnly = true;
			this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.grid.PrimaryGrid.RowHeaderWidth = 40;
			this.grid.PrimaryGrid.ShowCheckBox = false;
			this.grid.PrimaryGrid.ShowDropShadow = false;
			this.grid.PrimaryGrid.ShowRowGridIndex = true;
			this.grid.PrimaryGrid.ShowTreeButton = false;
			this.grid.PrimaryGrid.Title.Text = resources.GetString(AccountDetailsPanel.DecodeString(1, typeof(global::SaxoBank.TradeMessageResponse), 213689850, 1));
			this.colText.AllowEdit = false;
			this.colText.AutoSizeMode = (ColumnAutoSizeMode)7;
			resources.ApplyResources(this.colText, ArgumentChecks.Ⴜ(null, 1832066031, 1, null));
			this.colText.Name = ArgumentChecks.Ⴅ(28817433, 2, 'à', null);
			this.colText.ReadOnly = true;
			this.parts.Column.AllowEdit = false;
			this.parts.Column.AutoSizeMode = (ColumnAutoSizeMode)2;
			resources.ApplyResources(this.parts.Column, LogFactory.Ⴓ(970212622, null, 5, 22));
			this.parts.Column.Name = ControlUtilities.DecodeText(1, 1392412985, null);
			this.parts.Column.ReadOnly = true;
			resources.ApplyResources(this, LogFactory.Ⴓ(970212667, null, 0, 4));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.parts.Panel);
			this.DoubleBuffered = true;
			base.Name = AccountDetailsPanel.DecodeString(8, typeof(GridRowBuilder), 213689961, 7);
			this.parts.Panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member, so the
		/// DecodeString calls made from the instance constructor always see filled tables. The
		/// resolver is registered only after all three arrays exist.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static AccountDetailsPanel()
		{
			// Not read here. DecodeString finds each entry by a computed start index, and entries
			// have different lengths.
			AccountDetailsPanel.encodedText = new char[]
			{
				'䣾', '䡻', '䣾', '埵', '橀', '彋', '坼', '旣', '穅', '䅉', '怀', '埮', '橇', '弒', '在', '旨', '穎', '䄂', '恆', '埲', '樍', '彜', '圳', '旮', '穔', '䅁', '怎', '埲', '橋', '当', '圮', '旳', '稀', '䅇', '怇', '埵', '樅', '彀', '圳', '旡', '稀', '䅖', '怜', '埮', '橆', '弒', '圲', '旨', '穉', '䅖', '怌', '埠', '橖', '彜', '圽', '旵', '穔', '䄂', '怃', '埠', '橋', '彝', '圵', '旳', '穉', '䅆', '怋', '埠', '樅', '彆', '圹', '旉', '抽', '抱', '押', '䀃', '甔', '絹', '俤', '倆', '欆', '䩂', '綣', '䀎', '甒', '絧', '侁', '\uDCF5', '\uDC6C', '\uDCF7', '\uEE05', '핝', '\uF401', '쏳', '\uFE0E', '쭝', '쌲', '\uF1E7', '\uEE44', '핆', '\uF406', '쎪', '﹚', '쭖', '쌹', '\uF1AC', '\uEE02', '핚', '\uF44C', '쏤', '﹁', '쭐', '쌣', '\uF1EF', '\uEE4A', '핚', '\uF40A', '쏫', '﹜', '쭍', '썷', '\uF1E9', '\uEE43', '핝', '\uF444', '쏸', '﹁', '쭟', '썷', '\uF1A5', '\uEE58', '핆', '\uF406', '쏸', '﹛', '쭭', '썿', '\uF1AC', '\uEE58', '핝', '\uF407', '쏿', '﹊', '쭖', '쌥', '\uF1FC', '\uEE0B', '핝', '\uF411', '쏥', '\uFE03', '쭒', '쌴', '\uF1E3', '\uEE45', '핂', '\uF444', '쏮', '﹋', '쭞', '쌶', '\uF1FE', '\uEE4E', '핟', '\uF401', '쏦', '\uFE0E', '쭟', '쌸', '\uF1AC', '\uEE4E', '한', '\uF408', '쏫', '﹘', '쬙', '쌣', '\uF1E9', '\uEE65',
				'暉', '曝', '暊', '漦', '乽', '禄', '䐧', '焱', '神', '䮖', '呷', '漧', '乷', '禐', '䑲', '焠', '祇', '䮒', '吶', '漹', '乱', '禗', '䐤', '焤', '礋', '䮄', '吸', '漻', '丸', '种', '䐦', '焫', '祎', '䮝', '吢', '漧', '乬', '禅', '䐼', '焬', '礋', '䮖', '吸', '潵', '乶', '禙', '䐻', '焱', '祛', '䮙', '吥', '漶', '乫', '禓', '䐖', 'ɩ', 'ɶ', 'ɭ', '⽵', 'ホ', 'ௗ', '⪙', 'ᵺ', '⃛', 'ᗄ', 'ᶽ', '⽱', '\u3097', 'ு', '⪗', 'ᵸ', 'ₒ', 'ᗉ', 'ᶪ', '⽢', 'ヒ', 'ு', '⪙', 'ᵺ', '⃞', 'ᗊ', 'ᶨ', '⼰', 'ベ', '\u0BDC', '⪟', 'ᵤ', '⃓', 'ᗨ', '酲', '鄫', '酷', '蹨', '독', '蛜', '躱', '뱧', 'ꏅ', '飏', '릕', '蹬', '뎉', '蛐', '躹', '뱬', 'ꏞ', '飏', '릎', '踭', '독', '蛟', '躹', '뱿', 'ꏅ', '飀', '릊', '踭', '돌', '蛊', '躱', '뱧', 'ꏙ', '飍', '릏', '蹬', '돊', '蚞', '躿', '뱿', 'ꎌ', '飝', '릊', '蹾', '돈', '蛜', '軰', '뱸', 'ꏍ', '颎', '릇', '蹨', '돚', '蛋', '軰', '뱮', 'ꏙ', '飂', '릂', '蹛',
				'蕔', '蔔', '蕒', '럮', '賭', '궲', '驄', '\uA7E3', '鋴', '骗', 'ꠍ', '럾', '賡', '궨', '驂', '\uA7E3', '銸', '骂', 'ꡄ', '럮', '賭', '궷', '驈', 'ꞯ', '鋵', '骃', 'ꡀ', '럣', '賰', '궤', '驆', 'ꞯ', '鋽', '骞', '\uA879', '\uDEA7', '\uDEA4', '\uDEA0', '\uE695', '텨', '\uECD8', '\uDC1D', '\uDC16', '\uDC15', 'ﺣ', '쮼', '쏞', '\uF10A', '\uEEE3', '햵', '\uF4E2', '쌇', 'ﺯ', '쮽', '쏼', '䭞', '䭐', '䭗', '吐', '槱', '峪', '咙', '晳', '禮', '䋧', '掬', '呓', '槰', '峽', '咏', '時', '秲', 'ﳄ', 'ﳊ', 'ﳎ', '푡', '\uE3CF', '\uDE67', '\uEB6D', '\uE332', '톓', '칿', '\uF57B', '퐧', '\uE3CE', '\uDE70', '\uEB7B', '\uE303', '퇏', '캥', '컦', '캮', '\uEC0A', '\uD919', '텪', '\uE3B9', 'ﰏ', '윍', '\uE655', '퇺', '\uEC10', '\uD900', '텠', '\uE3B3', 'ﰗ', '읙', '\uE646', '통', '\uEC5E', '\uD907', '텮', '\uE3BB', 'ﰔ', '윕', '\uE614', '톮', '\uEC0D', '\uD908', '텫', '\uE3FC', 'ﰝ', '윖', '\uE614', '톿', '\uEC13', '\uD900', '텓',
				'␩', '⑲', '␥', '㯹', 'व', 'ᚄ', 'ⶀ', 'ಘ', '㬥', 'ڛ', '㎍', '㯿', '॰', 'ᚎ', '\u2D97', 'ಘ', '㬥', 'چ', '㎋', '㯾', 'ि', 'ᚔ', 'ⶖ', '\u0CD9', '㭶', 'ڞ', '㎉', '㯪', '॰', 'ᚙ', '\u2D9A', 'ಘ', '㬲', 'ڗ', '㎁', '㯪', 'ढ', 'ᚃ', 'ⷕ', 'ೝ', '㬴', 'ے', '㎋', '㯪', 'ळ', 'ᛗ', 'ⶁ', '\u0CD9', '㬾', 'چ', '㏅', '㯸', 'व', 'ᚇ', 'ⶌ', '೬', '㭶', 'چ', '㎀', '㯸', 'ण', 'ᚶ', '쑽', '쑾', '쑰', '\uE614', '\uDD05', 'ﱈ', '冨', '儶', '冦', '粣', '挓', '堝', '祟', '亾', '猇', '䘊', '乯', '粵', '挟', '塔', '祋', '亲', '猗', '䘅', '乯', '粽', '捖', '堑', '祑', '亣', '獓', '䘗', '乣', '糱', '挅', '堝', '祑', '亣', '獓', '䙈', '乾', '粲', '挓', '堘', '祜', '亄', '猜', '䘜', '乫', '粂', '捙', '堓', '祗', '亾', '猗', '䘅', '乸', '粅', '挙', '堀', '祌', '亖', '獓', '䘊', '乥', '糱', '挄', '堑', '祝', '亶', '猖', '䘈', '个', '粴', '挒', '堕', '祋', '亣', '獓', '䘅', '个', '粢', '持', '堛', '祕', '亻', '猜', '䘂', '个', '粥', '挘', '堁', '祖', '亴', '猐', '䘅', '个', '粴', '挞', '堀', '礙', '亱', '猺',
				'Ӡ', 'Ӫ', 'ӯ', 'Ⰸ', '\u1BFA', '♐', 'ጌ', 'ᬶ', '⧷', '㙛', 'ൕ', 'Ⱍ', 'ᯜ', '鑑', '鐟', '鑁', '鷹', '벮', '譛', '뛥', '菾', '讐', '륉', 'ꚯ', '鷨', '벨', '譚', '뚪', '華', '讜', '륎', 'ꚯ', '鷾', '벳', '譋', '뛩', '菾', '讒', '뤈', '\uA6FB', '鷨', '벫', '譜', '뛫', '菰', '诓', '륜', 'ꛬ', '鷨', '벲', '譇', '뛮', '莽', '讀', '륍', '\uA6FB', '鷬', '벣', '譇', '뛮', '菳', '论', '◇', '╂', '◖', 'Ɀ', 'ള', '㫔', 'ݾ', '㉪', '㨋', 'ࣛ', '\u1739', 'ⱨ', 'ഥ', '㫝', 'ݿ', '㉨', '㨄', '࢞', '\u176D', 'Ȿ', 'ഽ', '㫊', 'ݽ', '㉦', '㩅', '࣊', '\u177A', 'Ȿ', 'ത', '㫑', 'ݸ', '㈫', '㨖', 'ࣗ', '\u1739', 'Ɐ', 'സ', '㫍', 'ݳ', '㉨', '㨆', 'ࣟ', '\u1739', 'Ȿ', 'ാ', '㫌', 'ܼ', '㉣', '㨆', 'ࣗ', '\u1771', 'ⱬ', '൶', '㫊', 'ݳ', '㉭', '㩅', '࣍', '\u177C', 'ⱼ', 'സ', '㫙', 'ݴ', '㉨', '㨝', 'ࣛ', '\u1739', 'ⱨ', 'ഢ', '㫋', 'ݵ', '㉇',
				'쥉', '쥗', '쥛', 'ﯲ', '샸', '\uE1B9', '환', '\uEBB2', '\uDEF1', '횅', '\uE445', 'ﯸ', '샶', '\uE1BB', '홗', '\uEBB2', '\uDEE0', '횇', '\uE452', 'ﯶ', '샯', '\uE1B1', '홛', '\uEBFD', '\uDEF1', '횘', '\uE445', 'ﯴ', '삵', '\uE1AA', '홓', '\uEBE1', '\uDED0', '\uE468', '\uE426', '\uE47B', '쥥', '훘', '\uEDC1', '첖', 'ﭴ', '원', '\uF3C5', 'ﯪ', '쥢', '훟', '\uEDDC', '첍', '\uFB37', '웝', '\uF3CB', 'ﯪ', '쥵', '훓', '\uEDD0', '처', 'ﭥ', '웇', '\uF384', 'ﮯ', '쥳', '횖', '\uEDDA', '처', 'ﭴ', '욓', '\uF3D0', 'ﮫ', '쥹', '훂', '\uED94', '첊', 'ﭲ', '웃', '\uF3DD', 'ﮞ', '줱', '훂', '\uEDD1', '첊', 'ﭤ', '웲', '簰', '簩', '簤', '挪', '庛', '殅', '揦', '兩', '亚', '疂', '哄', '挢', '庎', '殛', '揳', '儧', '亏', '疁', '咁', '挼', '廌', '殈', '揼', '儼', '亁', '疏', '哂', '挎',
				'\uA87C', '꣹', 'ꡩ', '띫', '諓', '뿙', '랩', '蔥', '髆', 'ꇅ', '肟', '띢', '諏', '뿃', '럾', '蕫', '髇', 'ꇅ', '肏', '뜣', '諔', '뿑', '랶', '蔥', '髖', 'ꇎ', '肘', '띬', '諄', '뿓', '랿', '蔥', '髇', 'ꇈ', '肙', '뜣', '諓', '뿑', '랶', '蕱', '骂', 'ꇓ', '肟', '띦', '諎', '뿖', '랷', '蕱', '髌', 'ꇅ', '肉', '띪', '誇', '뿞', '랱', '蕬', '髖', 'ꇁ', '肎', '띪', '請', '뿀', '랮', '蕤', '骂', 'ꇆ', '肂', '뜣', '諓', '뿃', '랷', '蕉', '뀪', '뀲', '뀼', '芓', '릘', '飒', '꼧', '銅', 'ꞵ', '꿤', '鴿', '芁', '릸', '颕', '꼱', '銘', 'ꞔ', '꿏', '鴪', '芆', '릗', '飖', '꼼', '銃', 'Ꞷ', '꾦', '跰', '늣', '늺', '늴', '速', 'ꔁ', '굨', '龾', '耓', '묊', '驔', '근', '速', 'ꔁ', '굨', '龴', '耔', '묞', '驟', '궹', '逊', 'ꕏ', '굵', '龴', '耈', '묐', '驑', '궿', '逹', '榺', '榶', '榢', '縒', '白', '䒨', '嬇', '怉', '䅇', '皧', '䭁', '縞', '癫', '䒢', '嬧',
				'㰺', '㱴', '㰣', 'ẘ', '⮕', '⏶', 'ᄦ', 'ຖ', '㖔', 'ᓞ', '⌦', 'ề', '⮂', '⏴', 'ᄶ', '\u0E85', '㖀', 'ᓎ', '⌡', 'ề', '⮂', '⏶', 'ᄦ', 'ຍ', '㖊', 'ᓈ', '⍥', 'ẓ', '⮙', '⎸', 'ᄷ', 'ຊ', '㖓', 'ᓄ', '⌦', 'Ẃ', '⮗', '⎸', 'ᄥ', '\u0E8B', '㗆', 'ᓒ', '⌦', 'ẏ', '⮓', '⏪', 'ᄱ', 'ຑ', '㖥', '䢋', '䣟', '䢑', '弴', '均', '斝', '稼', '䄣', '恳', '垇', '樿', '強', '圉', '斖', '稰', '䄭', '恳', '垘', '樱', '弢', '坛', '斜', '稠', '䅷', '恼', '垛', '橰', '弩', '坆', '斛', '稡', '䄴', '息', '垐', '樵', '弣', '圉', '斞', '稴', '䄥', '恿', '垀', '樱', '弫', '坅', '斝', '稶', '䅷', '恮', '垚', '樵', '張', '坛', '文', '稖', 'ე', '႐', '\u10CF', '༅', '㷃', '≥', 'ᥡ', '㠱', '࿂', '㉼', 'ݷ', '༆', '㶍', '≾', 'ᥭ', '㠫', 'ྋ', '㉡', 'ݽ', '༆', '㷂', '∪', '\u197C', '㠫', '࿎', '㉽', 'ݪ', '༃', '㷎', '∪', '\u196E', '㠪', 'ྋ', '㉽', 'ݽ', '༔', '㷀', '≿', '᥆',
				'䊑', '䊌', '䊍', '嵀', '澚', '瀪', '䬩', '橲', '嶁', '恪', '唳', '嵖', '澘', '瀠', '䭭', '橴', '嶀', '怯', '唯', '嵁', '澝', '瀬', '䭭', '橦', '嶁', '恪', '唯', '嵖', '澊', '瀢', '䬸', '橎', '욢', '욬', '욿', '턋', '\uD96E', '\uEBB2', '\uF45C', '켕', '\uEE40', '\uD9B4', '\uE40B', '텎', '\uD96C', '\uEBBA', '\uF408', '켑', '\uEE67', '建', '廤', '廤', '籍', '䥟', '䄹', '珷', '汁', '坂', '癋', '䇡', '籄', '䥝', '䄷', '珬', '汆', '圆', '瘟', '䇪', '籏', '䤖', '䄫', '班', '汋', '坏', '瘟', '䇦', '籀', '䥅', '䄶', '珢', '汖', '坲', 'Ჲ', '᳷', 'Ჭ', '㸚', 'ଌ', '͵', 'ㆯ', '⸞', 'ᔁ', '㐃', 'ο', '㸌', 'ଙ', 'ͷ', 'ㆢ', '⸞', 'ᔚ', '㐃', 'Σ', '㸌', '\u0B0E', 'Ϳ', '\u31EB', '⸘', 'ᔀ', '㑆', 'ο', '㸛', 'ଋ', 'ͳ', '\u31EB', '⸊', 'ᔁ', '㐃', 'ο', '㸌', 'ଜ', 'ͽ', 'ㆾ', '⸢',
				'轓', '这', '轳', 'ꉇ', '뷨', '蛧', 'Ꞷ', '逌', '귯', '飱', '邘', 'ꉄ', '뷨', '蛿', 'Ɬ', '逌', '귭', '飼', '邟', 'ꉃ', '뷾', '蚯', 'Ʇ', '遂', '귧', '飶', '邅', 'ꉃ', '뷾', '蛠', 'Ʝ', '逌', '귻', '飺', '邇', 'ꉃ', '뷹', '蛮', 'Ꞵ', '遅', '귺', '飺', '邕', 'ꈊ', '뷩', '蛪', 'Ꞹ', '遅', '귤', '飾', '邔', 'ꉘ', '뷣', '蛺', '\uA7E2', '遊', '귧', '颿', '邔', 'ꉟ', '뷡', '蛮', 'Ꞵ', '逌', '귦', '飶', '郑', 'ꉏ', '뷪', '蛡', 'ꞣ', '遄', '귫', '颿', '邔', 'ꉂ', '뷙', 'ד', 'ח', 'ײ', '㝹', '౷', 'ⴧ', '\u1AF8', '饣', '饠', '饁', 'ꅟ', '隸', '\uAB1C', 'ǐ', 'ǒ', 'ǳ', 'ڸ', '໗', '淼', '淾', '淘', '侇', '璀', '\uF594', '\uF592', '\uF5B1', '\uD88C', '윧', 'ﰧ', '\uDD6D', '\uEA8A', '휛', '閏', '閍', '閩', '궾', '驔', '蕚', '蕍', '蕽', '럪', '賩', '궢', '驑', '꟱', '鋿', '骊', 'ꡀ', '럷', '賣', '궏', '驍', '\uA7E2', '鋤', '骙', 'ꡆ', '럗', '賨', '궦', '驐', '\uA7ED', '鋹', '骛',
				'媳', '媱', '媛', '啯', '棘', '⧈', '⧊', '⧡', '⛏', 'ᐙ', '쳞', '쳝', '쳴', '\uEEAD', '햡', '\uF4EB', '뻧', '뻥', '뻌', '넻', '貀', '卪', '卩', '卆', '吕', '屸', '溷', 'ᤜ', '\u191F', 'ᤱ', 'ⓖ', '㭪', 'd', '퇣', '퇠', '퇍', '좌', '\uE9D2', '\uDE38', '\uF35B', '\uF358', '\uF374', 'ﲗ', '섣', '\uF433', '焌', '煊', '焼', '姮', '渝', '厸', '暩', '滚', '尅', '䎻', '碢', '姾', '渀', '厵', '暵', '滝', '屚', '䎡', '碵', '姾', '渚', '厥', '暰', '溁', '屄', '䎤', '磿', '姸', '渗', '厶', '暲', '滚', '屚', '䎻', '碠', '姼', '渝', '厲', '暰', '滁', '屚', '埊', '垅', '埻', '敩', '帧', '缠', '䢚', '畬', '䀶', '䠓', '窜', '敧', '幸', '缴', '䣜', '略', '䁶', '䠁', '竁', '敷', '幥', '缹', '䣀', '畢', '䀩', '䠛', '竖', '敳', '幷', '缨', '䣆', '畴', '䁫', '䡇', '窂', '敢', '帹', '缾', '䣑', '異', '䁴', '䠜', '窜', '敽', '幦', '缺', '䣛', '畴', '䁶', '䠇',
				'\uDED6', '\uDEC9', '\uDEE4', '섉', '\uF39E', '\uEC73', '휪', '\uF67D', '쇌', 'ﱪ', '쥻', '섇', '\uF3DC', '\uEC6D', '흇', '\uF667', '쇇', 'ﱺ', '쥵', '섚', '\uF3C4', '\uEC66', '흟', '\uF667', '솉', 'ﰠ', '줺', '섉', '\uF39F', '\uEC73', '휪', '\uF67D', '쇭', 'ﱄ', '\u187C', 'ᡳ', 'ᡏ', '㪙', 'ྟ', 'ެ', '㕧', '⪞', 'ᆞ', 'わ', 'ܬ', '㪛', '\u0FCD', '߮', '㕾', '⪜', 'ᇂ', 'パ', '\uE01C', '\uE09A', '\uE028', '｛', '싩', '\uF7E0', 'ﾃ', '촔', '틹', '\uE9EA', '좢', 'ｉ', '싫', '\uF7E9', 'ﾐ', '쵕', '틿', '\uE9B1', '좶', '／', '슪', '\uF7A8', 'ﾑ', '촋', '튭', '\uE9A9', '죹', '＂', '스', '\uF7B9', 'ￒ', '촕', '튲', '\uE9A1', '좡', '／', '슪', '\uF7A8', 'ﾕ', '촉', '튯', '\uE9B4', '죥', '；', '싨', '\uF7BE', '\uFFD1', '촌', '튶', '\uE9A1', '죮', '＊', '슫', '\uF7A0', 'ￎ', '촄', '틮', '\uE9AC', '죠', '７', '슯', '\uF7FF', 'ￊ', '총', '튧', '\uE9B4', '좰', '７', '슷', '\uF7B5', '\uFFDD', '촆', '튃',
				'璇', '璃', '璲', '嘤', '挳', '歝', '妆', '\uEC1E', '\uEC59', '\uEC28', '쓊', '\uF337', '캌', 'ﮞ', '\uF39C', '섌', '\uDEAE', '\uE5A3', '쓍', '\uF341', '캪', 'ﮪ', '\uF3DD', '섴', '\uDEE0', '\uE5AD', '쓻', '\uF341', '캡', '﮷', '\uF3C8', '섄', '\uDEA5', '\uE5AC', '쓡', '\uF30E', '캦', 'ﯲ', '\uF3CB', '섈', '\uDEAE', '\uE5E2', '쓪', '\uF313', '캤', 'ﯲ', '\uF3C9', '섈', '\uDE99',
				'ꂀ', 'ꆃ', 'ꂷ', '舦', '띹', '뽙', '跄', '鈺', 'ꤳ', '衹', '뾋', '舾', '뜡', '뽽', '趜', '鈹', 'ꤲ', '衴', '뾓', '舷', '뜭', '뽊', '趚', '鈁', 'ꤹ', '衵', '뾐', '舸', '띪', '뽟', '跍', '鈥', 'ꥡ', '衴', '뾘', '舵', '뜩', '뽎', '趕', '鈿', 'ꤴ', '衲', '뾠', '舾', '뜨', '뽍', '趚', '鉸', 'ꤡ', '蠢', '뾄', '艦', '뜩', '뽖', '趘', '鈪', '꤯', '蠷', '뾂', '艩', '뜷', '뼟', '趝', '鈷', '꤃', '补', '뾑', '舾', '뜥', '뽎', '趚', '鉸', 'ꤡ', '蠠', '뾄', '艦', '뜥', '뽐', '趌', '鈁', 'ꤨ', '衲', '뾚', '舩', '뜥', '뽆', '趜', '鈬', 'ꥺ', '衴', '뾓', '舲', '뜪', '뽍', '趋', '鈮', 'ꥬ', '蠣', '뿚', '舿', '뜥', '뽌', '趜', '鈮', 'ꤳ', '蠬', '뾚', '舫', '뜣', '뽁', '越', '鉸', 'ꤹ', '衵', '뾐', '舸', '띱', '뽇', '趉', '鈧', 'ꤨ', '衎', '뾚', '舨', '뜢', '뽍', '趉', '鈭', 'ꤹ', '衣', '뿀', '舦', '라', '뽙',
				'늒', '늓', '늪', '聡', '⩒', '⩓', '⩫', 'ࢦ', 'ﳍ', 'ﲉ', 'ﳷ', '\uEB2E', '\uE31C', '퇘', '칺', '\uF570', '퐨', '\uE3D7', '\uDE72', '\uEB2E', '\uE31C', '퇀', '칽', '\uF574', '퐱', '\uE3C7', '\uDE64', '\uEB75', '\uE31C', '퇚', '칺', '\uF53E', '푭', '\uE3C4', '\uDE39', '\uEB67', '\uE30A', '퇆', '츼', '\uF578', '퐬', '\uE3D3', '\uDE78', '\uEB64', '\uE31F', '퇛', '츼', '옭', '옦', '옖', '\uEB26', '\uF496', '쾅', '\uEEDA', '\uD913', '\uE4DB', '톘', '\uD9FD', '\uEB20', '\uF496', '쾣', '䣧', '䣯', '䣛', '橓', '彘', '圤', '旮', '穊', '䅚', '怄', '埌', '璁', '璅', '璼', '挨', '歍', '妗', '䘑', '鰖', '鱗', '鰨', '閯', '들', '茇', '뺬', '讷', '菆', '넀', '꺮', '閸', '듢', '茙', '뺹', '讯', '菻', '넋', '꺭', '閺', '듷', '茈', '뺮', '讴', '菡', '넊', '꺼', '閫', '들', '茀', '뺫', '讳', '菀', '넝', '꺭', '閉',
				'ᕼ', 'ᕲ', 'ᕃ', '⟖', '\u1CCE', '㶌', 'ੱ', '㟕', 'ˑ', 'ઉ', '㡼', '⟌', '᳁', '㶝', '੮', '㟈', '˳', '\uEC63', '\uEC69', '\uEC23', '\uF36F', '컜', 'ﯝ', '\uF3A0', '셭', '\uDECF', '\uE5D0', '쒴', '\uF364', '컾', '\uE012', '\uE01D', '\uE053', '\uE9A0', '죬', '＄', '슽', '\uF7AE', '\uFFFF', '촃', '튯', '\uE9BB', '죬', 'Ｙ', '슦', '\uF790', '\uFFC8', '촭', '㽓', '㽘', '㼑', '⁂', 'ᷧ', '⣶', '₅', 'ቚ', 'ෂ', '㛤', 'ឡ', '⁃', '᷼', '⣌', 'Ṗ', 'ṍ', 'ḕ', '\u09FF', 'ƙ', '㌀', '⳻', '\u17FE', '㚩', 'Ō', '㳤', '৶', 'Ɨ', '㌀', 'ⲹ', '\u17FC', '㛨', 'ŝ', '㳿', '৵', 'Ƅ', '㌀', 'ⳡ', '\u17FA', '㚦', 'Ň', '㳨', '৪', 'ƛ', '㌀', '⬚', '⬇', '⭞', '㳶', '㒂', '؍', '\u19AD', '⊡', 'Ϥ', '㐉', 'ৡ', '㲹', '㓌', 'ك', 'ᦣ', '⊨', 'Ϣ', '㐜', '\u09B3', '㲢', '㒘', '؆', 'ᦨ', '⊯', 'ϣ', '㐒', 'ৡ', '㲤', '㓗', 'ؑ', 'ᦶ', '⊃',
				'俘', '俟', '依', '僉', '浬', '塮', '倓', '拓', '絩', '䙌', '離', '難', '隤', '믴', '麼', '麿', '黻', '霔', '뙉', '膃', '逷', '逽', '避', '늉', '螖', '迴', '봀', 'ꊌ', '馇', '룄', '輩', '늘', '螻', '䏰', '䎳', '䎹', '尶', '滧', '煛', '䩃', '欇', '岯', '慟', '呓', '尼', '溩', '煀', '䩃', '欈', '峻', '慊', '呟', '尻', '滯', '煇', '䩘', '欎', '峡', '愋', '呏', '尧', '滽', '煏', '䩘', '欒', '岯', '慙', '呙', '尶', '滻', '煡', '覵', '覯', '觿', '而', 'ꅁ', '隌', 'ꭎ', '鸉', '陸', '꒸', '문', '聉', 'ꅀ', '隯', 'ꬋ', '鸍', '陹', '꒭', '묙', '耈', 'ꅑ', '隍', 'ꭎ', '鹔', '阷', '꒸', '묘', '耆', 'ꅧ', '剩', '别', '刢', '炛', '䗜', '䶾', '罒', '悟', '宕', '窖', '䵿', '烕', '䗗', '䶪', '罝', '悗', '寐', '窛', '䵸', '烓', '䗋', '䶮', '罤', '惙', '寜', '窙', '䵛', '炒', '䖈', '䷫', '罣', '惙', '寜', '窟', '䵤', '烓', '䗨',
				'\uDB9D', '\uDBCD', '\uDBD1', '툼', '\uF33C', '쒙', '復', '찣', '쑚', '\uF680', '\uE931', '툮', '\uF32C', '쒆', '浪', '참', '쑗', '\uF687', '\uE963', '툵', '\uF369', '쒉', '拉', '찰', '쑍', '\uF686', '\uE963', '툦', '\uF362', '쒋', '浪', '창', '쑚', '\uF687', '\uE92D', '툠', '\uF34F', '쓂', '參', '챱', '쑍', '\uF681', '\uE927', '툳', '\uF343', '쒎', '藍', '찲', '쑑', '\uF685', '\uE900', '\uF141', '\uF142', '\uF10C', '\uEE6E', '폎', '\uE6DE', '弹', '弲', '彷', '䢁', '䃺', '爤', '淉', '嚘', '瞙', '䀽', '綽', '䢈', '䂫', '爻', '傞', '僎', '僑', '硪', '侉', '爦', '䜳', '佟', '緇', '戭', '夭', '硽', '侇', '牥', '䜶', '佝', '綂', '戲', '奢', '硲', '俐', '爾', '䝲', '佁', '緗', '戻', '奢', '硣', '侎', '爧', '䜿', '佅', '綔', '扠', '夰', '硠', '侇', '牥', '䜼', '何', '綆', '戨', '夡', '砯', '侒', '爫', '䜽', '何', '經', '戰', '复',
				'橕', '橏', '樅', '綶', '疄', '䝉', '壬', '揧', '䊥', '畂', '䣭', '緡', '疒', '䜃', '墺', '揿', '䋫', '界', '䣫', '緫', '痘', '䝅', '壻', '揨', '䊪', '畏', '䣾', '緶', '痘', '唯', '唹', '啾', '矏', '䊐', '䫨', '砿', '枃', '岇', '緐', '䨥', '瞛', '䊀', '䪭', '砛', '枾', '岡', '緸', '䩰', '瞱', '䊷', '䫈', '砚', '枴', '岷', '鿇', '龆', '龕', '괢', '陨', '뜳', '胟', '뵲', '衪', '耍', '닝', '굡', '陾', '띶', '胵', '뵓', '衙', '耣', '늞', '굷', '陴', '뜿', '背', '뵵', '补', '而', '님', '굼', '陿', '띶', '胬', '뵟', '衎', '耩', '닻', '굊', '\uEAC5', '\uEACA', '\uEA96', '\uF513', '쟝', '\uD87F', '\uE337', '숧', '\uF5CE', '조', 'ﵬ', '\uF50A', '쟉', '\uD869', '\uE36D', '숧', '\uF5D4', '졷'
			};
			// Eight entries, so DecodeString's key index runs modulo 8.
			AccountDetailsPanel.decodeKey = new char[]
			{
				'⋛',
				'\u1F7F',
				'⢑',
				'\u09DC',
				'㋞',
				'\u2D79',
				'\u1FA2',
				'\u17CC'
			};
			// Starts with every slot null; DecodeString fills a slot the first time its string is
			// needed.
			AccountDetailsPanel.decodedCache = new string[84];
			// The last step of static setup. Because of the resolverRegistered flag, calling the
			// method again later does nothing.
			AccountDetailsPanel.RegisterResourceResolver();
		}

		/// <summary>
		/// Attaches a handler to AppDomain.ResourceResolve, which the runtime raises when a
		/// requested manifest resource cannot be found in an assembly.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// A fast path that avoids taking the lock once registration has happened.
			if (AccountDetailsPanel.resolverRegistered)
			{
				return;
			}
			// Locks on the type object so that two threads arriving together cannot both pass the
			// check below.
			lock (typeof(AccountDetailsPanel))
			{
				// Checked again under the lock, because another thread may have registered between
				// the first check and taking the lock.
				if (!AccountDetailsPanel.resolverRegistered)
				{
					// The flag is set before the handler is attached; every other caller that
					// reaches the lock afterwards sees true and skips the attach.
					AccountDetailsPanel.resolverRegistered = true;
					AppDomain.CurrentDomain.ResourceResolve += FrmSymbolSelection.Ⴄ;
				}
			}
		}

		/// <summary>
		/// Forwards to the panel's BeginDataUpdate.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void BeginGridUpdate<T0>(T0 panel, int keyA, short keyB) where T0 : GridPanel
		{
			panel.BeginDataUpdate();
		}

		/// <summary>
		/// Returns the cached string for an entry, or rebuilds it from encodedText and caches it.
		/// Decoding always gives the same result for the same arguments, so two threads that both
		/// miss the cache store equal strings.
		/// </summary>
		internal static string DecodeString(byte seed, Type owner, int offset, int salt)
		{
			char[] table = AccountDetailsPanel.encodedText;
			// The entry start is the offset XOR a fixed constant XOR the salt; callers pass offset
			// and salt as a pair, for example 213689805 with 7.
			int start = offset ^ 213689451 ^ salt;
			// The cache slot is the third char of the entry XOR its first char. It is read before
			// any decoding so that a cache hit costs two table reads.
			int slot = table[start + 2] ^ table[start];
			string text = AccountDetailsPanel.decodedCache[slot];
			// A cache hit returns at once, so each string is built at most once per slot unless
			// two threads race.
			if (text != null)
			{
				return text;
			}
			char[] key = AccountDetailsPanel.decodeKey;
			StringBuilder builder = new StringBuilder();
			// The first char masks both the header and every encoded char of the entry.
			char mask = table[start];
			int header = table[start + 1] ^ mask;
			// Encoded data begins after the three-char prefix of mask, header and slot.
			int position = start + 3;
			// Bits 0-4 of the header stay in place and bits 6-15 move down one place, while bit 5
			// is kept as a flag. For example, header 69 gives 69 & 31 = 5 and (69 & 65472) >> 1 =
			// 32, so the length is 37; bit 5 is clear, so no extra char is read.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// A set bit 5 means the length needs one more char: the value so far is shifted
				// left 15 and the masked next char supplies the low 15 bits, and position moves
				// past that char.
				length = length << 15 | table[position++] ^ mask;
			}
			int keyLength = key.Length;
			// Runs from 1 to length inclusive, so a length of 0 yields an empty string, which is
			// still cached.
			for (int i = 1; i <= length; i++)
			{
				// Reads the encoded chars from last to first: with length 3, i = 1 reads position
				// + 2 and i = 3 reads position. Each output char is the mask XOR the stored char
				// XOR one key char; with position 13 and i = 1 the key index is (1 + 13 + 17) % 8
				// = 7.
				builder.Append((char)(mask ^ table[position + length - i] ^ key[(i + position + 17) % keyLength]));
			}
			text = builder.ToString();
			// Stored before returning so that later calls with the same entry take the early
			// return.
			AccountDetailsPanel.decodedCache[slot] = text;
			return text;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridHeader GetGridHeader<T0>(T0 panel, short keyA, short keyB) where T0 : GridPanel
		{
			return panel.Header;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTabGradientColors<T0>(T0 table, Color[] colors, int keyA, short keyB) where T0 : SuperTabLinearGradientColorTable
		{
			table.Colors = colors;
		}

		/// <summary>
		/// Casts both arguments to string and uses string inequality, which compares contents: two
		/// equal strings in different objects give false, both null gives false, and one null gives
		/// true. A non-null argument that is not a string throws InvalidCastException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsDifferentReference<T0, T1>(T0 first, T1 second, int keyA, char keyB) where T0 : class where T1 : class
		{
			return (string)(object)first != (string)(object)second;
		}

		[System.Security.SecuritySafeCritical]
		internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, char keyA, int keyB) where T0 : SuperTabControlBox
		{
			return controlBox.MenuBox;
		}

		[System.Security.SecuritySafeCritical]
		internal static ColorEx GetBorderColor<T0>(T0 style, char keyA, short keyB) where T0 : ItemStyle
		{
			return style.BorderColor;
		}

		/// <summary>
		/// Picks the property from the XOR of the two keys. InitializeComponent passes 'ɻ' (635)
		/// and 552: 635 ^ 552 = 83, and 83 - 83 = 0, not 1, so that call sets AllowRowResize.
		/// EnterKeySelectsNextRow is set only when the XOR equals 84.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char keyA, int keyB) where T0 : GridPanel
		{
			if ((keyA ^ keyB) - 83 == 1)
			{
				panel.EnterKeySelectsNextRow = value;
			}
			else
			{
				panel.AllowRowResize = value;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static int AddColumn<T0, T1>(T0 columns, T1 column, int keyA, short keyB) where T0 : GridColumnCollection where T1 : GridColumn
		{
			return columns.Add(column);
		}

		/// <summary>
		/// Returns Disposing when keyA XOR keyB equals 50, and IsDisposed for every other pair.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsControlDisposed<T0>(T0 control, short keyA, short keyB) where T0 : Control
		{
			return (keyA ^ keyB) - 49 == 1 ? control.Disposing : control.IsDisposed;
		}

		[System.Security.SecuritySafeCritical]
		internal static void BeginComboUpdate<T0>(T0 comboBox, int keyA, char keyB) where T0 : System.Windows.Forms.ComboBox
		{
			comboBox.BeginUpdate();
		}

		/// <summary>
		/// Casts to IEnumerable, so an argument that is not enumerable throws InvalidCastException;
		/// a null argument passes the cast and then throws NullReferenceException on GetEnumerator.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static IEnumerator GetItemEnumerator<T0>(T0 items, short keyA, char keyB)
		{
			return ((IEnumerable)items).GetEnumerator();
		}

		/// <summary>
		/// Returns the same color whatever the arguments are; GetDefaultColor below does the same
		/// with another color.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Color PickColor(int keyA, short keyB)
		{
			return Color.Black;
		}

		[System.Security.SecuritySafeCritical]
		internal static Color GetDefaultColor(short keyA, short keyB)
		{
			return Color.LightSkyBlue;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetHeaderMarkup<T0>(T0 column, bool value, short keyA, short keyB) where T0 : GridColumn
		{
			column.EnableHeaderMarkup = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseForm<T0>(T0 form, short keyA, char keyB) where T0 : Form
		{
			form.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreAssembliesDifferent<T0, T1>(T0 first, T1 second, char keyA, char keyB) where T0 : Assembly where T1 : Assembly
		{
			return first != second;
		}

		/// <summary>
		/// Parses with long.TryParse using the current culture; on failure it returns false and
		/// value becomes 0. A non-null argument that is not a string throws InvalidCastException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool TryParseLong<T0>(T0 text, ref long value, char keyA, short keyB) where T0 : class
		{
			return long.TryParse((string)(object)text, out value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetEmitOnPing<T0>(T0 socket, bool value, short keyA, int keyB) where T0 : WebSocketSharp.WebSocket
		{
			socket.EmitOnPing = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsAdminUser(char keyA, char keyB)
		{
			return calneVo.UserInfo.Admin;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetOffers<T0>(T0 item, int offers, int keyA, short keyB) where T0 : MarketDepthItem
		{
			item.Offers = offers;
		}

		/// <summary>
		/// Writes FilledPrice when keyB XOR keyA equals 119, and FilledQuantity otherwise.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void SetFilledAmount<T0>(T0 order, double value, int keyA, int keyB) where T0 : RealMarketOrder
		{
			if ((keyB ^ keyA) - 118 == 1)
			{
				order.FilledPrice = value;
			}
			else
			{
				order.FilledQuantity = value;
			}
		}

		/// <summary>
		/// Starts the listener; TcpListener.Start throws SocketException when the endpoint cannot
		/// be bound, for example if the port is already in use.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void StartListener<T0>(T0 listener, int keyA, short keyB) where T0 : System.Net.Sockets.TcpListener
		{
			listener.Start();
		}

		/// <summary>
		/// Takes the DateTime by ref to avoid copying it; Date returns midnight of the same day and
		/// keeps the value's Kind.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static DateTime GetDatePart(ref DateTime value, int keyA, int keyB)
		{
			return value.Date;
		}

		[System.Security.SecuritySafeCritical]
		internal static void InvokeModifyOrder<T0, T1>(T0 callback, Guid orderId, bool success, Guid newOrderId, T1 message, short keyA, int keyB) where T0 : OnModifyOrderCompleteDelegate where T1 : class
		{
			callback.Invoke(orderId, success, newOrderId, (string)(object)message);
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetBarClose<T0>(T0 bar, int keyA, short keyB) where T0 : BarInterface
		{
			return bar.Close;
		}

		[System.Security.SecuritySafeCritical]
		internal static double RoundToTick(double value, double tick, short keyA, int keyB)
		{
			return calneVo.Extensions.RoundTick(value, tick);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsPaperTradingOnly(char keyA, char keyB)
		{
			return beeSettings.brameDor.PaperTradingOnly;
		}

		/// <summary>
		/// Formats with exactly three arguments, so a placeholder index above {2} in the format
		/// string throws FormatException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static string FormatText<T0, T1, T2, T3>(T2 format, T0 first, T3 second, T1 third, short keyA, short keyB) where T2 : class
		{
			return string.Format((string)(object)format, first, second, third);
		}

		/// <summary>
		/// NaN is not an infinity, so it returns false; only positive or negative infinity return
		/// true.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsInfinite(double value, char keyA, int keyB)
		{
			return double.IsInfinity(value);
		}

		/// <summary>
		/// An `as` cast, so a Symbol of any other type, or a null Symbol, gives null rather than
		/// throwing.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 order, int keyA, short keyB) where T0 : SingleRealMarketOrder
		{
			return order.Symbol as DataFeed.SymbolSelection;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double value, T0 currency, char keyA, int keyB) where T0 : class
		{
			return calneVo.Extensions.ToCurrencyString(value, (string)(object)currency);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyOpenInterest<T0, T1>(T1 symbol, T0 chain, char keyA, char keyB) where T0 : OptionChain where T1 : DataFeed.SymbolSelection
		{
			OpenInterest.LoadOpenInterest(symbol, chain);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetYear(ref DateTime value, char keyA, short keyB)
		{
			return value.Year;
		}

		/// <summary>
		/// A plain holder for a bank reference and a layout panel. It has no behaviour, and its
		/// fields stay null until a caller sets them.
		/// </summary>
		internal sealed class LayoutHolder
		{
			internal global::SaxoBank.SaxoBank Bank;

			internal beeTableLayoutPanel LayoutPanel;

			internal LayoutHolder()
			{
			}
		}

		/// <summary>
		/// A plain holder for a heading string and a body string. Both stay null until they are
		/// assigned.
		/// </summary>
		internal sealed class TextPair
		{
			internal string Heading;

			internal string Body;

			internal TextPair()
			{
			}
		}
	}
}
