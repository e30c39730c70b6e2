/*
 * Edits one SearchLeg through three inputs: a buy/sell combo, a quantity input and a four-entry
 * type combo. Assigning Leg copies the leg's sign, size and security type into the inputs and
 * raises Changed. User edits reach the leg only when UpdateBaseQuantity runs. Both directions and
 * the Has/Can/Is properties rely on the same index meanings: side 0 is Buy and 1 is Sell, and type
 * 0 to 3 map to stock, future, call and put.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Search.Engine;

namespace App.LegFilters
{
	internal sealed partial class SearchLegEditor2 : UserControl
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SearchLeg Leg
		{
			get
			{
				return this.current;
			}
			set
			{
				// A null leg is stored, but the inputs keep their previous values.
				this.current = value;
				this.ChangeLegType();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedSide
		{
			get
			{
				// Index 0 and -1 (no selection) both give false; 1 to 3 give true.
				switch (this.CbTypeOption.SelectedIndex)
				{
				case 1:
				case 2:
				case 3:
					return true;
				case 0:
					return false;
				default:
					return false;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanEditQuantity
		{
			get
			{
				// True only for the call and put entries.
				return this.CbTypeOption.SelectedIndex == 2 || this.CbTypeOption.SelectedIndex == 3;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsShortSelected
		{
			get
			{
				return this.CbTypeOption.SelectedIndex == 1;
			}
		}

		public event EventHandler Changed;

		public SearchLegEditor2()
		{
			this.InitializeComponent();
			this.nSell.BeginUpdate();
			this.nSell.Items.Clear();
			// Item order matters: index 0 is read as Buy and anything else as Sell elsewhere.
			this.nSell.Items.Add(Side.Buy);
			this.nSell.Items.Add(Side.Sell);
			this.nSell.SelectedIndex = 0;
			this.nSell.EndUpdate();
			this.CbTypeOption.BeginUpdate();
			this.CbTypeOption.Items.Clear();
			this.CbTypeOption.Items.Add(global::IxroLio.Search.UI.Resources.SearchUI.MarketTypeRegular);
			this.CbTypeOption.Items.Add(global::IxroLio.Search.UI.Resources.SearchUI.MarketTypePrice);
			this.CbTypeOption.Items.Add(global::IxroLio.Search.UI.Resources.SearchUI.MarketTypeOpenPrice);
			this.CbTypeOption.Items.Add(global::IxroLio.Search.UI.Resources.SearchUI.MarketTypeLimit);
			this.CbTypeOption.SelectedIndex = 2;
			this.CbTypeOption.EndUpdate();
		}

		private SearchLeg current;

		private void ChangeLegType()
		{
			if (this.current == null)
			{
				return;
			}
			this.captionLabel.Text = string.Format(global::IxroLio.Search.UI.Resources.SearchUI.wizard_tab_securities_symbol_note, this.current.SecurityType);
			// The sign picks the side, and zero counts as Buy.
			if (this.current.BaseQuantity >= 0)
			{
				this.nSell.SelectedIndex = 0;
			}
			else
			{
				this.nSell.SelectedIndex = 1;
			}
			// Example: BaseQuantity -5 gives Sell and 5, and 0 gives Buy and 1, so the input never
			// shows zero.
			this.udQuantity.Value = Math.Max(Math.Abs(this.current.BaseQuantity), 1);
			// Security types not listed leave the type combo as it was.
			switch (this.current.SecurityType)
			{
			case SecurityType.Stock:
			case SecurityType.Etf:
				this.CbTypeOption.SelectedIndex = 0;
				break;
			case SecurityType.Future:
				this.CbTypeOption.SelectedIndex = 1;
				break;
			case SecurityType.IndexCall:
			case SecurityType.FutureCall:
			case SecurityType.Call:
			case SecurityType.EtfCall:
			case SecurityType.WeeklyCall:
			case SecurityType.MonthlyCall:
			case SecurityType.QuarterlyCall:
				this.CbTypeOption.SelectedIndex = 2;
				break;
			case SecurityType.IndexPut:
			case SecurityType.FuturePut:
			case SecurityType.Put:
			case SecurityType.EtfPut:
			case SecurityType.WeeklyPut:
			case SecurityType.MonthlyPut:
			case SecurityType.QuarterlyPut:
				this.CbTypeOption.SelectedIndex = 3;
				break;
			}
			// Setting the type index above may already have raised Changed through
			// OnTypeSelectedIndexChanged, so listeners can get it twice.
			this.Changed?.Invoke(this, EventArgs.Empty);
		}

		public void UpdateBaseQuantity()
		{
			if (this.current == null)
			{
				return;
			}
			// The write-back is coarse: a leg read as WeeklyCall or IndexPut is stored back as
			// plain Call or Put. With no selection the type is left unchanged.
			switch (this.CbTypeOption.SelectedIndex)
			{
			case 0:
				this.current.SecurityType = SecurityType.Stock;
				break;
			case 1:
				this.current.SecurityType = SecurityType.Future;
				break;
			case 2:
				this.current.SecurityType = SecurityType.Call;
				break;
			case 3:
				this.current.SecurityType = SecurityType.Put;
				break;
			}
			int basequantity;
			// Any index but 0, including -1, counts as Sell.
			switch (this.nSell.SelectedIndex)
			{
			case 0:
				basequantity = 1;
				break;
			default:
				basequantity = -1;
				break;
			}
			// Example: Sell with quantity 3 stores -3.
			this.current.BaseQuantity = basequantity * this.udQuantity.Value;
		}

		private void OnTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			this.Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
