/*
 * Edits the settings of a buy/sell workflow step: Display copies an ExecWorkflowAbstractBuySell
 * executor's values into the controls, and Save writes them back to that executor or to one passed
 * in. The securities list is built from the executor's strategy, and its final entry opens a
 * dialog to add an option or a future. After an addition the list stays disabled until the
 * strategy runs a queued action that posts a private window message, and WndProc then rebuilds the
 * list. Change handlers keep dependent controls enabled in step with the read-only flag and set
 * m_changed, which Display clears once it finishes filling the controls.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using ComboItem = beeUI.ComboItem;

namespace IxroLio.Workflow.Edit.Frames
{
	public partial class ctlExecWorkflowTrade : ctlWorkflowItemBaseEditor
	{
		/// <summary>
		/// Private message id one above the Win32 WM_USER base (0x0400); WndProc treats it as the
		/// signal to rebuild the securities list.
		/// </summary>
		private const int WM_SECURITIES_CHANGED = 0x0401;

		/// <summary>
		/// Window handle that the strategy's run-once action posts to; wrapping it in a HandleRef
		/// keeps this control reachable for the duration of the native call.
		/// </summary>
		private HandleRef m_graphHandle;

		/// <summary>
		/// PostMessage only queues the message and returns, so WndProc later handles it on the
		/// thread that owns this control's window.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public ctlExecWorkflowTrade()
		{
			InitializeComponent();

			// The window handle is forced into existence here so that the HandleRef captured below
			// refers to a real window.
			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();

			m_graphHandle = new HandleRef(this, base.Handle);

			// Display matches entries by their enum value rather than by position, so this order
			// only decides how the list is shown and that Traded is the default at index 0.
			c_tradeSecuritiesSource.Items.Clear();
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Traded", TradeLimitPrice.Traded));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Open", TradeLimitPrice.Opened));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Close", TradeLimitPrice.Closed));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("High", TradeLimitPrice.High));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Low", TradeLimitPrice.Low));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Previous close", TradeLimitPrice.PreviousClose));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Last", TradeLimitPrice.Last));
			c_tradeSecuritiesSource.SelectedIndex = 0;

			c_quantity.Items.Clear();
			c_quantity.Items.Add(new ComboItem("Single", QuantityAmountMode.FixedQuantity));
			c_quantity.Items.Add(new ComboItem("Scale (%)", QuantityAmountMode.Amount));
			c_quantity.SelectedIndex = 0;

			// Each of these inputs repaints itself when its value changes; the designer has
			// separately wired all five to integerInput_ValueChanged so that changes are recorded.
			numgroupsRepeatCount.ValueChangedTrigger = (eTriggerType)2;
			numgroupsRepeatCount.ValueChanged += (sender, e) => numgroupsRepeatCount.Refresh();
			integerInputMaxQuantity.ValueChangedTrigger = (eTriggerType)2;
			integerInputMaxQuantity.ValueChanged += (sender, e) => integerInputMaxQuantity.Refresh();
			c_quantityValue.ValueChangedTrigger = (eTriggerType)2;
			c_quantityValue.ValueChanged += (sender, e) => c_quantityValue.Refresh();
			numgroupsWaitFlat.ValueChangedTrigger = (eTriggerType)2;
			numgroupsWaitFlat.ValueChanged += (sender, e) => numgroupsWaitFlat.Refresh();
			integerInputFlatTimeout.ValueChangedTrigger = (eTriggerType)2;
			integerInputFlatTimeout.ValueChanged += (sender, e) => integerInputFlatTimeout.Refresh();
		}

		/// <summary>
		/// Does the same setup as the parameterless constructor after passing the executor, which
		/// may be null, to the base editor.
		/// </summary>
		public ctlExecWorkflowTrade(WorkflowExecutor executor = null) : base(executor)
		{
			InitializeComponent();

			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();

			m_graphHandle = new HandleRef(this, base.Handle);

			c_tradeSecuritiesSource.Items.Clear();
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Traded", TradeLimitPrice.Traded));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Open", TradeLimitPrice.Opened));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Close", TradeLimitPrice.Closed));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("High", TradeLimitPrice.High));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Low", TradeLimitPrice.Low));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Previous close", TradeLimitPrice.PreviousClose));
			c_tradeSecuritiesSource.Items.Add(new ComboItem("Last", TradeLimitPrice.Last));
			c_tradeSecuritiesSource.SelectedIndex = 0;

			c_quantity.Items.Clear();
			c_quantity.Items.Add(new ComboItem("Single", QuantityAmountMode.FixedQuantity));
			c_quantity.Items.Add(new ComboItem("Scale (%)", QuantityAmountMode.Amount));
			c_quantity.SelectedIndex = 0;

			numgroupsRepeatCount.ValueChangedTrigger = (eTriggerType)2;
			numgroupsRepeatCount.ValueChanged += (sender, e) => numgroupsRepeatCount.Refresh();
			integerInputMaxQuantity.ValueChangedTrigger = (eTriggerType)2;
			integerInputMaxQuantity.ValueChanged += (sender, e) => integerInputMaxQuantity.Refresh();
			c_quantityValue.ValueChangedTrigger = (eTriggerType)2;
			c_quantityValue.ValueChanged += (sender, e) => c_quantityValue.Refresh();
			numgroupsWaitFlat.ValueChangedTrigger = (eTriggerType)2;
			numgroupsWaitFlat.ValueChanged += (sender, e) => numgroupsWaitFlat.Refresh();
			integerInputFlatTimeout.ValueChangedTrigger = (eTriggerType)2;
			integerInputFlatTimeout.ValueChanged += (sender, e) => integerInputFlatTimeout.Refresh();
		}

		#region Overrides

		/// <summary>
		/// Consumes the posted securities-changed message instead of passing it to the base: it
		/// re-enables the list that was disabled after an add, then repopulates it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_SECURITIES_CHANGED)
			{
				c_securities.Enabled = true;
				Reset();
				return;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Returns without touching the controls unless the executor is an
		/// ExecWorkflowAbstractBuySell with a strategy. Any exception is logged rather than
		/// rethrown.
		/// </summary>
		protected override void Display()
		{
			try
			{
				var exec = m_executor as ExecWorkflowAbstractBuySell;
				if (exec == null)
					return;

				if (exec.Strategy == null)
					return;

				Reset();

				ComboItem selectedItem = null;
				foreach (object obj in c_tradeSecuritiesSource.Items)
				{
					var item = obj as ComboItem;
					if (item != null && (TradeLimitPrice)item.Value == exec.TradePriceType)
					{
						selectedItem = item;
						break;
					}
				}

				// If no entry matches TradePriceType, selectedItem stays null and the combo ends
				// up with nothing selected.
				c_tradeSecuritiesSource.SelectedItem = selectedItem;

				// A non-null SmartMove is the only thing that turns on the wait-flat option. Its
				// MoveTime is shown rounded down to whole seconds, so 90.7 s displays as 90.
				if (exec.SmartMove != null)
				{
					OrderSmartMove smartMove = exec.SmartMove;

					chkWaitFlat.Checked = true;
					numgroupsWaitFlat.Value = smartMove.MoveTicks;
					integerInputFlatTimeout.Value = (int)Math.Floor(smartMove.MoveTime.TotalSeconds);
					numgroupsWaitFlat.Enabled = !m_readOnly;
					integerInputFlatTimeout.Enabled = !m_readOnly;
				}
				else
				{
					chkWaitFlat.Checked = false;
					numgroupsWaitFlat.Value = 1;
					integerInputFlatTimeout.Value = 0;
					numgroupsWaitFlat.Enabled = false;
					integerInputFlatTimeout.Enabled = false;
				}

				// The labels follow the enabled state of their inputs, so they dim whenever the
				// inputs are disabled.
				labelX4.Enabled = numgroupsWaitFlat.Enabled;
				c_lblTemplateTimeout.Enabled = integerInputFlatTimeout.Enabled;

				foreach (object obj in c_quantity.Items)
				{
					var item = obj as ComboItem;
					if (item != null && (QuantityAmountMode)item.Value == exec.QuantityAmountMode)
					{
						c_quantity.SelectedItem = item;
						break;
					}
				}

				// Called directly because SelectedIndexChanged does not fire when the selected
				// index stays the same. The handler resets c_quantityValue to 1 or 1000, so the
				// stored quantity must be assigned after this call.
				c_quantity_SelectedIndexChanged(null, EventArgs.Empty);

				// The stored values are clamped to each input's range before assignment; for
				// example, a QuantityAmount of 0 against c_quantityValue's MinValue of 1 becomes
				// 1.
				int quantity = exec.QuantityAmount;
				if (quantity < c_quantityValue.MinValue)
					quantity = c_quantityValue.MinValue;
				if (quantity > c_quantityValue.MaxValue)
					quantity = c_quantityValue.MaxValue;
				c_quantityValue.Value = quantity;

				int maxQuantity = exec.MaxQuantity;
				if (maxQuantity < integerInputMaxQuantity.MinValue)
					maxQuantity = integerInputMaxQuantity.MinValue;
				if (maxQuantity > integerInputMaxQuantity.MaxValue)
					maxQuantity = integerInputMaxQuantity.MaxValue;
				integerInputMaxQuantity.Value = maxQuantity;

				txtAbbreviation.Text = exec.Abbreviation;
				// int.MaxValue is the stored form of an unlimited repeat count; the numeric box is
				// disabled and parked at its minimum. Stored counts below 1 are shown as 1.
				if (exec.RepeatCount == int.MaxValue)
				{
					c_chkInfinity.Checked = true;
					numgroupsRepeatCount.Enabled = false;
					numgroupsRepeatCount.Value = numgroupsRepeatCount.MinValue;
				}
				else
				{
					c_chkInfinity.Checked = false;
					numgroupsRepeatCount.Enabled = !m_readOnly;
					numgroupsRepeatCount.Value = exec.RepeatCount < 1 ? 1 : exec.RepeatCount;
				}

				// Filling the controls above fires their change handlers, which set m_changed, so
				// it is cleared only at the end.
				m_changed = false;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
		#endregion //Overrides

		/// <summary>
		/// Rebuilds the securities combo from the strategy's securities, skipping null entries, and
		/// selects the entry whose ID equals the executor's SecurityID. If none matches, nothing is
		/// selected after the clear.
		/// </summary>
		private void Reset()
		{
			var exec = m_executor as ExecWorkflowAbstractBuySell;
			if (exec == null) return;

			if (exec.Strategy == null) return;

			c_securities.Items.Clear();
			ComboItem selectedItem = null;

			foreach (Security sec in exec.Strategy.Securities)
			{
				if (sec == null)
					continue;

				string strInstrument = sec.Name;

				// For an Option the label is read through the Option type's Name member.
				var option = sec as Option;
				if (option != null)
					strInstrument = option.Name;

				var item = new ComboItem(strInstrument, sec);
				c_securities.Items.Add(item);

				if (sec.ID == exec.SecurityID)
					selectedItem = item;
			}

			// The trailing entry is a plain string rather than a ComboItem. Choosing it therefore
			// yields no Security, which is what makes the selection handler open the add dialog.
			c_securities.Items.Add("<Add security...>");

			if (selectedItem != null) c_securities.SelectedItem = selectedItem;
		}

		/// <summary>
		/// Writes to the executor passed in if there is one, otherwise to the edited executor.
		/// Nothing is written if the chosen target is not an ExecWorkflowAbstractBuySell.
		/// </summary>
		public override void Save(WorkflowExecutor exec = null)
		{
			ExecWorkflowAbstractBuySell target;
			if (exec != null)
				target = exec as ExecWorkflowAbstractBuySell;
			else
				target = m_executor as ExecWorkflowAbstractBuySell;

			if (target == null) return;

			Security security = null;
			var selectedSecurity = c_securities.SelectedItem as ComboItem;
			if (selectedSecurity != null)
				security = selectedSecurity.Value as Security;

			// With no real security selected, for example when the add entry is chosen, the stored
			// ID becomes Guid.Empty.
			target.SecurityID = security != null ? security.ID : Guid.Empty;

			// The smart-move setting is saved only when a price source is selected; otherwise the
			// existing SmartMove is left unchanged.
			if (c_tradeSecuritiesSource.SelectedItem != null)
			{
				var selectedPrice = c_tradeSecuritiesSource.SelectedItem as ComboItem;
				if (selectedPrice != null && selectedPrice.Value != null)
					target.TradePriceType = (TradeLimitPrice)selectedPrice.Value;

				if (chkWaitFlat.Checked)
				{
					// Splits the whole-second timeout into hours, minutes and seconds for the
					// TimeSpan: 3725 gives 1 h, 2 min and 5 s.
					int seconds = integerInputFlatTimeout.Value;
					int hours = seconds / 3600;
					seconds = seconds % 3600;
					int minutes = seconds / 60;
					seconds = seconds % 60;
					target.SmartMove = new OrderSmartMove
					{
						MoveTicks = numgroupsWaitFlat.Value,
						MoveTime = new TimeSpan(hours, minutes, seconds)
					};
				}
				else
				{
					target.SmartMove = null;
				}
			}

			var selectedQuantity = c_quantity.SelectedItem as ComboItem;
			if (selectedQuantity != null)
				target.QuantityAmountMode = (QuantityAmountMode)selectedQuantity.Value;

			target.QuantityAmount = c_quantityValue.Value;
			target.MaxQuantity = integerInputMaxQuantity.Value;

			target.Abbreviation = txtAbbreviation.Text;

			// The infinity checkbox overrides whatever number is in the box and stores
			// int.MaxValue, the value Display recognises as unlimited.
			if (c_chkInfinity.Checked)
			{
				target.RepeatCount = int.MaxValue;
				return;
			}

			target.RepeatCount = numgroupsRepeatCount.Value;
		}

		#region Properties

		#region Overrides
		/// <summary>
		/// In read-only mode all inputs are disabled, but the dependent labels stay enabled so they
		/// are not drawn dimmed. When editable, each dependent control follows its controlling
		/// option again.
		/// </summary>
		protected override void SetReadOnly(bool value)
		{
			base.SetReadOnly(value);
			c_securities.Enabled = !value;

			c_tradeSecuritiesSource.Enabled = !value;
			c_quantityValue.Enabled = !value;

			txtAbbreviation.Enabled = !value;

			c_chkInfinity.Enabled = !value;
			if (value)
				numgroupsRepeatCount.Enabled = !value;
			else
				numgroupsRepeatCount.Enabled = !c_chkInfinity.Checked;

			c_quantity.Enabled = !value;
			chkWaitFlat.Enabled = !value;

			if (value)
			{
				c_lblQuantityMax.Enabled = true;
				integerInputMaxQuantity.Enabled = false;
				numgroupsWaitFlat.Enabled = false;
				integerInputFlatTimeout.Enabled = false;
				labelX4.Enabled = true;
				c_lblTemplateTimeout.Enabled = true;
				return;
			}

			QuantityAmountMode mode = QuantityAmountMode.FixedQuantity;
			var selectedItem = c_quantity.SelectedItem as ComboItem;
			if (selectedItem != null)
				mode = (QuantityAmountMode)selectedItem.Value;

			// The maximum-quantity field only applies in Amount mode; if no mode is selected,
			// FixedQuantity is assumed and the field is disabled.
			c_lblQuantityMax.Enabled = mode == QuantityAmountMode.Amount;
			integerInputMaxQuantity.Enabled = mode == QuantityAmountMode.Amount;

			numgroupsWaitFlat.Enabled = chkWaitFlat.Checked;
			integerInputFlatTimeout.Enabled = chkWaitFlat.Checked;
			labelX4.Enabled = chkWaitFlat.Checked;
			c_lblTemplateTimeout.Enabled = chkWaitFlat.Checked;
		}
		#endregion //Overrides
		#endregion //Properties

		#region Helper Methods

		/// <summary>
		/// Choosing a real security only marks the editor changed; any other entry, namely the
		/// trailing add entry, opens a dialog to pick which kind of security to add.
		/// </summary>
		private void c_securities_SelectedIndexChanged(object sender, EventArgs e)
		{
			Security security = null;
			var selectedItem = c_securities.SelectedItem as ComboItem;
			if (selectedItem != null)
				security = selectedItem.Value as Security;

			if (security != null)
			{
				m_changed = true;
				return;
			}

			int result = beeDialogs.ShowTaskDialog(
				Core.Resources.ctlExecWorkflow.AddInstrumentCaption,
				Core.Resources.ctlExecWorkflow.AddInstrumentText,
				new string[] { Core.Resources.ctlExecWorkflow.AddOptionCommand, Core.Resources.ctlExecWorkflow.AddFutureCommand },
				null,
				"Add security",
				"Select the kind of security to add.",
				false,
				"Cancel");

			// A result of 100 leads to AddOption and 101 to AddFuture. Any other result, such as
			// Cancel, adds nothing and leaves the list enabled.
			if (result == 100)
			{
				if (AddOption())
				{
					c_securities.Enabled = false;
					// The list stays disabled until the strategy runs the queued action, which
					// posts WM_SECURITIES_CHANGED so that WndProc rebuilds the list on the UI
					// thread.
					m_executor.Strategy.AddRunOnceAction(() => PostMessage(m_graphHandle, WM_SECURITIES_CHANGED, IntPtr.Zero, IntPtr.Zero));
				}
			}

			if (result != 101)
				return;

			if (!AddFuture())
				return;

			c_securities.Enabled = false;
			m_executor.Strategy.AddRunOnceAction(() => PostMessage(m_graphHandle, WM_SECURITIES_CHANGED, IntPtr.Zero, IntPtr.Zero));
		}

		/// <summary>
		/// Traded forces the wait-flat option off and disables it. Unchecking it runs
		/// c_chkWaitFlat_CheckedChanged, which also disables the wait-flat inputs.
		/// </summary>
		private void c_tradeSecuritiesSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (c_tradeSecuritiesSource.SelectedItem != null)
			{
				var selectedItem = c_tradeSecuritiesSource.SelectedItem as ComboItem;
				if (selectedItem == null || selectedItem.Value == null) return;

				var priceType = (TradeLimitPrice)selectedItem.Value;
				if (priceType == TradeLimitPrice.Traded)
				{
					chkWaitFlat.Checked = false;
					chkWaitFlat.Enabled = false;
				}
				else
				{
					chkWaitFlat.Enabled = true;
				}

				string toolTip = string.Empty;
				switch (priceType)
				{
					case TradeLimitPrice.Traded:
						break;

					case TradeLimitPrice.Opened:
						toolTip = "Limit price taken from the opening price";
						break;

					case TradeLimitPrice.Closed:
						toolTip = "Limit price taken from the closing price";
						break;

					case TradeLimitPrice.High:
						toolTip = "Limit price taken from the high price";
						break;

					case TradeLimitPrice.Low:
						toolTip = "Limit price taken from the low price";
						break;

					case TradeLimitPrice.PreviousClose:
						toolTip = "Limit price taken from the previous close";
						break;

					case TradeLimitPrice.Last:
						toolTip = "Limit price taken from the last price";
						break;

					default:
						toolTip = "Limit price reference";
						break;
				}

				// The Traded case sets an empty tooltip.
				_stlItemStep1.SetToolTip(c_tradeSecuritiesSource, toolTip);
			}

			// Reached even when nothing is selected, so any change of selection marks the editor
			// changed.
			m_changed = true;
		}

		/// <summary>
		/// The repeat-count box is re-enabled only when the editor is not read-only.
		/// </summary>
		private void c_chkInfinity_CheckedChanged(object sender, EventArgs e)
		{
			if (c_chkInfinity.Checked)
				numgroupsRepeatCount.Enabled = false;
			else
				numgroupsRepeatCount.Enabled = !m_readOnly;

			m_changed = true;
		}

		/// <summary>
		/// Switching mode resets the value to a default for that mode: 1 for FixedQuantity and 1000
		/// for Amount. Only Amount mode, and only when editable, enables the maximum-quantity
		/// input.
		/// </summary>
		private void c_quantity_SelectedIndexChanged(object sender, EventArgs e)
		{
			var selectedItem = c_quantity.SelectedItem as ComboItem;
			if (selectedItem == null) return;

			if ((QuantityAmountMode)selectedItem.Value == QuantityAmountMode.FixedQuantity)
			{
				c_lblQuantityUnit.Text = "Quantity:";
				c_quantityValue.Value = 1;
				if (m_readOnly)
				{
					c_lblQuantityMax.Enabled = true;
					integerInputMaxQuantity.Enabled = false;
				}
				else
				{
					c_lblQuantityMax.Enabled = false;
					integerInputMaxQuantity.Enabled = false;
				}
			}
			else
			{
				c_lblQuantityUnit.Text = "Percent:";
				c_quantityValue.Value = 1000;
				if (m_readOnly)
				{
					c_lblQuantityMax.Enabled = true;
					integerInputMaxQuantity.Enabled = false;
				}
				else
				{
					c_lblQuantityMax.Enabled = true;
					integerInputMaxQuantity.Enabled = true;
				}
			}

			m_changed = true;
		}

		/// <summary>
		/// The wait-flat inputs and their labels are enabled only when the option is checked and
		/// the editor is editable.
		/// </summary>
		private void c_chkWaitFlat_CheckedChanged(object sender, EventArgs e)
		{
			bool flag = chkWaitFlat.Checked && !m_readOnly;
			numgroupsWaitFlat.Enabled = flag;
			integerInputFlatTimeout.Enabled = flag;
			labelX4.Enabled = flag;
			c_lblTemplateTimeout.Enabled = flag;

			m_changed = true;
		}

		private void c_txtAbbreviation_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		private void integerInput_ValueChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		/// <summary>
		/// _components holds the tooltip, so disposing it also releases the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (_components != null))
			{
				_components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Container for non-visual components, currently the tooltip created in
		/// InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer _components;
		private beeUI.beeTableLayoutPanel beeTableLayoutPanel2;
		private beeUI.beeTableLayoutPanel beeTableLayoutPanel3;
		private DevComponents.DotNetBar.Controls.CheckBoxX c_chkInfinity;
		private DevComponents.Editors.IntegerInput integerInputMaxQuantity;
		private System.Windows.Forms.Label labelX13;
		private System.Windows.Forms.Label c_lblQuantityUnit;
		private System.Windows.Forms.Label labelX6;
		private DevComponents.DotNetBar.Controls.ComboBoxEx c_securities;
		private DevComponents.Editors.IntegerInput c_quantityValue;
		private DevComponents.DotNetBar.Controls.ComboBoxEx c_tradeSecuritiesSource;
		private System.Windows.Forms.Label labelX10;
		private DevComponents.Editors.IntegerInput numgroupsRepeatCount;
		private System.Windows.Forms.Label labelX8;
		private System.Windows.Forms.Label c_lblQuantityMax;
		private DevComponents.DotNetBar.Controls.ComboBoxEx c_quantity;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkWaitFlat;
		private System.Windows.Forms.Label labelX4;
		private System.Windows.Forms.Label c_lblTemplateTimeout;
		private DevComponents.Editors.IntegerInput numgroupsWaitFlat;
		private DevComponents.Editors.IntegerInput integerInputFlatTimeout;
		private DevComponents.DotNetBar.Controls.TextBoxX txtAbbreviation;
		private DevComponents.DotNetBar.Controls.GroupPanel grpSendNextOrder;
		private DevComponents.DotNetBar.Controls.GroupPanel grpRolloverQuantity;
		private System.Windows.Forms.ToolTip _stlItemStep1;

		/// <summary>
		/// Builds the nested layout with each control placed by column and row, sets the minimum
		/// values of the integer inputs (1 for most, 0 for the maximum quantity), and wires the
		/// change handlers. All five integer inputs share integerInput_ValueChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowTrade));
			this.beeTableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
			this.c_chkInfinity = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.integerInputMaxQuantity = new DevComponents.Editors.IntegerInput();
			this.labelX13 = new System.Windows.Forms.Label();
			this.c_lblQuantityUnit = new System.Windows.Forms.Label();
			this.labelX6 = new System.Windows.Forms.Label();
			this.c_securities = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.c_quantityValue = new DevComponents.Editors.IntegerInput();
			this.c_tradeSecuritiesSource = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX10 = new System.Windows.Forms.Label();
			this.numgroupsRepeatCount = new DevComponents.Editors.IntegerInput();
			this.labelX8 = new System.Windows.Forms.Label();
			this.c_lblQuantityMax = new System.Windows.Forms.Label();
			this.c_quantity = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.chkWaitFlat = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX4 = new System.Windows.Forms.Label();
			this.c_lblTemplateTimeout = new System.Windows.Forms.Label();
			this.numgroupsWaitFlat = new DevComponents.Editors.IntegerInput();
			this.integerInputFlatTimeout = new DevComponents.Editors.IntegerInput();
			this.txtAbbreviation = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.beeTableLayoutPanel3 = new beeUI.beeTableLayoutPanel();
			this.grpSendNextOrder = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.grpRolloverQuantity = new DevComponents.DotNetBar.Controls.GroupPanel();
			this._stlItemStep1 = new System.Windows.Forms.ToolTip(this._components);
			this.beeTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.integerInputMaxQuantity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c_quantityValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numgroupsRepeatCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numgroupsWaitFlat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInputFlatTimeout)).BeginInit();
			this.beeTableLayoutPanel3.SuspendLayout();
			this.grpSendNextOrder.SuspendLayout();
			this.grpRolloverQuantity.SuspendLayout();
			this.SuspendLayout();
			// 
			// beeTableLayoutPanel2
			// 
			resources.ApplyResources(this.beeTableLayoutPanel2, "beeTableLayoutPanel2");
			this.beeTableLayoutPanel2.Controls.Add(this.c_chkInfinity, 1, 9);
			this.beeTableLayoutPanel2.Controls.Add(this.integerInputMaxQuantity, 1, 3);
			this.beeTableLayoutPanel2.Controls.Add(this.labelX13, 0, 0);
			this.beeTableLayoutPanel2.Controls.Add(this.c_lblQuantityUnit, 0, 2);
			this.beeTableLayoutPanel2.Controls.Add(this.labelX6, 0, 4);
			this.beeTableLayoutPanel2.Controls.Add(this.c_securities, 1, 0);
			this.beeTableLayoutPanel2.Controls.Add(this.c_quantityValue, 1, 2);
			this.beeTableLayoutPanel2.Controls.Add(this.c_tradeSecuritiesSource, 1, 4);
			this.beeTableLayoutPanel2.Controls.Add(this.labelX10, 0, 8);
			this.beeTableLayoutPanel2.Controls.Add(this.numgroupsRepeatCount, 1, 8);
			this.beeTableLayoutPanel2.Controls.Add(this.labelX8, 0, 1);
			this.beeTableLayoutPanel2.Controls.Add(this.c_lblQuantityMax, 0, 3);
			this.beeTableLayoutPanel2.Controls.Add(this.c_quantity, 1, 1);
			this.beeTableLayoutPanel2.Controls.Add(this.chkWaitFlat, 1, 5);
			this.beeTableLayoutPanel2.Controls.Add(this.labelX4, 0, 6);
			this.beeTableLayoutPanel2.Controls.Add(this.c_lblTemplateTimeout, 0, 7);
			this.beeTableLayoutPanel2.Controls.Add(this.numgroupsWaitFlat, 1, 6);
			this.beeTableLayoutPanel2.Controls.Add(this.integerInputFlatTimeout, 1, 7);
			this.beeTableLayoutPanel2.Name = "beeTableLayoutPanel2";
			// 
			// c_chkInfinity
			// 
			// 
			// 
			// 
			this.c_chkInfinity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.c_chkInfinity, "c_chkInfinity");
			this.c_chkInfinity.Name = "c_chkInfinity";
			this.c_chkInfinity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_chkInfinity.CheckedChanged += new System.EventHandler(this.c_chkInfinity_CheckedChanged);
			// 
			// integerInputMaxQuantity
			// 
			// 
			// 
			// 
			this.integerInputMaxQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputMaxQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputMaxQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.integerInputMaxQuantity, "integerInputMaxQuantity");
			this.integerInputMaxQuantity.MinValue = 0;
			this.integerInputMaxQuantity.Name = "integerInputMaxQuantity";
			this.integerInputMaxQuantity.ShowUpDown = true;
			this.integerInputMaxQuantity.ValueChanged += new System.EventHandler(this.integerInput_ValueChanged);
			// 
			// labelX13
			// 
			resources.ApplyResources(this.labelX13, "labelX13");
			this.labelX13.Name = "labelX13";
			// 
			// c_lblQuantityUnit
			// 
			resources.ApplyResources(this.c_lblQuantityUnit, "c_lblQuantityUnit");
			this.c_lblQuantityUnit.Name = "c_lblQuantityUnit";
			// 
			// labelX6
			// 
			resources.ApplyResources(this.labelX6, "labelX6");
			this.labelX6.Name = "labelX6";
			// 
			// c_securities
			// 
			this.c_securities.DisplayMember = "Text";
			resources.ApplyResources(this.c_securities, "c_securities");
			this.c_securities.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.c_securities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.c_securities.FormattingEnabled = true;
			this.c_securities.Name = "c_securities";
			this.c_securities.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_securities.SelectedIndexChanged += new System.EventHandler(this.c_securities_SelectedIndexChanged);
			// 
			// c_quantityValue
			// 
			// 
			// 
			// 
			this.c_quantityValue.BackgroundStyle.Class = "DateTimeInputBackground";
			this.c_quantityValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.c_quantityValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.c_quantityValue.DisplayFormat = "0";
			resources.ApplyResources(this.c_quantityValue, "c_quantityValue");
			this.c_quantityValue.MinValue = 1;
			this.c_quantityValue.Name = "c_quantityValue";
			this.c_quantityValue.ShowUpDown = true;
			this.c_quantityValue.Value = 1;
			this.c_quantityValue.ValueChanged += new System.EventHandler(this.integerInput_ValueChanged);
			// 
			// c_tradeSecuritiesSource
			// 
			this.c_tradeSecuritiesSource.DisplayMember = "Text";
			resources.ApplyResources(this.c_tradeSecuritiesSource, "c_tradeSecuritiesSource");
			this.c_tradeSecuritiesSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.c_tradeSecuritiesSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.c_tradeSecuritiesSource.FormattingEnabled = true;
			this.c_tradeSecuritiesSource.Name = "c_tradeSecuritiesSource";
			this.c_tradeSecuritiesSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_tradeSecuritiesSource.SelectedIndexChanged += new System.EventHandler(this.c_tradeSecuritiesSource_SelectedIndexChanged);
			// 
			// labelX10
			// 
			resources.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.Name = "labelX10";
			// 
			// numgroupsRepeatCount
			// 
			// 
			// 
			// 
			this.numgroupsRepeatCount.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numgroupsRepeatCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.numgroupsRepeatCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numgroupsRepeatCount.DisplayFormat = "0";
			resources.ApplyResources(this.numgroupsRepeatCount, "numgroupsRepeatCount");
			this.numgroupsRepeatCount.MinValue = 1;
			this.numgroupsRepeatCount.Name = "numgroupsRepeatCount";
			this.numgroupsRepeatCount.ShowUpDown = true;
			this.numgroupsRepeatCount.Value = 1;
			this.numgroupsRepeatCount.ValueChanged += new System.EventHandler(this.integerInput_ValueChanged);
			// 
			// labelX8
			// 
			resources.ApplyResources(this.labelX8, "labelX8");
			this.labelX8.Name = "labelX8";
			// 
			// c_lblQuantityMax
			// 
			resources.ApplyResources(this.c_lblQuantityMax, "c_lblQuantityMax");
			this.c_lblQuantityMax.Name = "c_lblQuantityMax";
			// 
			// c_quantity
			// 
			this.c_quantity.DisplayMember = "Text";
			resources.ApplyResources(this.c_quantity, "c_quantity");
			this.c_quantity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.c_quantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.c_quantity.FormattingEnabled = true;
			this.c_quantity.Name = "c_quantity";
			this.c_quantity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_quantity.SelectedIndexChanged += new System.EventHandler(this.c_quantity_SelectedIndexChanged);
			// 
			// chkWaitFlat
			// 
			// 
			// 
			// 
			this.chkWaitFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chkWaitFlat, "chkWaitFlat");
			this.chkWaitFlat.Name = "chkWaitFlat";
			this.chkWaitFlat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkWaitFlat.CheckedChanged += new System.EventHandler(this.c_chkWaitFlat_CheckedChanged);
			// 
			// labelX4
			// 
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			// 
			// c_lblTemplateTimeout
			// 
			resources.ApplyResources(this.c_lblTemplateTimeout, "c_lblTemplateTimeout");
			this.c_lblTemplateTimeout.Name = "c_lblTemplateTimeout";
			// 
			// numgroupsWaitFlat
			// 
			// 
			// 
			// 
			this.numgroupsWaitFlat.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numgroupsWaitFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.numgroupsWaitFlat.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numgroupsWaitFlat.DisplayFormat = "0";
			resources.ApplyResources(this.numgroupsWaitFlat, "numgroupsWaitFlat");
			this.numgroupsWaitFlat.MinValue = 1;
			this.numgroupsWaitFlat.Name = "numgroupsWaitFlat";
			this.numgroupsWaitFlat.ShowUpDown = true;
			this.numgroupsWaitFlat.Value = 1;
			this.numgroupsWaitFlat.ValueChanged += new System.EventHandler(this.integerInput_ValueChanged);
			// 
			// integerInputFlatTimeout
			// 
			// 
			// 
			// 
			this.integerInputFlatTimeout.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputFlatTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputFlatTimeout.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputFlatTimeout.DisplayFormat = "0";
			resources.ApplyResources(this.integerInputFlatTimeout, "integerInputFlatTimeout");
			this.integerInputFlatTimeout.MinValue = 1;
			this.integerInputFlatTimeout.Name = "integerInputFlatTimeout";
			this.integerInputFlatTimeout.ShowUpDown = true;
			this.integerInputFlatTimeout.Value = 1;
			this.integerInputFlatTimeout.ValueChanged += new System.EventHandler(this.integerInput_ValueChanged);
			// 
			// txtAbbreviation
			// 
			// 
			// 
			// 
			this.txtAbbreviation.Border.Class = "TextBoxBorder";
			this.txtAbbreviation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.txtAbbreviation, "txtAbbreviation");
			this.txtAbbreviation.Name = "txtAbbreviation";
			this.txtAbbreviation.PreventEnterBeep = true;
			this.txtAbbreviation.TextChanged += new System.EventHandler(this.c_txtAbbreviation_TextChanged);
			// 
			// beeTableLayoutPanel3
			// 
			resources.ApplyResources(this.beeTableLayoutPanel3, "beeTableLayoutPanel3");
			this.beeTableLayoutPanel3.Controls.Add(this.grpSendNextOrder, 1, 0);
			this.beeTableLayoutPanel3.Controls.Add(this.grpRolloverQuantity, 1, 2);
			this.beeTableLayoutPanel3.Name = "beeTableLayoutPanel3";
			// 
			// grpSendNextOrder
			// 
			this.grpSendNextOrder.CanvasColor = System.Drawing.Color.Empty;
			this.grpSendNextOrder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpSendNextOrder.Controls.Add(this.beeTableLayoutPanel2);
			this.grpSendNextOrder.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.grpSendNextOrder, "grpSendNextOrder");
			this.grpSendNextOrder.Name = "grpSendNextOrder";
			// 
			// 
			// 
			this.grpSendNextOrder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
			this.grpSendNextOrder.Style.BackColorGradientAngle = 90;
			this.grpSendNextOrder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
			this.grpSendNextOrder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpSendNextOrder.Style.BorderBottomWidth = 1;
			this.grpSendNextOrder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.grpSendNextOrder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpSendNextOrder.Style.BorderLeftWidth = 1;
			this.grpSendNextOrder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpSendNextOrder.Style.BorderRightWidth = 1;
			this.grpSendNextOrder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpSendNextOrder.Style.BorderTopWidth = 1;
			this.grpSendNextOrder.Style.CornerDiameter = 4;
			this.grpSendNextOrder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpSendNextOrder.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpSendNextOrder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
			this.grpSendNextOrder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpSendNextOrder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpSendNextOrder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// grpRolloverQuantity
			// 
			this.grpRolloverQuantity.CanvasColor = System.Drawing.Color.Empty;
			this.grpRolloverQuantity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpRolloverQuantity.Controls.Add(this.txtAbbreviation);
			this.grpRolloverQuantity.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.grpRolloverQuantity, "grpRolloverQuantity");
			this.grpRolloverQuantity.Name = "grpRolloverQuantity";
			// 
			// 
			// 
			this.grpRolloverQuantity.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
			this.grpRolloverQuantity.Style.BackColorGradientAngle = 90;
			this.grpRolloverQuantity.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
			this.grpRolloverQuantity.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRolloverQuantity.Style.BorderBottomWidth = 1;
			this.grpRolloverQuantity.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.grpRolloverQuantity.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRolloverQuantity.Style.BorderLeftWidth = 1;
			this.grpRolloverQuantity.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRolloverQuantity.Style.BorderRightWidth = 1;
			this.grpRolloverQuantity.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpRolloverQuantity.Style.BorderTopWidth = 1;
			this.grpRolloverQuantity.Style.CornerDiameter = 4;
			this.grpRolloverQuantity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpRolloverQuantity.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpRolloverQuantity.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
			this.grpRolloverQuantity.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpRolloverQuantity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpRolloverQuantity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ctlExecWorkflowTrade
			// 
			this.Controls.Add(this.beeTableLayoutPanel3);
			this.Name = "ctlExecWorkflowTrade";
			resources.ApplyResources(this, "$this");
			this.beeTableLayoutPanel2.ResumeLayout(false);
			this.beeTableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.integerInputMaxQuantity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c_quantityValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numgroupsRepeatCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numgroupsWaitFlat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInputFlatTimeout)).EndInit();
			this.beeTableLayoutPanel3.ResumeLayout(false);
			this.grpSendNextOrder.ResumeLayout(false);
			this.grpRolloverQuantity.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		#endregion //Helper Methods
	}
}
