/*
 * Keeps the symbol panel's input fields in step with the chosen security type, and releases the
 * panel's component container when it is disposed. On a type change, two flags are derived from
 * the type combo box, each field is enabled or disabled through ApplyControlState, and entries are
 * reset when details turn off.
 */
using System;
using System.Windows.Forms;

namespace OrderEntry
{
	internal sealed partial class SymbolSelectionPanel : UserControl
	{
		private void OnTypeChanged(object sender, EventArgs e)
		{
			// Details are on for any value above zero, so a return of 0 disables the detail fields
			// and clears them.
			bool enableDetails = IB.Properties.Resources.GetSelectedIndex<ListControl>(controls.TypeComboBox, 998, 927) > 0;
			// Option fields are on only when one call returns 1 or the other returns 8.
			bool enableOption = IB.Properties.Resources.GetSelectedIndex<ListControl>(controls.TypeComboBox, 439, 462) == 1
				|| IB.Properties.Resources.GetSelectedIndex<ListControl>(controls.TypeComboBox, 894, 775) == 8;

			ApplyControlState<Control>(controls.InputTextBox, enableDetails, 330, 291);
			ApplyControlState<Control>(rightComboBox, enableOption, 922, 1011);
			ApplyControlState<Control>(strikeTextBox, enableOption, 126, 23);
			ApplyControlState<Control>(multiplierInput, enableDetails, 715, 674);
			ApplyControlState<Control>(controls.AmountInput, enableDetails, 77, 36);
			ApplyControlState<Control>(CurrencyLabel, enableDetails, 823, 862);
			ApplyControlState<Control>(StatusLabel, enableOption, 352, 265);
			ApplyControlState<Control>(StartLabel, enableOption, 618, 515);
			ApplyControlState<Control>(EndLabel, enableDetails, 43, 66);
			ApplyControlState<Control>(controls.NameLabel, enableDetails, 87, 62);
			ApplyControlState<Control>(controls.UnitLabel, enableDetails, 451, 426);
			ApplyControlState<Control>(pointValueInput, enableDetails, 896, 1001);

			// Values are reset only here, so turning options off while details stay on keeps the
			// strike and right values.
			if (!enableDetails)
			{
				((Control)controls.InputTextBox).Text = string.Empty;
				((ListControl)rightComboBox).SelectedIndex = -1;
				((Control)strikeTextBox).Text = string.Empty;
				((Control)multiplierInput).Text = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943430, 1);
				((Control)controls.AmountInput).Text = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943424, 7);
				((Control)pointValueInput).Text = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943439, 8);
			}
		}

		/// <summary>
		/// Managed components are disposed only when disposing is true, and always before the base
		/// control is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && controls.Components != null)
			{
				controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
