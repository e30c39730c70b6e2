using System;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Charting
{
	/// <summary>
	/// The small price and quantity editor a composite chart shows where a stop/limit order is placed:
	/// PriceChanged fires when the price is edited, Committed when the order is confirmed.
	/// Written from its caller (CompositeAsset.AddOrderControlWithPrice).
	/// </summary>
	internal sealed partial class ChartPriceEditor : UserControl
	{
		private readonly IChartSource source;
		private readonly DoubleInput priceInput = new DoubleInput { Dock = DockStyle.Top };
		private readonly DoubleInput quantityInput = new DoubleInput { Dock = DockStyle.Top };
		private readonly ButtonX commitButton = new ButtonX { Dock = DockStyle.Bottom };

		public ChartPriceEditor(IChartSource source)
		{
			this.source = source;
			Controls.Add(commitButton);
			Controls.Add(quantityInput);
			Controls.Add(priceInput);
			Width = 120;
			Height = 72;
		}

		public Side ActiveSide { get; set; }

		public double PriceValue
		{
			get { return priceInput.Value; }
			set { priceInput.Value = source != null ? source.RoundTick(value) : value; }
		}

		public double QuantityValue
		{
			get { return quantityInput.Value; }
			set { quantityInput.Value = value; }
		}

		public void AddPriceChanged(EventHandler handler) => priceInput.ValueChanged += handler;

		public void AddCommitted(EventHandler handler) => commitButton.Click += handler;
	}
}
