using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using DataFeed;
using IxroLio.UI;
using beeUI;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Volatility.Controls;

// The other version's holders moved out of MainRibbonForm.PeriodicityMenu.cs: MenuItemSet and ButtonGroupState go with
// MainRibbonForm.38.2.cs, whose AlertPanel is 98.2.cs AlertControls; the start's copies are MainRibbonForm.SkewSelection.cs ItemSet and AlertFields.
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private sealed class MenuItemSet
		{
			public DevComponents.DotNetBar.ButtonItem ReferenceZeroItem;

			public DevComponents.DotNetBar.ButtonItem ReferenceOneItem;

			public DevComponents.DotNetBar.ButtonItem ReferenceTwoItem;

			public DevComponents.DotNetBar.ButtonItem ReferenceThreeItem;

			public DevComponents.DotNetBar.ButtonItem ReferenceFourItem;

			public DevComponents.DotNetBar.ButtonItem ReferenceFiveItem;

			public MainRibbonForm Owner;

			public MenuItemSet()
			{
			}

			/// <summary>
			/// Each reference item passes itself along with its StockVolatilityReference value to
			/// ApplyVolatilityReference.
			/// </summary>
			internal void OnReferenceZero(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceZeroItem, IxroLio.Volatility.Controls.StockVolatilityReference.BS);
			}

			internal void OnReferenceOne(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceOneItem, IxroLio.Volatility.Controls.StockVolatilityReference.IV);
			}

			internal void OnReferenceTwo(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceTwoItem, IxroLio.Volatility.Controls.StockVolatilityReference.StockIV);
			}

			internal void OnReferenceThree(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceThreeItem, IxroLio.Volatility.Controls.StockVolatilityReference.BSStock);
			}

			internal void OnReferenceFour(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceFourItem, IxroLio.Volatility.Controls.StockVolatilityReference.DefaultIV);
			}

			internal void OnReferenceFive(object sender, System.EventArgs e)
			{
				this.Owner.AlertPanel.ApplyVolatilityReference(this.ReferenceFiveItem, IxroLio.Volatility.Controls.StockVolatilityReference.DefaultIV_30P);
			}
		}

		private sealed class ButtonGroupState
		{
			public DevComponents.DotNetBar.ButtonItem VolatilityItem;

			public DevComponents.DotNetBar.ButtonItem OscillatorItem;

			public MainRibbonForm Owner;

			public ButtonGroupState()
			{
			}

			internal void OnOscillatorMenuEnabled(object sender, System.EventArgs e)
			{
				// A direct cast throws when the active part is some other AbstractPartControl; the
				// null check only covers the case where no part is returned.
				IxroLio.Strategy.Controls.ctlStrategy strategy = (IxroLio.Strategy.Controls.ctlStrategy)this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				// Volatility and oscillator buttons are kept mutually exclusive: one checked, the
				// other unchecked.
				RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(this.VolatilityItem, true, 157, 184);
				RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(this.OscillatorItem, false, 196, 225);
				// The volatility container is enabled only while the oscillator is off, matching
				// StockVolatilityOscillator below.
				this.Owner.AlertPanel.VolatilityContainer.Enabled = true;
				strategy.StockVolatilityOscillator = false;
			}

			internal void OnOscillatorMenuDisabled(object sender, System.EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy strategy = (IxroLio.Strategy.Controls.ctlStrategy)this.Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(this.VolatilityItem, false, 529, 564);
				RibbonIcebergStrategyGeneral.SetItemChecked<DevComponents.DotNetBar.ButtonItem>(this.OscillatorItem, true, 103, 66);
				// With the oscillator on, the volatility container is disabled so its settings
				// cannot be changed.
				this.Owner.AlertPanel.VolatilityContainer.Enabled = false;
				strategy.StockVolatilityOscillator = true;
			}
		}
	}
}
