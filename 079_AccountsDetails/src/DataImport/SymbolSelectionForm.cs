/*
 * Presents a dialog where the user picks trading symbols, either from a symbol grid or through an
 * order entry panel, next to a chain of account combo boxes whose current picks become broker
 * order parameters. The constructor builds both panels and wires the combos so that choosing a
 * bond account refills the dossier, derivative and MiFID lists, and choosing a dossier refills the
 * cash accounts. Both panels get one delegate that reads the combos at call time. A grid selection
 * or an order panel confirm/cancel fills the inherited selection fields, sets DialogResult and
 * closes the form, while the overridden filter setters add, remove and select tabs to match the
 * ShowOnly flags.
 */
using XRemoting.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DataImport
{
	/// <summary>
	/// Symbol picker built on SymbolSelectionWindow; it fills the inherited multipleSelection,
	/// Selection and DialogResult before closing.
	/// </summary>
	internal sealed class SymbolSelectionForm : SymbolSelectionWindow
	{
		/// <summary>
		/// Created in the constructor and hosted on state.mainTabPanel, which InitializeComponent
		/// attaches to state.secondTab, so this panel sits behind the second tab.
		/// </summary>
		private OrderEntryPanel orderEntryPanel;

		private IContainer components;

		private beeTableLayoutPanel mainLayout;

		private GroupPanel accountGroupPanel;

		private PanelEx accountPanel;

		private System.Windows.Forms.Label cashAccountLabel;

		private System.Windows.Forms.Label derivateAccountLabel;

		private ComboBoxEx bondAccountCombo;

		private ComboBoxEx cashAccountCombo;

		private ComboBoxEx derivateAccountCombo;

		private ComboBoxEx mifidCombo;

		private SuperTabControlPanel symbolListTabPanel;

		/// <summary>
		/// Value-type holder for controls and the data feed; because it is a struct field, the
		/// `state.x = ...` writes below change this form's own copy, and copying it to a local
		/// would not carry later changes back.
		/// </summary>
		private FormState state;

		public SymbolSelectionForm(OblaRel.OblaRel dataFeed)
		{
			// Must run first, since it creates every combo, tab and panel that the following lines
			// use.
			InitializeComponent();
			DoubleBuffered = true;
			AccountTabsControl.PrepareControl(this, 'Ű', 261);
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			// The icon path is resolved under the application base directory; if no file exists
			// there, the form keeps its default icon.
			string iconPath = LoginPanel.CombinePaths(AppDomain.CurrentDomain.BaseDirectory, AccountTabsControl.DecodeString(7, null, 1774447947, 7), OblaRel.Properties.Resources.DecodeString(null, '8', 8, 211911620), 'ǐ', 495);
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			// The grid goes into symbolListTabPanel, which InitializeComponent attaches to
			// state.mainTab, so the grid is the first tab's content.
			SymbolGridControl symbolGrid = new SymbolGridControl();
			symbolGrid.Dock = DockStyle.Fill;
			state.symbolListPanel = symbolGrid;
			symbolListTabPanel.Controls.Add(state.symbolListPanel);
			OrderEntryPanel orderPanel = new OrderEntryPanel();
			orderPanel.Dock = DockStyle.Fill;
			orderEntryPanel = orderPanel;
			state.mainTabPanel.Controls.Add(orderEntryPanel);
			state.dataFeed = dataFeed;
			// Both handlers are attached before the bond combo is filled, so setting SelectedIndex
			// = 0 below cascades: OnBondAccountChanged selects the first dossier, which fires
			// OnDossierChanged and fills the cash accounts.
			bondAccountCombo.SelectedIndexChanged += new EventHandler(OnBondAccountChanged);
			state.dossierCombo.SelectedIndexChanged += new EventHandler(OnDossierChanged);
			bondAccountCombo.Items.Clear();
			// Null accounts are skipped; each item keeps the BondAccount itself as payload so
			// later handlers can read its dossiers, derivative accounts and MiFID services.
			foreach (BondAccount bondAccount in SymbolDetailsPanel.GetUserStateManager(196, 139).BondAccounts)
			{
				if (bondAccount != null)
				{
					bondAccountCombo.Items.Add(new NameValuePair(SymbolDetailsPanel.GetBondAccountId(bondAccount, 131, 132), ProgressForm.GetAccountAlias(bondAccount, 871, 870), bondAccount));
				}
			}
			// With no bond accounts nothing is selected, every dependent combo stays empty, and
			// BuildBrokerOrderParameters returns null.
			if (bondAccountCombo.Items.Count > 0)
			{
				bondAccountCombo.SelectedIndex = 0;
			}
			Text = LoginPanel.FormatText<string, object>(OblaRel.Resources.Zenvirel.GetTitleFormat(), OrderEntryPanel.DecodeString(679496538, 5, typeof(FileImporter.GreeksWriter)), 971, 947);
			accountGroupPanel.BackColor = Color.Transparent;
			OblaRel.frmMIFID2.SetPanelColor(accountGroupPanel, Color.Transparent, 'Ƒ', 488);
			// Paints the tab strip background with the current metro canvas colour.
			DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable colorTable = MarketOrderForm.GetGradientColorTable(SymbolGridControl.GetTabStripColorTable(state.tabControl, 755, 750), 'Đ', 268);
			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = StrategyOrderEditor.GetMetroColorParameters(385, 473);
			colorTable.Colors = new Color[] { metroParameters.CanvasColor };
			DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable controlBoxColors = state.tabControl.TabStripColor.ControlBoxDefault;
			metroParameters = StyleManager.MetroColorGeneratorParameters;
			// Picks a close-box glyph colour that contrasts with the canvas: luminance 200 gives
			// black, luminance 50 gives white, and exactly 127 also gives white.
			controlBoxColors.Image = calneVo.Extensions.Luminance(metroParameters.CanvasColor) > 127 ? Color.Black : Color.White;
			state.tabControl.SelectedTabIndex = 0;
			// One delegate is shared by the grid and the order panel; it rebuilds parameters from
			// the combos on each call, so both panels see the account picks current at that
			// moment.
			Func<BrokerOrderParameters> parametersProvider = new Func<BrokerOrderParameters>(GetBrokerOrderParameters);
			if (state.symbolListPanel != null)
			{
				state.symbolListPanel.SelectionChanged += new EventHandler(OnSymbolsSelected);
				state.symbolListPanel.OrderParametersProvider = parametersProvider;
			}
			if (orderEntryPanel != null)
			{
				// The order panel's selection-changed event closes the form as cancelled, and its
				// editor-changed event closes it as confirmed.
				orderEntryPanel.AddSelectionChanged(new EventHandler(OnOrderPanelCancelled));
				orderEntryPanel.AddEditorChanged(new EventHandler(OnOrderPanelConfirmed));
				orderEntryPanel.BrokerOrderParametersProvider = parametersProvider;
			}
			// Blocks the UI thread, polling every 10 ms, until SymbolCache reports it is no longer
			// loading; RefreshComboItems runs only after that, and the constructor does not return
			// while the flag stays set.
			while (SymbolCache.isLoading.Value)
			{
				Thread.Sleep(10);
			}
			orderEntryPanel?.RefreshComboItems();
			Shown += new EventHandler(OnFormShown);
		}

		/// <summary>
		/// Rebuilds the dossier, derivative and MiFID lists from the chosen bond account, clearing
		/// each list, skipping null entries and selecting the first item if any exists. A null
		/// selection or a payload that isn't a BondAccount returns early and leaves the old lists
		/// in place.
		/// </summary>
		private void OnBondAccountChanged(object sender, EventArgs e)
		{
			NameValuePair selected = bondAccountCombo.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return;
			}
			BondAccount bondAccount = selected.Payload as BondAccount;
			if (bondAccount == null)
			{
				return;
			}
			// Selecting index 0 below fires OnDossierChanged, so the cash account list follows the
			// new dossier.
			state.dossierCombo.Items.Clear();
			foreach (Dossier dossier in bondAccount.Dossiers)
			{
				if (dossier != null)
				{
					state.dossierCombo.Items.Add(new NameValuePair(OblaRel.Resources.Zenvirel.GetDossierId(dossier, 981, 934), NameValuePair.GetCustomizedAlias(dossier, 253, 'Ð'), dossier));
				}
			}
			if (state.dossierCombo.Items.Count > 0)
			{
				state.dossierCombo.SelectedIndex = 0;
			}
			derivateAccountCombo.Items.Clear();
			foreach (DerivateAccount derivateAccount in bondAccount.DerivateAccounts)
			{
				if (derivateAccount != null)
				{
					string label;
					// The shown label prefers the customer code and falls back to the derivative
					// account id when the code is null or empty; the key is always the id, which
					// SelectBrokerOrderParameters matches against.
					if (string.IsNullOrEmpty(AccountTabsControl.GetCustomerCode(derivateAccount, 989, 'Φ')))
					{
						label = AccountTabsControl.GetDerivateAccountId(derivateAccount, '\u0006', 26);
					}
					else
					{
						label = AccountTabsControl.GetCustomerCode(derivateAccount, 264, 'ų');
					}
					derivateAccountCombo.Items.Add(new NameValuePair(AccountTabsControl.GetDerivateAccountId(derivateAccount, 'ʳ', 687), label, derivateAccount));
				}
			}
			if (derivateAccountCombo.Items.Count > 0)
			{
				derivateAccountCombo.SelectedIndex = 0;
			}
			// If the new account has no MiFID services, this combo stays empty with no selection,
			// and BuildBrokerOrderParameters passes a null service.
			mifidCombo.Items.Clear();
			foreach (MifidService mifidService in bondAccount.Mifids)
			{
				if (mifidService != null)
				{
					mifidCombo.Items.Add(new NameValuePair(mifidService.ServiceId, mifidService.Description, mifidService));
				}
			}
			if (mifidCombo.Items.Count > 0)
			{
				mifidCombo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Refills the cash account combo from the chosen dossier and selects its first entry; it
		/// returns early on a missing selection or a non-Dossier payload.
		/// </summary>
		private void OnDossierChanged(object sender, EventArgs e)
		{
			NameValuePair selected = state.dossierCombo.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return;
			}
			Dossier dossier = selected.Payload as Dossier;
			if (dossier == null)
			{
				return;
			}
			cashAccountCombo.Items.Clear();
			foreach (CashAccount cashAccount in dossier.CashAccounts)
			{
				if (cashAccount != null)
				{
					cashAccountCombo.Items.Add(new NameValuePair(cashAccount.IdCashAccount, AccountTabsControl.GetCashAccountAlias(cashAccount, 190, 'Ý'), cashAccount));
				}
			}
			if (cashAccountCombo.Items.Count > 0)
			{
				cashAccountCombo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Reads the five combos into one parameter object. Bond account, dossier and cash account
		/// are required: if any has no selection or a wrong payload type, the result is null.
		/// Derivative account and MiFID service are optional and are passed as null when unset.
		/// </summary>
		private BrokerOrderParameters BuildBrokerOrderParameters()
		{
			DerivateAccount derivateAccount = null;
			MifidService mifidService = null;
			NameValuePair selected = bondAccountCombo.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			BondAccount bondAccount = selected.Payload as BondAccount;
			if (bondAccount == null)
			{
				return null;
			}
			selected = state.dossierCombo.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			Dossier dossier = selected.Payload as Dossier;
			if (dossier == null)
			{
				return null;
			}
			selected = cashAccountCombo.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			CashAccount cashAccount = selected.Payload as CashAccount;
			if (cashAccount == null)
			{
				return null;
			}
			selected = derivateAccountCombo.SelectedItem as NameValuePair;
			if (selected != null)
			{
				derivateAccount = selected.Payload as DerivateAccount;
			}
			selected = mifidCombo.SelectedItem as NameValuePair;
			if (selected != null)
			{
				mifidService = selected.Payload as MifidService;
			}
			return OblaRel.OblaRel.CreateBrokerOrderParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
		}

		/// <summary>
		/// Restores saved parameters by matching each combo item's Key to the stored id. The order
		/// matters: selecting the bond account repopulates the dossier list through the event, and
		/// selecting the dossier repopulates the cash list, before those lists are searched. When
		/// no key matches, a combo keeps the first item chosen by the cascade.
		/// </summary>
		private void SelectBrokerOrderParameters(BrokerOrderParameters parameters)
		{
			if (parameters == null)
			{
				return;
			}
			foreach (object item in bondAccountCombo.Items)
			{
				NameValuePair pair = item as NameValuePair;
				if (pair != null && pair.Key == parameters.ZenvirelBondAccount)
				{
					bondAccountCombo.SelectedItem = item;
					break;
				}
			}
			foreach (object item in state.dossierCombo.Items)
			{
				NameValuePair pair = item as NameValuePair;
				if (pair != null && pair.Key == parameters.ZenvirelDossier)
				{
					state.dossierCombo.SelectedItem = item;
					break;
				}
			}
			foreach (object item in cashAccountCombo.Items)
			{
				NameValuePair pair = item as NameValuePair;
				if (pair != null && pair.Key == parameters.ZenvirelCashAccount)
				{
					cashAccountCombo.SelectedItem = item;
					break;
				}
			}
			// The derivative account and MiFID lookups run only when a non-empty id was stored;
			// otherwise the cascade's default stays selected.
			if (!string.IsNullOrEmpty(parameters.ZenvirelDerivateAccount))
			{
				foreach (object item in derivateAccountCombo.Items)
				{
					NameValuePair pair = item as NameValuePair;
					if (pair != null && pair.Key == parameters.ZenvirelDerivateAccount)
					{
						derivateAccountCombo.SelectedItem = item;
						break;
					}
				}
			}
			if (string.IsNullOrEmpty(parameters.ZenvirelMifidServiceID))
			{
				return;
			}
			foreach (object item in mifidCombo.Items)
			{
				NameValuePair pair = item as NameValuePair;
				if (pair != null && pair.Key == parameters.ZenvirelMifidServiceID)
				{
					mifidCombo.SelectedItem = item;
					return;
				}
			}
		}

		/// <summary>
		/// Stores the flag and forwards it to the grid's multi-select mode.
		/// </summary>
		protected override void SetSupportMultiple(bool value)
		{
			supportMultiple = value;
			state.symbolListPanel?.SetGridMultiSelect(value);
		}

		/// <summary>
		/// Does nothing when unchanged. When true, it makes sure the first tab is present at index
		/// 0, selects it and removes the second tab. When false, it appends the second tab again.
		/// The grid's multi-select enabling follows the same value.
		/// </summary>
		protected override void SetShowOnlyOptions(bool value)
		{
			if (value == showOnlyOptions)
			{
				return;
			}
			showOnlyOptions = value;
			state.symbolListPanel?.SetMultiSelectEnabled(value);
			if (value)
			{
				if (!state.tabControl.Tabs.Contains(state.mainTab))
				{
					state.tabControl.Tabs.Insert(0, state.mainTab);
				}
				state.tabControl.SelectedTab = state.mainTab;
				if (state.tabControl.Tabs.Contains(state.secondTab))
				{
					state.tabControl.Tabs.Remove(state.secondTab);
				}
			}
			else if (!state.tabControl.Tabs.Contains(state.secondTab))
			{
				state.tabControl.Tabs.Add(state.secondTab);
			}
		}

		/// <summary>
		/// Mirror of SetShowOnlyOptions: when true only the second tab stays and is selected; when
		/// false the first tab is re-inserted at index 0.
		/// </summary>
		protected override void SetShowOnlyCustom(bool value)
		{
			if (value == showOnlyCustom)
			{
				return;
			}
			showOnlyCustom = value;
			if (value)
			{
				if (!state.tabControl.Tabs.Contains(state.secondTab))
				{
					state.tabControl.Tabs.Add(state.secondTab);
				}
				state.tabControl.SelectedTab = state.secondTab;
				if (state.tabControl.Tabs.Contains(state.mainTab))
				{
					state.tabControl.Tabs.Remove(state.mainTab);
				}
			}
			else if (!state.tabControl.Tabs.Contains(state.mainTab))
			{
				state.tabControl.Tabs.Insert(0, state.mainTab);
			}
		}

		/// <summary>
		/// Unlike the other ShowOnly setters, this one stores the flag through the base class. When
		/// true it selects the first tab and removes the second, without re-adding a missing first
		/// tab. When false the second tab is inserted at index 1.
		/// </summary>
		protected override void SetShowOnlyPredefined(bool value)
		{
			if (value == showOnlyPredefined)
			{
				return;
			}
			base.SetShowOnlyPredefined(value);
			if (value)
			{
				state.tabControl.SelectedTab = state.mainTab;
				if (state.tabControl.Tabs.Contains(state.secondTab))
				{
					state.tabControl.Tabs.Remove(state.secondTab);
				}
			}
			else if (!state.tabControl.Tabs.Contains(state.secondTab))
			{
				state.tabControl.Tabs.Insert(1, state.secondTab);
			}
		}

		/// <summary>
		/// Skips the base call and the grid update when the category is unchanged.
		/// </summary>
		protected override void SetFilterCategory(int value)
		{
			if (value == filterCategory)
			{
				return;
			}
			base.SetFilterCategory(value);
			state.symbolListPanel?.SetSelectedIndex(value);
		}

		/// <summary>
		/// Returns early when both old and new lists are null or empty, or when each holds the same
		/// values in any order. For example, {1,2,2} against {2,1} counts as unchanged because both
		/// All checks pass.
		/// </summary>
		protected override void SetFilterCategories(IList<int> categories)
		{
			if (categories == null && (filterCategories == null || filterCategories.Count < 1))
			{
				return;
			}
			if (categories != null && filterCategories != null
				&& categories.All(category => filterCategories.Contains(category))
				&& filterCategories.All(category => categories.Contains(category)))
			{
				return;
			}
			base.SetFilterCategories(categories);
			state.symbolListPanel?.SetSelectedSymbolIds(categories);
		}

		/// <summary>
		/// Both panels receive the selection, including null; saved broker parameters are applied
		/// afterwards so the combos reflect them.
		/// </summary>
		public override void Initialize(SymbolSelection selection)
		{
			orderEntryPanel?.LoadSelection(selection);
			state.symbolListPanel?.SelectSymbol(selection);
			if (selection != null && selection.BrokerOrderParameters != null)
			{
				SelectBrokerOrderParameters(selection.BrokerOrderParameters);
			}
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
		/// Nests the layout: tabHostPanel holds mainLayout, whose row 0 is the account group and
		/// row 1 the tab control. The account grid puts labels in columns 0, 2 and 4 and combos in
		/// columns 1, 3 and 5 across rows 1 and 2, and every combo is a drop-down list, so only
		/// listed items can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSelectionForm));
			mainLayout = new beeTableLayoutPanel();
			accountGroupPanel = new GroupPanel();
			accountPanel = new PanelEx();
			state.layout = new beeTableLayoutPanel();
			state.firstLabel = new System.Windows.Forms.Label();
			state.secondLabel = new System.Windows.Forms.Label();
			cashAccountLabel = new System.Windows.Forms.Label();
			derivateAccountLabel = new System.Windows.Forms.Label();
			state.thirdLabel = new System.Windows.Forms.Label();
			bondAccountCombo = new ComboBoxEx();
			state.dossierCombo = new ComboBoxEx();
			cashAccountCombo = new ComboBoxEx();
			derivateAccountCombo = new ComboBoxEx();
			mifidCombo = new ComboBoxEx();
			state.tabControl = new SuperTabControl();
			symbolListTabPanel = new SuperTabControlPanel();
			state.mainTab = new SuperTabItem();
			state.mainTabPanel = new SuperTabControlPanel();
			state.secondTab = new SuperTabItem();
			state.tabHostPanel = new PanelEx();
			mainLayout.SuspendLayout();
			accountGroupPanel.SuspendLayout();
			accountPanel.SuspendLayout();
			state.layout.SuspendLayout();
			((ISupportInitialize)state.tabControl).BeginInit();
			state.tabControl.SuspendLayout();
			state.tabHostPanel.SuspendLayout();
			SuspendLayout();

			resources.ApplyResources(mainLayout, OblaRel.frmMIFID2.DecodeString(25, 8, 375725067));
			mainLayout.Controls.Add(accountGroupPanel, 0, 0);
			mainLayout.Controls.Add(state.tabControl, 0, 1);
			mainLayout.Name = OblaRel.frmMIFID2.DecodeString(4, 8, 375725067);

			OblaRel.frmMIFID2.SetPanelColor(accountGroupPanel, ControlFinder.GetDefaultCanvasColor(79, 64), 'ȇ', 638);
			accountGroupPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
			accountGroupPanel.Controls.Add(accountPanel);
			accountGroupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(accountGroupPanel, OrderEntryPanel.DecodeString(679496340, 1, typeof(ReaderTypes)));
			accountGroupPanel.Name = OrderEntryPanel.DecodeString(679496340, 1, typeof(SettingsHelper.ShowOnlyOptionsApplier));
			accountGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			accountGroupPanel.Style.BackColorGradientAngle = 90;
			accountGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			accountGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			accountGroupPanel.Style.BorderBottomWidth = 1;
			accountGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			accountGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			accountGroupPanel.Style.BorderLeftWidth = 1;
			accountGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
			accountGroupPanel.Style.BorderRightWidth = 1;
			accountGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
			accountGroupPanel.Style.BorderTopWidth = 1;
			accountGroupPanel.Style.CornerDiameter = 4;
			accountGroupPanel.Style.CornerType = eCornerType.Rounded;
			accountGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			accountGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			accountGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			accountGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			accountGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;

			accountPanel.CanvasColor = ControlFinder.GetDefaultCanvasColor(898, 909);
			accountPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
			accountPanel.Controls.Add(state.layout);
			accountPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(accountPanel, AccountTabsControl.DecodeString(16, null, 1774447923, 7));
			accountPanel.Name = AccountTabsControl.DecodeString(30, null, 1774447924, 0);

			state.layout.BackColor = Color.Transparent;
			resources.ApplyResources(state.layout, OblaRel.Properties.Resources.DecodeString(null, 'D', 8, 211911636));
			state.layout.Controls.Add(state.firstLabel, 0, 1);
			state.layout.Controls.Add(state.secondLabel, 2, 1);
			state.layout.Controls.Add(cashAccountLabel, 4, 1);
			state.layout.Controls.Add(derivateAccountLabel, 0, 2);
			state.layout.Controls.Add(state.thirdLabel, 2, 2);
			state.layout.Controls.Add(bondAccountCombo, 1, 1);
			state.layout.Controls.Add(state.dossierCombo, 3, 1);
			state.layout.Controls.Add(cashAccountCombo, 5, 1);
			state.layout.Controls.Add(derivateAccountCombo, 1, 2);
			state.layout.Controls.Add(mifidCombo, 3, 2);
			state.layout.Name = OblaRel.Properties.Resources.DecodeString(null, '\u0014', 2, 211911646);

			resources.ApplyResources(state.firstLabel, OrderEntryPanel.DecodeString(679496332, 5, typeof(FileImporter.PriceRecord)));
			state.firstLabel.Name = OrderEntryPanel.DecodeString(679496328, 1, typeof(StrategyOrderEditor));

			resources.ApplyResources(state.secondLabel, OblaRel.Properties.Resources.DecodeString(null, 'x', 2, 211911642));
			state.secondLabel.Name = OblaRel.Properties.Resources.DecodeString(null, '1', 8, 211911632);

			resources.ApplyResources(cashAccountLabel, OblaRel.Properties.Resources.DecodeString(null, 'ø', 2, 211911638));
			cashAccountLabel.Name = OblaRel.Properties.Resources.DecodeString(null, 'Æ', 1, 211911637);

			resources.ApplyResources(derivateAccountLabel, OrderEntryPanel.DecodeString(679496333, 0, typeof(OblaRel.OblaRel)));
			derivateAccountLabel.Name = OrderEntryPanel.DecodeString(679496332, 1, typeof(AccountTabsControl.TabColorPalette));

			resources.ApplyResources(state.thirdLabel, OrderEntryPanel.DecodeString(679496323, 3, typeof(OrderEntryPanel)));
			state.thirdLabel.Name = OrderEntryPanel.DecodeString(679496325, 5, typeof(DateHelpers));

			bondAccountCombo.DisplayMember = OrderEntryPanel.DecodeString(679496327, 0, typeof(FileImporter.DelegateCache));
			resources.ApplyResources(bondAccountCombo, OblaRel.frmMIFID2.DecodeString(28, 2, 375725069));
			bondAccountCombo.DrawMode = DrawMode.OwnerDrawFixed;
			bondAccountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			bondAccountCombo.FormattingEnabled = true;
			bondAccountCombo.Name = OblaRel.frmMIFID2.DecodeString(21, 5, 375725066);
			bondAccountCombo.Style = (eDotNetBarStyle)9;

			state.dossierCombo.DisplayMember = OrderEntryPanel.DecodeString(679496325, 2, typeof(OblaRel.OblaRel.DisplayData));
			resources.ApplyResources(state.dossierCombo, OrderEntryPanel.DecodeString(679496061, 1, typeof(SettingsHelper.CategoryFilter)));
			state.dossierCombo.DrawMode = DrawMode.OwnerDrawFixed;
			state.dossierCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			state.dossierCombo.FormattingEnabled = true;
			state.dossierCombo.Name = OrderEntryPanel.DecodeString(679496063, 3, typeof(OblaRel.OblaRel.DisplayKey));
			state.dossierCombo.Style = (eDotNetBarStyle)9;

			cashAccountCombo.DisplayMember = OrderEntryPanel.DecodeString(679496335, 8, typeof(DateHelpers));
			resources.ApplyResources(cashAccountCombo, OblaRel.frmMIFID2.DecodeString(26, 5, 375725071));
			cashAccountCombo.DrawMode = DrawMode.OwnerDrawFixed;
			cashAccountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			cashAccountCombo.FormattingEnabled = true;
			cashAccountCombo.Name = OblaRel.frmMIFID2.DecodeString(12, 8, 375725058);
			cashAccountCombo.Style = (eDotNetBarStyle)9;

			derivateAccountCombo.DisplayMember = OrderEntryPanel.DecodeString(679496320, 7, typeof(OblaRel.OblaRel.DisplayValue));
			resources.ApplyResources(derivateAccountCombo, OrderEntryPanel.DecodeString(679496052, 7, typeof(OcoOrderGroup)));
			derivateAccountCombo.DrawMode = DrawMode.OwnerDrawFixed;
			derivateAccountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			derivateAccountCombo.FormattingEnabled = true;
			derivateAccountCombo.Name = OrderEntryPanel.DecodeString(679496059, 8, typeof(SymbolDetailsPanel));
			derivateAccountCombo.Style = (eDotNetBarStyle)9;

			mifidCombo.DisplayMember = OrderEntryPanel.DecodeString(679496320, 7, typeof(SettingsHelper.ShowOnlyOptionsApplier));
			resources.ApplyResources(mifidCombo, AccountTabsControl.DecodeString(12, null, 1774447930, 2));
			mifidCombo.DrawMode = DrawMode.OwnerDrawFixed;
			mifidCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			mifidCombo.FormattingEnabled = true;
			mifidCombo.Name = AccountTabsControl.DecodeString(28, null, 1774447931, 3);
			mifidCombo.Style = (eDotNetBarStyle)9;

			state.tabControl.ControlBox.CloseBox.Name = OblaRel.frmMIFID2.DecodeString(7, 4, 375725058);
			state.tabControl.ControlBox.MenuBox.Name = OblaRel.frmMIFID2.DecodeString(19, 5, 375725059);
			state.tabControl.ControlBox.Name = OblaRel.frmMIFID2.DecodeString(16, 0, 375725062);
			state.tabControl.ControlBox.SubItems.AddRange(new BaseItem[] { state.tabControl.ControlBox.MenuBox, state.tabControl.ControlBox.CloseBox });
			state.tabControl.Controls.Add(symbolListTabPanel);
			state.tabControl.Controls.Add(state.mainTabPanel);
			resources.ApplyResources(state.tabControl, OblaRel.frmMIFID2.DecodeString(10, 7, 375725074));
			state.tabControl.Name = OblaRel.frmMIFID2.DecodeString(19, 5, 375725072);
			state.tabControl.ReorderTabsEnabled = true;
			state.tabControl.SelectedTabIndex = 0;
			state.tabControl.Tabs.AddRange(new BaseItem[] { state.mainTab, state.secondTab });
			state.tabControl.TabStyle = (eSuperTabStyle)3;

			resources.ApplyResources(symbolListTabPanel, AccountTabsControl.DecodeString(15, null, 1774447935, 2));
			symbolListTabPanel.Name = AccountTabsControl.DecodeString(28, null, 1774447933, 0);
			symbolListTabPanel.TabItem = state.mainTab;

			state.mainTab.AttachedControl = symbolListTabPanel;
			state.mainTab.GlobalItem = false;
			state.mainTab.Name = OrderEntryPanel.DecodeString(679496051, 5, typeof(OblaRel.OblaRel.DisplayTab));
			state.mainTab.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(state.mainTab, OblaRel.Properties.Resources.DecodeString(null, 'b', 7, 211911656));

			resources.ApplyResources(state.mainTabPanel, OblaRel.frmMIFID2.DecodeString(10, 6, 375725078));
			state.mainTabPanel.Name = OblaRel.frmMIFID2.DecodeString(0, 1, 375725073);
			state.mainTabPanel.TabItem = state.secondTab;

			state.secondTab.AttachedControl = state.mainTabPanel;
			state.secondTab.GlobalItem = false;
			state.secondTab.Name = OrderEntryPanel.DecodeString(679496043, 8, typeof(AccountTabsControl.TabColorPalette));
			state.secondTab.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(state.secondTab, OblaRel.Properties.Resources.DecodeString(null, 'N', 7, 211911661));

			state.tabHostPanel.CanvasColor = Color.Empty;
			state.tabHostPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
			state.tabHostPanel.Controls.Add(mainLayout);
			state.tabHostPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(state.tabHostPanel, OrderEntryPanel.DecodeString(679496029, 1, typeof(FileImporter.CallbackHolder)));
			state.tabHostPanel.Name = OrderEntryPanel.DecodeString(679496028, 0, typeof(MarketOrderForm));
			state.tabHostPanel.Style.Alignment = StringAlignment.Center;
			state.tabHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			state.tabHostPanel.Style.Border = eBorderType.SingleLine;
			state.tabHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			state.tabHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			state.tabHostPanel.Style.GradientAngle = 90;

			resources.ApplyResources(this, OblaRel.Properties.Resources.DecodeString(null, 'Ô', 3, 211911654));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(state.tabHostPanel);
			MinimizeBox = false;
			Name = AccountTabsControl.DecodeString(9, null, 1774447911, 1);
			mainLayout.ResumeLayout(false);
			accountGroupPanel.ResumeLayout(false);
			accountPanel.ResumeLayout(false);
			state.layout.ResumeLayout(false);
			state.layout.PerformLayout();
			((ISupportInitialize)state.tabControl).EndInit();
			state.tabControl.ResumeLayout(false);
			state.tabHostPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Target of the shared provider delegate; it can return null whenever a required combo has
		/// no usable selection.
		/// </summary>
		private BrokerOrderParameters GetBrokerOrderParameters()
		{
			BrokerOrderParameters parameters = BuildBrokerOrderParameters();
			return parameters;
		}

		/// <summary>
		/// The grid writes its picks into multipleSelection using the data feed. With no picks the
		/// form stays open. In single mode Selection takes the first pick, while in multiple mode
		/// only the list is filled before the form closes with OK.
		/// </summary>
		private void OnSymbolsSelected(object sender, EventArgs e)
		{
			state.symbolListPanel.LoadSymbolSelections(state.dataFeed, multipleSelection);
			if (multipleSelection.Count <= 0)
			{
				return;
			}
			if (!supportMultiple)
			{
				Selection = multipleSelection[0];
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Empties both selection outputs so callers see nothing chosen after a Cancel result.
		/// </summary>
		private void OnOrderPanelCancelled(object sender, EventArgs e)
		{
			multipleSelection.Clear();
			Selection = null;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The list ends with at most one entry. A null panel selection still closes with OK,
		/// leaving Selection null and the list empty.
		/// </summary>
		private void OnOrderPanelConfirmed(object sender, EventArgs e)
		{
			multipleSelection.Clear();
			SymbolSelection selection = orderEntryPanel.Selection;
			if (selection != null)
			{
				multipleSelection.Add(selection);
			}
			Selection = selection;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Reloads the grid, focuses it and turns on its column filter; the fast-selection help is
		/// shown even when there is no grid.
		/// </summary>
		private void OnFormShown(object sender, EventArgs e)
		{
			SymbolGridControl symbolGrid = state.symbolListPanel;
			if (symbolGrid != null)
			{
				state.symbolListPanel.ReloadSymbols(false);
				ControlFinder.FocusControl(state.symbolListPanel, 'Ȼ', 'ȼ');
				state.symbolListPanel.ActivateColumnFilter();
			}
			ShowFastSelectionHelp();
		}

		/// <summary>
		/// Each static helper below performs its single access or call only when its two keys,
		/// XOR-ed and reduced by a fixed constant, give zero (or a small case number in the switch
		/// forms); any other pair yields the fallback shown. Here key1 = 1 and key2 = 112 give 113,
		/// so value.Value is read; other pairs return true without touching value.
		/// </summary>
		internal static bool ReadThreadSafeBool<T0>(T0 value, short key1, char key2) where T0 : ThreadSafeBool
		{
			return (key2 ^ key1) - 113 == 0 ? value.Value : true;
		}

		/// <summary>
		/// XOR 82 gives Transparent, 83 gives Coral, and anything else gives the empty default
		/// Color.
		/// </summary>
		internal static Color GetColor(short key1, int key2)
		{
			switch ((key2 ^ key1) - 82)
			{
				case 0:
					return Color.Transparent;
				case 1:
					return Color.Coral;
				default:
					return default(Color);
			}
		}

		internal static string GetCashAccountId<T0>(T0 account, int key1, int key2) where T0 : CashAccount
		{
			return (key1 ^ key2) - 76 == 0 ? account.IdCashAccount : null;
		}

		/// <summary>
		/// Sets the alignment only when the keys XOR to 19; otherwise the style is left unchanged.
		/// </summary>
		internal static void SetTextLineAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key1, int key2) where T0 : ElementStyle
		{
			if ((key2 ^ key1) - 19 == 0)
			{
				style.TextLineAlignment = alignment;
			}
		}

		internal static void SetDisplayMember<T0, T1>(T1 control, T0 member, char key1, int key2) where T0 : class where T1 : ListControl
		{
			if ((key1 ^ key2) - 31 == 0)
			{
				control.DisplayMember = member as string;
			}
		}

		internal static void SetItemName<T0, T1>(T0 item, T1 name, char key1, int key2) where T0 : BaseItem where T1 : class
		{
			if ((key1 ^ key2) - 101 == 0)
			{
				item.Name = name as string;
			}
		}

		/// <summary>
		/// XOR 34 returns the directory part of the path, XOR 35 the trimmed text, and any other
		/// pair returns null.
		/// </summary>
		internal static string ConvertToText<T0>(T0 value, char key1, char key2) where T0 : class
		{
			switch ((key1 ^ key2) - 34)
			{
				case 0:
					return Path.GetDirectoryName(value as string);
				case 1:
					return (value as string).Trim();
				default:
					return null;
			}
		}

		/// <summary>
		/// XOR 59 sets Visible, 60 sets Enabled and 61 sets AutoSize; any other pair changes
		/// nothing.
		/// </summary>
		internal static void ApplyControlFlags<T0>(T0 control, bool value, short key1, int key2) where T0 : Control
		{
			switch ((key2 ^ key1) - 59)
			{
				case 0:
					control.Visible = value;
					break;
				case 1:
					control.Enabled = value;
					break;
				case 2:
					control.AutoSize = value;
					break;
			}
		}

		internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, short key1, short key2)
		{
			return (key1 ^ key2) - 64 == 0 ? parameters.CanvasColor : default(Color);
		}

		internal static void SetShowRowHeaders<T0>(T0 panel, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			if ((key2 ^ key1) - 39 == 0)
			{
				panel.ShowRowHeaders = value;
			}
		}

		internal static string ToStringValue<T0>(T0 value, char key1, int key2)
		{
			return (key2 ^ key1) - 45 == 0 ? value.ToString() : null;
		}

		internal static void SetEnabled<T0>(T0 control, bool value, short key1, char key2) where T0 : Control
		{
			if ((key2 ^ key1) - 64 == 0)
			{
				control.Enabled = value;
			}
		}

		/// <summary>
		/// Passes the value to beeUI.ComboItem.SetComboItem only when the keys XOR to 84.
		/// </summary>
		internal static void SetComboItemValue<T0>(T0 combo, int value, short key1, int key2) where T0 : ComboBoxEx
		{
			if ((key2 ^ key1) - 84 == 0)
			{
				beeUI.ComboItem.SetComboItem(combo, value);
			}
		}

		/// <summary>
		/// Returns the selection's CreateCopy result cast to SymbolSelection, or null when the keys
		/// don't match or the copy isn't a SymbolSelection.
		/// </summary>
		internal static SymbolSelection CopySymbolSelection<T0>(T0 selection, short key1, int key2) where T0 : SymbolSelection
		{
			return (key1 ^ key2) - 95 == 0 ? selection.CreateCopy() as SymbolSelection : null;
		}

		internal static RealMarketOrder FindRealMarketOrder(Guid orderId, int key1, char key2)
		{
			return (key2 ^ key1) - 3 == 0 ? RealMarketOrder.GetByID(orderId) as RealMarketOrder : null;
		}

		internal static bool IsLoginValid<T0>(T0 control, short key1, char key2) where T0 : LoginControl
		{
			return (key1 ^ key2) - 56 == 0 ? control.ValidateLoginParameters() : true;
		}

		/// <summary>
		/// XOR 97 sets the first password character and 98 sets the second; other pairs do nothing.
		/// </summary>
		internal static void SetPasswordCharacters<T0>(T0 loginBag, char character, short key1, short key2) where T0 : LoginBag
		{
			switch ((key2 ^ key1) - 97)
			{
				case 0:
					loginBag.FirstCharacterOfPassword = character;
					break;
				case 1:
					loginBag.SecondCharacterOfPassword = character;
					break;
			}
		}

		/// <summary>
		/// XOR 63 sets ShowOnlyPredefined and 64 sets ShowOnlyCustom through the window's public
		/// properties.
		/// </summary>
		internal static void ApplyShowOnlyFilters<T0>(T0 window, bool value, char key1, short key2) where T0 : SymbolSelectionWindow
		{
			switch ((key1 ^ key2) - 63)
			{
				case 0:
					window.ShowOnlyPredefined = value;
					break;
				case 1:
					window.ShowOnlyCustom = value;
					break;
			}
		}

		internal static IEnumerator GetSerieEnumerator<T0>(T0 serie, short key1, int key2) where T0 : XRemoting.Series.Serie
		{
			return (key2 ^ key1) - 101 == 0 ? (IEnumerator)serie.GetEnumerator() : null;
		}

		/// <summary>
		/// Looks the dossier up by id on the bond account; the id is passed through `as string`, so
		/// a non-string id reaches GetDossier as null.
		/// </summary>
		internal static Dossier FindDossier<T0, T1>(T0 account, T1 dossierId, int key1, int key2) where T0 : BondAccount where T1 : class
		{
			return (key2 ^ key1) - 74 == 0 ? account.GetDossier(dossierId as string) as Dossier : null;
		}

		internal static XRemoting.Flow.SubscriptionType GetSubscriptionType<T0>(T0 message, char key1, int key2) where T0 : XRemoting.Data.Message
		{
			return (key2 ^ key1) - 28 == 0 ? message.SubscriptionType : default(XRemoting.Flow.SubscriptionType);
		}

		internal static string GetFieldName<T0>(T0 field, short key1, short key2) where T0 : XRemoting.Data.Field
		{
			return (key1 ^ key2) - 99 == 0 ? field.Name : null;
		}

		internal static DirectoryInfo EnsureDirectory<T0>(T0 path, short key1, int key2) where T0 : class
		{
			return (key1 ^ key2) - 43 == 0 ? Directory.CreateDirectory(path as string) : null;
		}

		internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short key1, short key2) where T0 : Stream
		{
			if ((key1 ^ key2) - 10 == 0)
			{
				stream.Write(buffer, offset, count);
			}
		}

		internal static void CloseForm<T0>(T0 form, short key1, int key2) where T0 : Form
		{
			if ((key1 ^ key2) - 45 == 0)
			{
				form.Close();
			}
		}

		internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, short key1, short key2) where T0 : TableLayoutPanel
		{
			return (key1 ^ key2) - 117 == 0 ? panel.ColumnStyles : null;
		}

		/// <summary>
		/// Queues the delegate on the control's UI thread without waiting for it and returns the
		/// async handle, or null when the keys don't XOR to 101.
		/// </summary>
		internal static IAsyncResult BeginInvokeDelegate<T0, T1>(T1 control, T0 method, short key1, int key2) where T0 : class where T1 : Control
		{
			return (key2 ^ key1) - 101 == 0 ? control.BeginInvoke(method as Delegate) : null;
		}

		internal static void SetDisplayPosition<T0>(T0 settings, int position, char key1, int key2) where T0 : DevComponents.Editors.InputButtonSettings
		{
			if ((key2 ^ key1) - 18 == 0)
			{
				settings.DisplayPosition = position;
			}
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonCustom<T0>(T0 control, short key1, short key2) where T0 : DevComponents.Editors.VisualControlBase
		{
			return (key2 ^ key1) - 23 == 0 ? control.ButtonCustom : null;
		}

		internal static void AddExpandedChangedHandler<T0, T1>(T1 panel, T0 handler, char key1, char key2) where T0 : class where T1 : ExpandablePanel
		{
			if ((key1 ^ key2) - 101 == 0)
			{
				panel.ExpandedChanged += handler as ExpandChangeEventHandler;
			}
		}

		internal static void SetBottomPattern<T0>(T0 pattern, DevComponents.DotNetBar.SuperGrid.Style.LinePattern value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			if ((key1 ^ key2) - 68 == 0)
			{
				pattern.Bottom = value;
			}
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle GetGridPanelStyle<T0>(T0 styles, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
		{
			return (key1 ^ key2) - 103 == 0 ? styles.GridPanelStyle : null;
		}

		internal static void StopTimer<T0>(T0 stopwatch, short key1, short key2) where T0 : System.Diagnostics.Stopwatch
		{
			if ((key2 ^ key1) - 106 == 0)
			{
				stopwatch.Stop();
			}
		}

		/// <summary>
		/// Creates the open-interest database structure on the given connection only when the keys
		/// XOR to 50.
		/// </summary>
		internal static void CreateDatabaseStructure<T0>(System.Data.SQLite.SQLiteConnection connection, short key1, int key2)
		{
			if ((key2 ^ key1) - 50 == 0)
			{
				OpenInterest.OpenInterestDB.CreateDbStructure(connection);
			}
		}

		/// <summary>
		/// Groups the data feed and the controls shared by InitializeComponent, the constructor and
		/// the tab and filter handlers.
		/// </summary>
		internal struct FormState
		{
			/// <summary>
			/// Handed to the grid whenever it converts its selected rows into SymbolSelection
			/// entries.
			/// </summary>
			internal OblaRel.OblaRel dataFeed;

			internal SymbolGridControl symbolListPanel;

			internal beeTableLayoutPanel layout;

			internal System.Windows.Forms.Label firstLabel;

			internal System.Windows.Forms.Label secondLabel;

			internal System.Windows.Forms.Label thirdLabel;

			internal ComboBoxEx dossierCombo;

			internal PanelEx tabHostPanel;

			/// <summary>
			/// Holds mainTab and secondTab; the ShowOnly setters add, remove and select these tabs.
			/// </summary>
			internal SuperTabControl tabControl;

			internal SuperTabItem mainTab;

			internal SuperTabControlPanel mainTabPanel;

			internal SuperTabItem secondTab;
		}
	}
}
