/*
 * Hosts five settings panels (general, language, alerts, messages, power savings), each docked
 * inside its own bordered group panel in one column of a table layout. InitializeComponent builds
 * and styles the groups and the table. The constructor then creates the panels and places them in
 * their groups. RefreshSettings pushes each panel's current values through its apply or save call,
 * and Dispose detaches and releases the panels. Most controls live in the shared parts set, while
 * the messages panel and the language and messages groups are held in fields of their own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using brameDor.Forms.Subviews;
using dalmeRel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed class SettingsView : UserControl
    {
		private CtlSettingsMessages messagesSettings;
		private GroupPanel languageGroup;
		private GroupPanel messagesGroup;
		/// <summary>
		/// Holds the layout table, three of the groups, four of the child panels and the components
		/// container; Dispose sets its panel references and the container to null.
		/// </summary>
		private ScanStatusControl.ControlSet parts;

		public SettingsView()
		{
			// Must run first, because it creates the group panels and layout table that the
			// Controls.Add calls below rely on.
			this.InitializeComponent();
			WelcomeView generalSettings = new WelcomeView();
			generalSettings.Dock = DockStyle.Fill;
			this.parts.GeneralSettings = generalSettings;
			LanguageSelectorControl languageSelector = new LanguageSelectorControl();
			languageSelector.Dock = DockStyle.Fill;
			this.parts.LanguageSelector = languageSelector;
			SoundSettingsPanel alertSettings = new SoundSettingsPanel();
			alertSettings.Dock = DockStyle.Fill;
			this.parts.AlertSettings = alertSettings;
			CtlSettingsMessages messages = new CtlSettingsMessages();
			messages.Dock = DockStyle.Fill;
			this.messagesSettings = messages;
			PowerSavingsPanel powerSavings = new PowerSavingsPanel();
			powerSavings.Dock = DockStyle.Fill;
			this.parts.PowerSavings = powerSavings;

			// Each panel is docked to fill its group, so it takes the group's size inside the
			// table.
			parts.GeneralGroup.Controls.Add(parts.GeneralSettings);
			languageGroup.Controls.Add(parts.LanguageSelector);
			parts.AlertsGroup.Controls.Add(parts.AlertSettings);
			messagesGroup.Controls.Add(messagesSettings);
			parts.PowerSavingsGroup.Controls.Add(parts.PowerSavings);
			parts.GeneralGroup.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(720, 767);
			languageGroup.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(937, 902);
			// These transparent colors replace the CanvasColor values InitializeComponent gave the
			// messages and power-savings groups (Color.Empty and SystemColors.Control).
			parts.AlertsGroup.CanvasColor = Color.Transparent;
			messagesGroup.CanvasColor = Color.Transparent;
			parts.PowerSavingsGroup.CanvasColor = Color.Transparent;
			parts.GeneralGroup.BackColor = Color.Transparent;
			languageGroup.BackColor = Color.Transparent;
			parts.AlertsGroup.BackColor = Color.Transparent;
			messagesGroup.BackColor = Color.Transparent;
			parts.PowerSavingsGroup.BackColor = Color.Transparent;
		}
		
		protected override void Dispose(bool p)
		{
			// Managed panels are released only on a disposing call; otherwise control goes
			// straight to the base class.
			if (p)
			{
				// Each panel is removed from its group before it is disposed, and its reference is
				// set to null, so a repeated Dispose or a later RefreshSettings skips it.
				if (this.parts.GeneralSettings != null)
				{
					this.parts.GeneralGroup.Controls.Remove(parts.GeneralSettings);
					this.parts.GeneralSettings.Dispose();
					this.parts.GeneralSettings = null;
				}
				if (this.parts.LanguageSelector != null)
				{
					this.languageGroup.Controls.Remove(parts.LanguageSelector);
					this.parts.LanguageSelector.Dispose();
					this.parts.LanguageSelector = null;
				}
				if (this.parts.AlertSettings != null)
				{
					this.parts.AlertsGroup.Controls.Remove(parts.AlertSettings);
					this.parts.AlertSettings.Dispose();
					this.parts.AlertSettings = null;
				}
				if (this.messagesSettings != null)
				{
					this.messagesGroup.Controls.Remove(messagesSettings);
					this.messagesSettings.Dispose();
					this.messagesSettings = null;
				}
				if (this.parts.PowerSavings != null)
				{
					this.parts.PowerSavingsGroup.Controls.Remove(parts.PowerSavings);
					this.parts.PowerSavings.Dispose();
					this.parts.PowerSavings = null;
				}
				
				if (this.parts.Components != null)
				{
					this.parts.Components.Dispose();
					this.parts.Components = null;
				}
			}
			base.Dispose(p);
		}
		
		public void RefreshSettings()
		{
			// Panels apply or save in a fixed order, and a null panel, as after Dispose, is
			// skipped.
			WelcomeView generalSettings = parts.GeneralSettings;
			if (generalSettings != null)
			{
				generalSettings.ApplyAutoSaveSettings();
			}
			LanguageSelectorControl languageSelector = parts.LanguageSelector;
			if (languageSelector != null)
			{
				languageSelector.ValidateLanguage();
			}
			SoundSettingsPanel alertSettings = parts.AlertSettings;
			if (alertSettings != null)
			{
				alertSettings.ApplySoundSettings();
			}
			CtlSettingsMessages messages = messagesSettings;
			if (messages != null)
			{
				messages.ApplySettings();
			}
			PowerSavingsPanel powerSavings = parts.PowerSavings;
			// Returning here on a null power-savings panel is the same skip, since this is the
			// last step.
			if (powerSavings == null)
			{
				return;
			}
			powerSavings.SaveSettings();
		}
		
		/// <summary>
		/// The table and this control both suspend layout while children are added and styled. They
		/// resume with false, so no layout pass is forced at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsView));
			this.parts.LayoutTable = new beeUI.beeTableLayoutPanel();
			this.parts.GeneralGroup = new GroupPanel();
			this.parts.AlertsGroup = new GroupPanel();
			this.languageGroup = new GroupPanel();
			this.messagesGroup = new GroupPanel();
			this.parts.PowerSavingsGroup = new GroupPanel();
			this.parts.LayoutTable.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(this.parts.LayoutTable, brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014590, null, 1, 11));
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetControlString<Control>(this.parts.LayoutTable, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(698, 661), 683, 662);
			this.parts.LayoutTable.Controls.Add(this.parts.GeneralGroup, 1, 5);
			this.parts.LayoutTable.Controls.Add(this.parts.AlertsGroup, 1, 7);
			this.parts.LayoutTable.Controls.Add(this.languageGroup, 1, 1);
			this.parts.LayoutTable.Controls.Add(this.messagesGroup, 1, 9);
			this.parts.LayoutTable.Controls.Add(this.parts.PowerSavingsGroup, 1, 3);
			this.parts.LayoutTable.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014590, null, 1, 4);

			resources.ApplyResources(this.parts.GeneralGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963792, 4, 'P'));
			this.parts.GeneralGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.parts.GeneralGroup.DisabledBackColor = Color.Empty;
			this.parts.GeneralGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963792, 4, '¨');
			this.parts.GeneralGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.parts.GeneralGroup.Style.BackColorGradientAngle = 90;
			this.parts.GeneralGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.parts.GeneralGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.parts.GeneralGroup.Style.BorderBottomWidth = 1;
			this.parts.GeneralGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.parts.GeneralGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.parts.GeneralGroup.Style.BorderLeftWidth = 1;
			this.parts.GeneralGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.parts.GeneralGroup.Style.BorderRightWidth = 1;
			this.parts.GeneralGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.parts.GeneralGroup.Style.BorderTopWidth = 1;
			this.parts.GeneralGroup.Style.CornerDiameter = 4;
			this.parts.GeneralGroup.Style.CornerType = eCornerType.Rounded;
			this.parts.GeneralGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.parts.GeneralGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.parts.GeneralGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.parts.GeneralGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.parts.GeneralGroup.StyleMouseOver.CornerType = eCornerType.Square;

			resources.ApplyResources(this.parts.AlertsGroup, brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(ResourceTypeMarker), 2043845910, 1));
			this.parts.AlertsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.parts.AlertsGroup.DisabledBackColor = Color.Empty;
			this.parts.AlertsGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.AccountsDetailsRef), 2043845904, 7);
			this.parts.AlertsGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.parts.AlertsGroup.Style.BackColorGradientAngle = 90;
			this.parts.AlertsGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.parts.AlertsGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.parts.AlertsGroup.Style.BorderBottomWidth = 1;
			this.parts.AlertsGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.parts.AlertsGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.parts.AlertsGroup.Style.BorderLeftWidth = 1;
			this.parts.AlertsGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.parts.AlertsGroup.Style.BorderRightWidth = 1;
			this.parts.AlertsGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.parts.AlertsGroup.Style.BorderTopWidth = 1;
			this.parts.AlertsGroup.Style.CornerDiameter = 4;
			this.parts.AlertsGroup.Style.CornerType = eCornerType.Rounded;
			this.parts.AlertsGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.parts.AlertsGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.parts.AlertsGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.parts.AlertsGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.parts.AlertsGroup.StyleMouseOver.CornerType = eCornerType.Square;

			resources.ApplyResources(this.languageGroup, brameDor.Resources.Forms.frmMain.DecodeString('\u0082', 869900047, 3));
			this.languageGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.languageGroup.DisabledBackColor = Color.Empty;
			this.languageGroup.Name = brameDor.Resources.Forms.frmMain.DecodeString('7', 869900046, 2);
			this.languageGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.languageGroup.Style.BackColorGradientAngle = 90;
			this.languageGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.languageGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.languageGroup.Style.BorderBottomWidth = 1;
			this.languageGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.languageGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.languageGroup.Style.BorderLeftWidth = 1;
			this.languageGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.languageGroup.Style.BorderRightWidth = 1;
			this.languageGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.languageGroup.Style.BorderTopWidth = 1;
			this.languageGroup.Style.CornerDiameter = 4;
			this.languageGroup.Style.CornerType = eCornerType.Rounded;
			this.languageGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.languageGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.languageGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.languageGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.languageGroup.StyleMouseOver.CornerType = eCornerType.Square;

			resources.ApplyResources(this.messagesGroup, brameDor.Resources.Forms.frmMain.DecodeString('\u0098', 869900206, 2));
			this.messagesGroup.CanvasColor = Color.Empty;
			this.messagesGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.messagesGroup.DisabledBackColor = Color.Empty;
			this.messagesGroup.Name = brameDor.Resources.Forms.frmMain.DecodeString('o', 869900196, 8);
			this.messagesGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.messagesGroup.Style.BackColorGradientAngle = 90;
			this.messagesGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.messagesGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.messagesGroup.Style.BorderBottomWidth = 1;
			this.messagesGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.messagesGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.messagesGroup.Style.BorderLeftWidth = 1;
			this.messagesGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.messagesGroup.Style.BorderRightWidth = 1;
			this.messagesGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.messagesGroup.Style.BorderTopWidth = 1;
			this.messagesGroup.Style.CornerDiameter = 4;
			this.messagesGroup.Style.CornerType = eCornerType.Rounded;
			this.messagesGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.messagesGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.messagesGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.messagesGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.messagesGroup.StyleMouseOver.CornerType = eCornerType.Square;

			resources.ApplyResources(this.parts.PowerSavingsGroup, brameDor.Resources.Forms.frmMainImages.DecodeString(7, 1137877641, null));
			this.parts.PowerSavingsGroup.CanvasColor = SystemColors.Control;
			this.parts.PowerSavingsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.parts.PowerSavingsGroup.DisabledBackColor = Color.Empty;
			this.parts.PowerSavingsGroup.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(3, 1137877645, null);
			this.parts.PowerSavingsGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.parts.PowerSavingsGroup.Style.BackColorGradientAngle = 90;
			this.parts.PowerSavingsGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.parts.PowerSavingsGroup.Style.BorderBottom = eStyleBorderType.Solid;
			this.parts.PowerSavingsGroup.Style.BorderBottomWidth = 1;
			this.parts.PowerSavingsGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.parts.PowerSavingsGroup.Style.BorderLeft = eStyleBorderType.Solid;
			this.parts.PowerSavingsGroup.Style.BorderLeftWidth = 1;
			this.parts.PowerSavingsGroup.Style.BorderRight = eStyleBorderType.Solid;
			this.parts.PowerSavingsGroup.Style.BorderRightWidth = 1;
			this.parts.PowerSavingsGroup.Style.BorderTop = eStyleBorderType.Solid;
			this.parts.PowerSavingsGroup.Style.BorderTopWidth = 1;
			this.parts.PowerSavingsGroup.Style.CornerDiameter = 4;
			this.parts.PowerSavingsGroup.Style.CornerType = eCornerType.Rounded;
			this.parts.PowerSavingsGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			this.parts.PowerSavingsGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.parts.PowerSavingsGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.parts.PowerSavingsGroup.StyleMouseDown.CornerType = eCornerType.Square;
			this.parts.PowerSavingsGroup.StyleMouseOver.CornerType = eCornerType.Square;

			resources.ApplyResources(this, brameDor.Resources.Forms.frmMain.DecodeString(',', 869900082, 4));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.parts.LayoutTable);
			this.DoubleBuffered = true;
			this.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(0, 11, 323201214, 18);
			this.parts.LayoutTable.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A name that is not a string reaches GetObject as null, which ResourceManager rejects
		/// with ArgumentNullException.
		/// </summary>
		internal static object GetResourceObject<T0, T1>(T0 manager, T1 name, int by, char df) where T0 : ResourceManager where T1 : class
		{
			return manager.GetObject(name as string);
		}

		/// <summary>
		/// Gives null when no panel is selected or the selected panel is not a
		/// SuperTabControlPanel.
		/// </summary>
		internal static SuperTabControlPanel GetSelectedTabPanel<T0>(T0 tabControl, char key, int by) where T0 : SuperTabControl
		{
			return tabControl.SelectedPanel as SuperTabControlPanel;
		}

		/// <summary>
		/// Chooses a value by (key XOR variant) minus 110. For example, key 'n' (110) with variant
		/// 1 gives 111 - 110 = 1, which selects UserFolders.UserProfile. Any result outside 0 to 2
		/// gives null.
		/// </summary>
		internal static string BuildProfileKey(char key, int variant)
		{
			object value;
			switch ((key ^ variant) - 110)
			{
				case 0:
					value = Environment.NewLine;
					break;
				case 1:
					value = UserFolders.UserProfile;
					break;
				case 2:
					value = ctlWatchlist.GetQuickAlertsOnProfitLossButtonTag();
					break;
				default:
					value = null;
					break;
			}
			// A chosen value that is not a string also comes back as null.
			return value as string;
		}

		internal static void SetDialogResult<T0>(T0 button, DialogResult result, char by, char df) where T0 : ButtonX
		{
			button.DialogResult = result;
		}

		internal static galdaLio.Analysis.OptionEvaluatorInput GetRiskFreeRateInput<T0>(T0 strategy, char key, int by) where T0 : ctlStrategy
		{
			return strategy.StrategyAnalysisGrid_GetRiskFreeRateInput();
		}

		internal static void SetSelectedColor<T0>(T0 button, Color color, short by, int df) where T0 : ColorPickerButton
		{
			button.SelectedColor = color;
		}

		internal static void ApplyExpiryFilter<T0>(T0 strategy, int filter, short by, char df) where T0 : ctlStrategy
		{
			strategy.ChainSetExpiriesFilter(filter);
		}

		internal static SuspendedStrategyData LoadSuspendedData<T0>(T0 context, short key, short by) where T0 : StrategyContext
		{
			return context.GetSuspendedData();
		}

		internal static bool ContainsItem<T0, T1>(T1 items, T0 item, short by, short df) where T0 : BaseItem where T1 : SubItemsCollection
		{
			return items.Contains(item);
		}

		/// <summary>
		/// Type.FullName is null for some types, such as generic type parameters, so callers may
		/// get null here.
		/// </summary>
		internal static string GetTypeFullName<T0>(T0 type, short key, int by) where T0 : Type
		{
			return type.FullName;
		}

		internal static void SetPaddingRight<T0>(T0 bar, int padding, short by, short df) where T0 : Bar
		{
			bar.PaddingRight = padding;
		}
	}
}
