/*
 * Sets up to five items of the nested AlertListType to unchecked, skipping any field that is null.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class AlertListType
		{
			public void ClearChecks()
			{
				if (this.Ⴗ != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.Ⴗ, false, 'Ȏ', 516);
				}
				if (this.Ⴃ != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.Ⴃ, false, 'Ȯ', 548);
				}
				if (this.Ⴈ != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.Ⴈ, false, 'ͷ', 893);
				}
				// The first three go through the SetChecked helper; these last two have their
				// Checked property written directly.
				if (this.Ⴍ != null)
				{
					this.Ⴍ.Checked = false;
				}
				if (this.Ⴓ != null)
				{
					this.Ⴓ.Checked = false;
				}
			}
		}
	}
}
