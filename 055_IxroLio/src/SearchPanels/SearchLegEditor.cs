/*
 * A WinForms control for editing one search leg, with a Buy/Sell combo, a quantity input and a
 * four-entry security-type combo. Assigning Leg copies the leg's side, quantity and security type
 * into the controls. ApplyQuantity later writes the controls back onto the same leg object.
 * Subscribers registered through AddStatusChanged are notified after a load and whenever the
 * security-type selection changes. They can then read IsReady, IsComplete and HasSelection, which
 * are all derived from the security-type index.
 */
namespace SearchPanels
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using IxroLio.Search.Engine;
	using IxroLio.Search.UI.AutoBrief2;
	using IxroLio.Search.UI.DesignControls;
	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.Editors;
	using beeUI;

	internal sealed partial class SearchLegEditor : UserControl
	{
	    /// <summary>
	    /// When this is null, both LoadFromLeg and ApplyQuantity return without touching anything.
	    /// </summary>
	    private SearchLeg leg;
	    /// <summary>
	    /// Updated only through the compare-exchange loops below, so concurrent subscribe and
	    /// unsubscribe calls do not lose handlers.
	    /// </summary>
	    private EventHandler statusChanged;
	    private IContainer components = null;

	    internal Label statusLabel;
	    private ComboBoxEx comboBoxEx1;
	    private IntegerInput integerInput1;
	    private ComboBoxEx comboSecuritiesType;
	    private beeTableLayoutPanel tableLayoutPanel;
	    private Label securityTypeLabel;
	    private Label quantityLabel;
	    private Label sideLabel;
	    private PanelEx panelEx;

	    #region Constructors

        public SearchLegEditor()
		{
			this.InitializeComponent();
			// The item order is a contract: LoadFromLeg and ApplyQuantity treat side index 0 as
			// Buy and 1 as Sell, and security-type indices 0 to 3 as four fixed groups.
			this.comboBoxEx1.BeginUpdate();
			this.comboBoxEx1.Items.Clear();
			this.comboBoxEx1.Items.Add((object) Side.Buy);
			this.comboBoxEx1.Items.Add((object) Side.Sell);
			this.comboBoxEx1.SelectedIndex = 0;
			this.comboBoxEx1.EndUpdate();
			this.comboSecuritiesType.BeginUpdate();
			this.comboSecuritiesType.Items.Clear();
			this.comboSecuritiesType.Items.Add((object) IxroLio.Search.UI.Resources.SearchUI.LoadSummaryText());
			this.comboSecuritiesType.Items.Add((object) CtlDesigner.DecodeStringTable(14L, typeof(CtlDesigner.StringKeys), 192676053, 4));
			this.comboSecuritiesType.Items.Add((object) TableLayoutHelper.DecodeString(null, 1911054153, 6));
			this.comboSecuritiesType.Items.Add((object) SearchResultsGrid.LookupString(4, null, 231281002));
			// Index 2 is the entry that ApplyQuantity maps to OptionCall.
			this.comboSecuritiesType.SelectedIndex = 2;
			this.comboSecuritiesType.EndUpdate();
		}

		#endregion

		#region Public Properties
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchLeg Leg
		{
			get
			{
				return this.leg;
			}
			set
			{
				// Assigning null keeps whatever the controls currently show.
				this.leg = value;
				this.LoadFromLeg();
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReady
		{
			get
			{
				int index = this.comboSecuritiesType.SelectedIndex;
				if (index == 0)
				{
					return false;
				}
				// With no selection (index -1) this is false, so only indices 1, 2 and 3 count as
				// ready.
				return index >= 1 && index <= 3;
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsComplete
		{
			get
			{
				int index = this.comboSecuritiesType.SelectedIndex;
				// True only for the two entries that ApplyQuantity maps to OptionCall and
				// OptionPut.
				return index == 2 || index == 3;
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelection
		{
			get
			{
				return this.comboSecuritiesType.SelectedIndex == 1;
			}
		}

		#endregion

		/// <summary>
		/// Reads the field, builds the combined delegate and swaps it in only if the field is
		/// unchanged; otherwise it retries with the newer value.
		/// </summary>
		public void AddStatusChanged(EventHandler value)
		{
			EventHandler current = this.statusChanged;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange<EventHandler>(ref this.statusChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Works like AddStatusChanged; removing a handler that was never added leaves the list as
		/// it was.
		/// </summary>
		public void RemoveStatusChanged(EventHandler value)
		{
			EventHandler current = this.statusChanged;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange<EventHandler>(ref this.statusChanged, remaining, previous);
			}
			while (current != previous);
		}

		#region Private Methods

		private void LoadFromLeg()
		{
			if (this.leg == null)
			{
				return;
			}

			this.statusLabel.Text = string.Format(StrategyPanel.LookupDecodedString(620196324, 3, 4), (object) SymbolGridPanel.GetLegIndex(this.leg, 80, 109));

			// A negative quantity loads as Sell, while zero and positive values load as Buy.
			if (this.leg.BaseQuantity < 0)
			{
				this.comboBoxEx1.SelectedIndex = 1;
			}
			else
			{
				this.comboBoxEx1.SelectedIndex = 0;
			}
			// The input shows magnitude only, with a minimum of 1: -5 gives Sell and 5, and 0
			// gives Buy and 1. Math.Abs throws OverflowException for int.MinValue.
			this.integerInput1.Value = Math.Max(Math.Abs(this.leg.BaseQuantity), 1);

			// Setting SelectedIndex to a new value fires OnSecurityTypeChanged, so subscribers may
			// be notified twice per load. Types not listed here leave the combo unchanged.
			switch (this.leg.SecurityType)
			{
				case SecurityType.Equity:
				case SecurityType.Index:
				case SecurityType.ETF:
					this.comboSecuritiesType.SelectedIndex = 0;
					break;
				case SecurityType.Future:
				case SecurityType.Commodity:
				case SecurityType.FX:
					this.comboSecuritiesType.SelectedIndex = 1;
					break;
				case SecurityType.EquityCall:
				case SecurityType.IndexCall:
				case SecurityType.FutureCall:
				case SecurityType.OptionCall:
				case SecurityType.ETFCall:
				case SecurityType.CommodityCall:
				case SecurityType.FXCall:
				case SecurityType.WeeklyCall:
					this.comboSecuritiesType.SelectedIndex = 2;
					break;
				case SecurityType.EquityPut:
				case SecurityType.IndexPut:
				case SecurityType.FuturePut:
				case SecurityType.OptionPut:
				case SecurityType.ETFPut:
				case SecurityType.CommodityPut:
				case SecurityType.FXPut:
				case SecurityType.WeeklyPut:
					this.comboSecuritiesType.SelectedIndex = 3;
					break;
			}

			this.statusChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Each group collapses to one representative type, so a leg loaded as IndexPut is saved
		/// back as OptionPut. A selection of -1 leaves SecurityType as it was.
		/// </summary>
		public void ApplyQuantity()
		{
			if (this.leg == null)
			{
				return;
			}

			switch (this.comboSecuritiesType.SelectedIndex)
			{
				case 0:
					this.leg.SecurityType = SecurityType.Equity;
					break;
				case 1:
					this.leg.SecurityType = SecurityType.Future;
					break;
				case 2:
					this.leg.SecurityType = SecurityType.OptionCall;
					break;
				case 3:
					this.leg.SecurityType = SecurityType.OptionPut;
					break;
			}

			// Side index 0 keeps the input positive; any other index negates it, so Sell with 5
			// gives -5.
			int sign = this.comboBoxEx1.SelectedIndex == 0 ? 1 : -1;
			this.leg.BaseQuantity = sign * this.integerInput1.Value;
		}
		
		private void OnSecurityTypeChanged(object sender, EventArgs e)
		{
			// Copying to a local means a handler removed on another thread cannot turn the field
			// null between the check and the call.
			EventHandler eventHandler = this.statusChanged;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Places the labels and inputs in the table inside the panel. Only the security-type combo
		/// has its change event wired.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchLegEditor));
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.securityTypeLabel = new Label();
			this.quantityLabel = new Label();
			this.statusLabel = new Label();
			this.sideLabel = new Label();
			this.comboBoxEx1 = new ComboBoxEx();
			this.integerInput1 = new IntegerInput();
			this.comboSecuritiesType = new ComboBoxEx();
			this.panelEx = new PanelEx();
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)this.integerInput1).BeginInit();
			this.panelEx.SuspendLayout();
			this.SuspendLayout();

			this.tableLayoutPanel.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel, StrategyPanel.LookupDecodedString(620196061, 1, 5));
			this.tableLayoutPanel.Controls.Add(this.securityTypeLabel, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.quantityLabel, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.statusLabel, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.sideLabel, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.comboBoxEx1, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.integerInput1, 2, 4);
			this.tableLayoutPanel.Controls.Add(this.comboSecuritiesType, 2, 5);
			this.tableLayoutPanel.Name = StrategyPanel.LookupDecodedString(620196059, 13, 3);

			resources.ApplyResources(this.securityTypeLabel, SearchMainForm.ResolveString('\u0003', 7, 956786419, 7L));
			this.securityTypeLabel.Name = SearchMainForm.ResolveString('þ', 0, 956786420, 3L);

			resources.ApplyResources(this.quantityLabel, StrategyEditorControl2.DecodeStringEntry(1, typeof(MoneynessSearchPanel), null, 1048178431));
			this.quantityLabel.Name = StrategyEditorControl2.DecodeStringEntry(6, typeof(StrategyEditorControl2.AddLegHandler), null, 1048178424);

			resources.ApplyResources(this.statusLabel, TableLayoutHelper.DecodeString(null, 1911054066, 1));
			this.tableLayoutPanel.SetColumnSpan(this.statusLabel, 2);
			this.statusLabel.Name = TableLayoutHelper.DecodeString(null, 1911054070, 5);

			resources.ApplyResources(this.sideLabel, CtlCollectionEditor.ResolveText(typeof(LegLabelProvider), 2121843545, null, 1));
			this.sideLabel.Name = CtlCollectionEditor.ResolveText(typeof(IxroLio.Search.UI.Properties.Resources), 2121843548, null, 4);

			this.comboBoxEx1.DisplayMember = StrategyPanel.LookupDecodedString(620195997, 10, 0);
			resources.ApplyResources(this.comboBoxEx1, SearchResultsGrid.LookupString(5, null, 231280791));
			this.comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxEx1.FormattingEnabled = true;
			this.comboBoxEx1.Name = SearchResultsGrid.LookupString(7, null, 231280789);
			this.comboBoxEx1.Style = eDotNetBarStyle.StyleManagerControlled;

			this.integerInput1.BackgroundStyle.Class = SearchMainForm.ResolveString('ó', 3, 956786214, 12L);
			this.integerInput1.BackgroundStyle.CornerType = eCornerType.Square;
			this.integerInput1.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.integerInput1, SearchResultsGrid.LookupString(4, null, 231280787));
			this.integerInput1.Name = SearchResultsGrid.LookupString(7, null, 231280784);
			this.integerInput1.ShowUpDown = true;

			this.comboSecuritiesType.DisplayMember = StrategyPanel.LookupDecodedString(620195999, 5, 2);
			resources.ApplyResources(this.comboSecuritiesType, StrategyPanel.LookupDecodedString(620195920, 3, 6));
			this.comboSecuritiesType.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboSecuritiesType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboSecuritiesType.FormattingEnabled = true;
			this.comboSecuritiesType.Name = StrategyPanel.LookupDecodedString(620195923, 1, 5);
			this.comboSecuritiesType.Style = eDotNetBarStyle.StyleManagerControlled;
			this.comboSecuritiesType.SelectedIndexChanged += new EventHandler(this.OnSecurityTypeChanged);

			this.panelEx.CanvasColor = Color.Empty;
			this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx.Controls.Add(this.tableLayoutPanel);
			this.panelEx.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelEx, StrategyEditorControl2.DecodeStringEntry(6, typeof(IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.SortCache), null, 1048178341));
			this.panelEx.Name = StrategyEditorControl2.DecodeStringEntry(4, typeof(LegEditorControl3.AddLegHandler), null, 1048178343);
			this.panelEx.Style.Alignment = StringAlignment.Center;
			this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx.Style.Border = eBorderType.SingleLine;
			this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx.Style.GradientAngle = 90;

			resources.ApplyResources(this, StrategyEditorControl2.DecodeStringEntry(4, typeof(IxroLio.Search.UI.Controls.CtlSearchResultsList), null, 1048178291));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelEx);
			this.DoubleBuffered = true;
			this.Name = StrategyPanel.LookupDecodedString(620196254, 4, 4);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)this.integerInput1).EndInit();
			this.panelEx.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Nested

		/// <summary>
		/// Holds references for an expiry form, with no behavior of its own.
		/// </summary>
		internal sealed class ExpiryFormFields
		{
            internal SearchOptionDaysToExpiry daysToExpiry;
            internal EventHandler changedHandler;
            internal IContainer components;
            internal Label captionLabel;
            internal IntegerInput valueInput;
            internal ButtonX okButton;
            internal ButtonX cancelButton;

            internal ExpiryFormFields()
            {
            }
        }

		/// <summary>
		/// Groups search-related references into one object, with no logic of its own.
		/// </summary>
		internal sealed class SearchBindings
		{
            internal SearchParameters parameters;
            internal SearchMasterStrategy strategy;
            internal StrategyPanel layoutState;
            internal PanelEx panel;
            internal TextBoxX textBox;

            internal SearchBindings()
            {
            }
        }

		#endregion
    }
}
