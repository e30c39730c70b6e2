/*
 * Shows a warning dialog whose message comes from the strategy context's settings. It offers three
 * choices in a drop-down and, when OK is clicked, notifies subscribers with the chosen option. The
 * constructor builds the controls and then fills the message and the options; the Shown handler
 * then sets a minimum size. Subscribers live in one delegate field that is updated with
 * compare-and-exchange loops, and MergeSelectedIds builds up a Guid list without duplicates. The
 * static members after InitializeComponent are gated accessors: each does a property read, write
 * or call picked by XOR-ing its two key arguments, and otherwise returns a default or does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace StrategyPanels
{
	internal sealed partial class BasketWarningForm : MetroForm
	{
		/// <summary>
		/// Built up only through MergeSelectedIds, which never adds an id twice.
		/// </summary>
		protected List<Guid> SelectedIds;

		/// <summary>
		/// Holds every subscriber as one combined delegate; it is null when there are none, which
		/// OkButton_Click checks before invoking.
		/// </summary>
		private EventHandler<BasketWarningForm.ChangeEventArgs> stateChanged;

		private beeTableLayoutPanel layoutPanel;

		private Label promptLabel;

		private IContainer components;

		private Label messageLabel;

		private ComboBoxEx optionCombo;

		private ButtonX okButton;

		private PictureBox iconPicture;

		private PictureBox warningPicture;

		private PanelEx backgroundPanel;

		/// <summary>
		/// Runs once, before any other use of the type.
		/// </summary>
		[SecuritySafeCritical]
		static BasketWarningForm()
		{
			IxroLio.Strategy.Resources.Forms.frmStrategySettings.Ⴓ();
		}

		public BasketWarningForm(StrategyContext context)
		{
			this.SelectedIds = new List<Guid>();
			this.InitializeComponent();
			string iconPath = (string)(object)IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage_it.ႭႣ<string, string, string>(DomainHelpers.ႰႼ<AppDomain>(IxroLio.Strategy.Controls.Views.ctlTrades.ႰႨ(727, '˻'), 34, 113), IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223038, 9, 3), IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223013, 19, 0), 309, 'ś');
			// The icon is applied only when this helper accepts the path, so a failed check leaves
			// the form's default icon in place.
			if (ControlHelpers.ႤႰ<string>(iconPath, 821, 'ͮ'))
			{
				VolatilityPromptForm.ႣႤ<Icon, OfficeForm>(this, new Icon(iconPath), 'Ϝ', '΅');
			}
			// If the context or its settings are null, messageLabel keeps whatever text
			// InitializeComponent gave it.
			if (context != null && StrategySettingsForm.GetStrategySettings<StrategyContext>(context, 231, 134) != null)
			{
				if (ItemHelpers.ႳႭ<StrategySettings>(StrategySettingsForm.GetStrategySettings<StrategyContext>(context, 934, 967), '¸', 'Ø'))
				{
					VolatilityPromptForm.SetControlText<string, Control>(this.messageLabel, IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.ႠႭ<object, string>(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.ႤႨ(), StyleHelpers.ႷႥ<StrategySettings>(StrategySettingsForm.GetStrategySettings<StrategyContext>(context, 103, 6), 761, '˸').ToString(), 'Ǻ', 496), 604, 597);
				}
				else
				{
					this.messageLabel.Text = IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.ႥႣ();
				}
			}
			// Clearing first guarantees exactly three options, with values 0, 1 and 2, whatever
			// the designer left in the list.
			this.optionCombo.Items.Clear();
			ComboItem.AddComboItem(this.optionCombo, IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.ႥႷ(), 0);
			ComboItem.AddComboItem(this.optionCombo, IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.ႥႤ(), 1);
			ComboItem.AddComboItem(this.optionCombo, IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.ႥႭ(), 2);
			// Preselecting the first option means OK always has a selection to report.
			this.optionCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Lock-free subscribe: it combines the handler with the current delegate and retries when
		/// another thread changed the field between the read and the exchange, so no concurrent add
		/// or remove is lost.
		/// </summary>
		public void AddStateChangedHandler(EventHandler<BasketWarningForm.ChangeEventArgs> handler)
		{
			EventHandler<BasketWarningForm.ChangeEventArgs> current = this.stateChanged;
			EventHandler<BasketWarningForm.ChangeEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<BasketWarningForm.ChangeEventArgs> combined = (EventHandler<BasketWarningForm.ChangeEventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange<EventHandler<BasketWarningForm.ChangeEventArgs>>(ref this.stateChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Same retry loop as AddStateChangedHandler, but removes the handler; removing one that
		/// was never added leaves the delegate unchanged.
		/// </summary>
		public void RemoveStateChangedHandler(EventHandler<BasketWarningForm.ChangeEventArgs> handler)
		{
			EventHandler<BasketWarningForm.ChangeEventArgs> current = this.stateChanged;
			EventHandler<BasketWarningForm.ChangeEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<BasketWarningForm.ChangeEventArgs> reduced = (EventHandler<BasketWarningForm.ChangeEventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange<EventHandler<BasketWarningForm.ChangeEventArgs>>(ref this.stateChanged, reduced, previous);
			}
			while (current != previous);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The selection is read before the form's visibility is changed, so subscribers
				// get the option chosen when OK was pressed.
				BasketWarningForm.ChangeEventArgs selection = (BasketWarningForm.ChangeEventArgs)IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.ႰႭ<ComboBoxEx>(this.optionCombo, -1, 'Ƈ', 488);
				StrategySettingsPanel3.UpdateVisibility<Control>(this, 'ň', 'ş');
				// The field is copied to a local so that an unsubscribe between the null check and
				// the call cannot leave a null delegate to invoke.
				EventHandler<BasketWarningForm.ChangeEventArgs> handler = this.stateChanged;
				if (handler != null)
				{
					handler(this, selection);
				}
			}
			catch (Exception ex)
			{
				// Errors from the selection helper or from any subscriber are logged and
				// swallowed, so they never leave the click handler.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Returns true only if at least one id was new. A null list returns false, and an id
		/// repeated within ids is added once, because Contains sees the earlier Add. Each lookup
		/// scans the list linearly.
		/// </summary>
		public bool MergeSelectedIds(List<Guid> ids)
		{
			if (ids == null)
			{
				return false;
			}
			bool added = false;
			foreach (Guid id in ids)
			{
				if (!this.SelectedIds.Contains(id))
				{
					this.SelectedIds.Add(id);
					added = true;
				}
			}
			return added;
		}

		private void BasketWarningForm_Shown(object sender, EventArgs e)
		{
			// The width comes from a helper given the form and 640. The height is the larger of
			// the current height and 267: the keys 98 ^ 41 give 75, so GetControlHeight returns
			// the real Height.
			int width = VolatilityPromptForm.LargerOf(IxroLio.Strategy.Controls.Views.ctlTrades.ႷႨ<Control>(this, 878, 780), 640, '"', 37);
			int height = Math.Max(GetControlHeight<Control>(this, 98, 41), 267);
			base.Size = new Size(width, height);
		}

		protected override void Dispose(bool disposing)
		{
			// components may be null when no designer component was created, so it is disposed
			// only when present and only on an explicit dispose.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls inside suspend/resume layout pairs. It wires
		/// OkButton_Click and the Shown handler and nests the table layout in the background panel.
		/// The PictureBox BeginInit/EndInit calls must stay paired and come before ResumeLayout.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BasketWarningForm));
			this.layoutPanel = new beeTableLayoutPanel();
			this.okButton = new ButtonX();
			this.promptLabel = new Label();
			this.iconPicture = new PictureBox();
			this.warningPicture = new PictureBox();
			this.messageLabel = new Label();
			this.optionCombo = new ComboBoxEx();
			this.backgroundPanel = new PanelEx();
			ControlHelpers.Ⴐ<Control>(this.layoutPanel, 318, 'Ē');
			((ISupportInitialize)this.iconPicture).BeginInit();
			((ISupportInitialize)this.warningPicture).BeginInit();
			ControlHelpers.Ⴐ<Control>(this.backgroundPanel, 558, 'Ȃ');
			EnterVolatilityForm.SuspendControlLayout<Control>(this, 787, 802);
			LegEditorForm.ApplyBackColor<Control>(this.layoutPanel, PickColor('ͺ', 'Ͷ'), 'ɠ', 'Ȥ');
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.layoutPanel, LegEditorForm.DecodeTableString(1404618827, null, 1, 10), 320, 'ō');
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, 'Ǽ', 'Ǿ'), this.okButton, 3, 4, 478, 416);
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, '_', ']'), this.promptLabel, 1, 2, 156, 226);
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, 'Ĕ', 'Ė'), this.iconPicture, 3, 3, 136, 246);
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, 'Ʉ', 'Ɇ'), this.warningPicture, 1, 3, 375, 265);
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, '\u0089', '\u008B'), this.messageLabel, 1, 1, 452, 442);
			SecuritySelectionForm.AddControlToLayout<Control, TableLayoutControlCollection>(IxroLio.Strategy.Resources.ctlTrades.ႭႤ<TableLayoutPanel>(this.layoutPanel, 'ͱ', 'ͳ'), this.optionCombo, 1, 4, 868, 794);
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.layoutPanel, LegEditorForm.DecodeTableString(1404618818, null, 8, 1), 945, 973);
			IxroLio.Strategy.Controls.Basket.ctlBasket.ႷႨ<Control>(this.okButton, AccessibleRole.PushButton, '\u0099', 252);
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.okButton, StrategySettingsForm.ResourceStringLookup(null, 6, 1, 1524139500), 672, 'ʭ');
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.okButton, StrategySettingsForm.ResourceStringLookup(null, 1, 13, 1524139499), 406, 490);
			IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.ႠႭ<PopupItemControl>(this.okButton, eDotNetBarStyle.StyleManagerControlled, 434, 'ǆ');
			StrategySettingsPanel2.ႠႣ<EventHandler, Control>(this.okButton, new EventHandler(this.OkButton_Click), 561, 577);
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.promptLabel, LegEditorForm.DecodeResourceString(null, 6, 797067380, null), 524, 'ȁ');
			IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ႠႰ<TableLayoutPanel, Control>(this.layoutPanel, this.promptLabel, 3, '̮', 865);
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.promptLabel, LegEditorForm.DecodeResourceString(null, 4, 797067382, null), 585, 565);
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.iconPicture, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(6L, null, 841603281, 5), 806, '̫');
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.iconPicture, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(13L, null, 841603287, 3), 745, 661);
			IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.ႤႭ<PictureBox>(this.iconPicture, false, '1', 47);
			IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ႠႰ<TableLayoutPanel, Control>(this.layoutPanel, this.warningPicture, 2, 'ϭ', 930);
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.warningPicture, LegEditorForm.DecodeTableString(1404619084, null, 8, 6), 364, 'š');
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.warningPicture, LegEditorForm.DecodeTableString(1404619074, null, 6, 11), 962, 958);
			IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.ႤႭ<PictureBox>(this.warningPicture, false, '\n', 20);
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.messageLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223057, 27, 4), 581, 'Ɉ');
			IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning_it.ႠႰ<TableLayoutPanel, Control>(this.layoutPanel, this.messageLabel, 3, '½', 242);
			StrategySettingsPanel3.SetForeColor<Control>(this.messageLabel, MakeColor(253, 158, 38, 525, 618), 535, 598);
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.messageLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223058, 10, 7), 965, 953);
			StrategyPanel.SetDisplayMember<string, ListControl>(this.optionCombo, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.Ⴐ(13L, null, 841603287, 7), '/', 's');
			IxroLio.Strategy.Classes.ImportPosition.Ⴀ<string, object, ComponentResourceManager>(resources, this.optionCombo, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223064, 17, 1), 617, 'ɤ');
			IxroLio.Strategy.Controls.Views.ctlPayoff.ႥႰ<ComboBox>(this.optionCombo, DrawMode.OwnerDrawFixed, 662, 651);
			IxroLio.Strategy.Controls.Equity.ctlEquityChart.ႠႨ<ComboBox>(this.optionCombo, ComboBoxStyle.DropDownList, 149, 184);
			IxroLio.Strategy.Resources.ctlTrades_it.ႤႣ<ListControl>(this.optionCombo, true, 655, 737);
			IxroLio.Strategy.Resources.ctlStrategy.ႰႥ<string, Control>(this.optionCombo, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223064, 5, 1), 775, 891);
			IxroLio.Strategy.Controls.Basket.ctlBasket.ႷႼ<ComboBoxEx>(this.optionCombo, eDotNetBarStyle.StyleManagerControlled, 594, 616);
			IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.Ⴜ<PanelEx>(this.backgroundPanel, Color.Empty, 645, 713);
			TradesPanel.SetColorSchemeStyle<PanelEx>(this.backgroundPanel, eDotNetBarStyle.StyleManagerControlled, 896, 985);
			this.backgroundPanel.Controls.Add(this.layoutPanel);
			this.backgroundPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.backgroundPanel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223041, 0, 3));
			this.backgroundPanel.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223044, 30, 6);
			this.backgroundPanel.Style.Alignment = StringAlignment.Center;
			this.backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.backgroundPanel.Style.Border = eBorderType.SingleLine;
			this.backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.backgroundPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this, StrategySettingsForm.ResourceStringLookup(null, 0, 5, 1524139939));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.backgroundPanel);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = LegEditorForm.DecodeTableString(1404618826, null, 4, 12);
			base.Shown += new EventHandler(this.BasketWarningForm_Shown);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((ISupportInitialize)this.iconPicture).EndInit();
			((ISupportInitialize)this.warningPicture).EndInit();
			this.backgroundPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[SecuritySafeCritical]
		internal static Color PickColor(char first, char second)
		{
			// For example 'ͺ' (890) ^ 'Ͷ' (886) is 12, giving case 0 and Color.Transparent, the
			// value InitializeComponent passes for the layout panel's back color. Values outside
			// 0–2 give an empty Color.
			switch ((second ^ first) - 12)
			{
			case 0:
				return Color.Transparent;
			case 1:
				return Color.Navy;
			case 2:
				return Color.Red;
			default:
				return default(Color);
			}
		}

		[SecuritySafeCritical]
		internal static int GetColumnWidth<T0>(T0 column, int fallback, short key) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			// When the check fails, the caller's fallback is returned, not the column width.
			if ((fallback ^ key) - 64 == 0)
			{
				return column.Width;
			}
			return fallback;
		}

		[SecuritySafeCritical]
		internal static object GetRequestTag<T0>(T0 form, short key, char selector) where T0 : DataFeed.FrmBaseDOM
		{
			if ((selector ^ key) - 67 == 0)
			{
				return form.RequestTag;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static Color MakeColor(int red, int green, int blue, short key, short selector)
		{
			// InitializeComponent calls this with keys 525 and 618, whose XOR is 103, so the
			// message label gets the RGB color 253, 158, 38.
			if ((selector ^ key) - 103 == 0)
			{
				return Color.FromArgb(red, green, blue);
			}
			return default(Color);
		}

		[SecuritySafeCritical]
		internal static void SetToolTip<T0, T1>(T0 point, T1 toolTip, char selector, short key) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties where T1 : class
		{
			// The tooltip is set only when T1 is a string; any other object sets it to null
			// through the as cast.
			if ((selector ^ key) - 114 == 0)
			{
				point.ToolTip = toolTip as string;
			}
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.Axis GetAxisY<T0>(T0 chartArea, short key, int selector) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			if ((selector ^ key) - 61 == 0)
			{
				return chartArea.AxisY;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetGreeks<T0>(T0 quotation, double value, int selector, int key) where T0 : beeTheoreticals.TheoreticalQuotation
		{
			// Result 0 writes Gamma and result 1 writes Vega; any other result changes nothing.
			switch ((selector ^ key) - 30)
			{
			case 0:
				quotation.Gamma = value;
				break;
			case 1:
				quotation.Vega = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetLocation<T0>(T0 form, Point location, int selector, short key) where T0 : Form
		{
			if ((key ^ selector) - 55 == 0)
			{
				form.Location = location;
			}
		}

		[SecuritySafeCritical]
		internal static void SetEvaluatorInputs<T0, T1>(T0 evaluator, T1 input, char selector, int key) where T0 : IxroLio.Tools.ctlStrategyEvaluatorCompound where T1 : OptionEvaluatorInput
		{
			// Result 0 sets the simple-grid columns input, and result 1 sets the risk-free-rate
			// input.
			switch ((key ^ selector) - 73)
			{
			case 0:
				evaluator.SimpleGrid_ColumnsInput = input;
				break;
			case 1:
				evaluator.GridRiskFreeRateInput = input;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsUnderlyingDownloading<T0>(T0 underlying, short key, short selector) where T0 : Underlying
		{
			// The keys must be equal here (XOR of zero). When they differ, it reports true, as if
			// still downloading, without reading the underlying.
			if ((selector ^ key) == 0)
			{
				return underlying.IsDownloadingData;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static Underlying GetMainUnderlying<T0>(T0 context, int selector, short key) where T0 : StrategyContext
		{
			if ((selector ^ key) - 122 == 0)
			{
				// The as cast returns null when MainUnderlying is not an Underlying.
				return context.MainUnderlying as Underlying;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetExoticPayoutCurrency<T0>(T0 security, double value, char selector, short key) where T0 : galdaLio.Security
		{
			if ((key ^ selector) - 42 == 0)
			{
				security.ExoticPayout_AssetCurrency = value;
			}
		}

		[SecuritySafeCritical]
		internal static void ResetComparison<T0>(T0 comparison, short key, char selector) where T0 : IxroLio.Chain.Controls.ctlComparison
		{
			// Result 0 restores the default filters, and result 1 clears the selected strategy.
			switch ((key ^ selector) - 97)
			{
			case 0:
				comparison.SetDefaultFilters();
				break;
			case 1:
				comparison.ClearSelectedStrategy();
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void FindEvaluatorValues<T0>(T0 evaluator, double first, double second, int key, char selector) where T0 : IxroLio.Tools.ctlStrategyEvaluatorCompound
		{
			if ((key ^ selector) - 119 == 0)
			{
				evaluator.FindValues(first, second);
			}
		}

		[SecuritySafeCritical]
		internal static Color PickChainColor<T0>(T0 chain, int selector, short key) where T0 : IxroLio.Chain.Controls.ctlChain
		{
			// Results 0–2 pick the expiry back color, the strike text color or the selected-strike
			// back color; anything else gives an empty Color.
			switch ((selector ^ key) - 98)
			{
			case 0:
				return chain.ColorExpiryBack;
			case 1:
				return chain.ColorStrikeText;
			case 2:
				return chain.ColorStrikeSelectedBack;
			default:
				return default(Color);
			}
		}

		[SecuritySafeCritical]
		internal static int GetControlHeight<T0>(T0 control, short selector, short key) where T0 : Control
		{
			if ((selector ^ key) - 75 == 0)
			{
				return control.Height;
			}
			// A failed check returns the fixed value 14 instead of the control's height.
			return 14;
		}

		[SecuritySafeCritical]
		internal static void SetDialogResult<T0>(T0 form, DialogResult result, short key, int selector) where T0 : Form
		{
			if ((key ^ selector) - 27 == 0)
			{
				form.DialogResult = result;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRowHeight<T0>(T0 row, int height, int key, char selector) where T0 : DevComponents.DotNetBar.SuperGrid.GridTextRow
		{
			if ((selector ^ key) - 16 == 0)
			{
				row.RowHeight = height;
			}
		}

		[SecuritySafeCritical]
		internal static void SetColorSchemePart<T0>(T0 style, eColorSchemePart part, char key, int selector) where T0 : ElementStyle
		{
			// Result 0 sets the border color scheme part, and result 1 sets the text color scheme
			// part.
			switch ((selector ^ key) - 3)
			{
			case 0:
				style.BorderColorSchemePart = part;
				break;
			case 1:
				style.TextColorSchemePart = part;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, char selector, short key) where T0 : ElementStyle
		{
			// Result 0 sets horizontal text alignment, and result 1 sets line (vertical)
			// alignment.
			switch ((selector ^ key) - 34)
			{
			case 0:
				style.TextAlignment = alignment;
				break;
			case 1:
				style.TextLineAlignment = alignment;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbols, SecurityContextSource securityContextSource, short key, short selector)
		{
			// Returns null when the check fails, so callers must handle a missing assembly.
			if ((selector ^ key) - 114 == 0)
			{
				return Assembly.Load(rawAssembly, rawSymbols, securityContextSource);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static TimeSpan GetTimeOfDay(ref DateTime dateTime, short key, char selector)
		{
			// A failed check returns a zero TimeSpan, which looks the same as a midnight time of
			// day.
			if ((selector ^ key) - 113 == 0)
			{
				return dateTime.TimeOfDay;
			}
			return default(TimeSpan);
		}

		[SecuritySafeCritical]
		internal static StrategyMoneynessMode GetMoneynessMode<T0>(T0 settings, char selector, char key) where T0 : StrategySettings
		{
			if ((selector ^ key) - 127 == 0)
			{
				return settings.MoneynessMode;
			}
			// The default enum value returned on a failed check looks the same as a real setting
			// that has value zero.
			return default(StrategyMoneynessMode);
		}

		[SecuritySafeCritical]
		internal static void SetGridLines<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.GridLines gridLines, short key, int selector) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			if ((selector ^ key) - 43 == 0)
			{
				panel.GridLines = gridLines;
			}
		}

		[SecuritySafeCritical]
		internal static TableLayoutPanelCellPosition GetCellPosition<T0, T1>(T0 panel, T1 control, int selector, short key) where T0 : TableLayoutPanel where T1 : Control
		{
			// A failed check returns the default cell position rather than the control's position.
			if ((key ^ selector) - 12 == 0)
			{
				return panel.GetPositionFromControl(control);
			}
			return default(TableLayoutPanelCellPosition);
		}
	}
}
