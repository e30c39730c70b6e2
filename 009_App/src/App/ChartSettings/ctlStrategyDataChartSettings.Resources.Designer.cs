namespace App.ChartSettings
{
	/// <summary>
	/// An editing control for <see cref="StockChartDX.TPOParameters"/> instances.
	/// </summary>
	internal sealed partial class TpoStylePanel : PriceStyleSettingsPanel
	{
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}
}
