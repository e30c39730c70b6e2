using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace OptionChainGrid
{
	internal sealed partial class ChainGridPanel
	{
		/// <summary>
		/// Written: the declaration of the expiry column group (not in the source), from what its pieces read.
		/// ChainGridPanel.Nested holds its setters and ApplyHeaderStyle over the fields below (Ⴜ: the header
		/// state, Ⴈ: the level shown as its price, bd: which of the colours Ⴗ and Ⴀ an enabled header takes);
		/// ChainGridPanel.Redraw, .TradeActions and .CellStyle read the properties. StrikePrice and IsActive are set by INT_Redraw
		/// (ChainGridPanel.Redraw) and only IsActive is read back (by ApplyHeaderStyle).
		/// </summary>
		private sealed partial class ColumnGroup : ColumnGroupHeader
		{
			internal struct HeaderState
			{
				internal double price;
				internal int quantity;
				internal bool isActive;
				internal bool isEnabled;
				internal bool isCall;
				internal Color color;
			}

			private HeaderState Ⴜ;

			private double _Level;

			private bool bd;

			private Color Ⴗ;

			private Color Ⴀ;

			public OptionChainTradingClassExpirySelection ExpirySelection { get; set; }

			public SymbolSelection SymbolSelection { get; set; }

			public List<GridColumn> Columns { get; } = new List<GridColumn>();

			public double StrikePrice { get; set; }

			public bool IsActive { get; set; }

			/// <summary>
			/// Marks the header dirty only when the level changes, as the setters in ChainGridPanel.Nested do.
			/// </summary>
			public double Level
			{
				get
				{
					return _Level;
				}
				set
				{
					if (_Level != value)
					{
						_Level = value; Ⴜ.isActive = true;
					}
				}
			}

			public ColumnGroup(string name, OptionChainTradingClassExpirySelection expirySelection, SymbolSelection symbolSelection, int decimals, List<GridColumn> columns, Color color)
			{
				Name = name;
				ExpirySelection = expirySelection;
				SymbolSelection = symbolSelection;
				Ⴜ.quantity = decimals;
				Ⴜ.color = color;
				Ⴜ.isActive = true;
				Columns.AddRange(columns);
				if (columns.Count > 0)
				{
					StartDisplayIndex = columns[0].DisplayIndex;
					EndDisplayIndex = columns[columns.Count - 1].DisplayIndex;
				}
			}
		}
	}
}
