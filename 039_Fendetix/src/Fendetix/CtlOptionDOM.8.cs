/*
 * Part of an options depth-of-book control: it feeds cell values to a virtual time-and-sales grid
 * on demand, formats the size column, sizes the price grid to a number of book levels, and renders
 * a book value into a label with highlight colors and a font that shrinks for long text. The grid
 * handlers read each row's TimeAndSalesItem from the row Tag. ApplyLabelStyle expects the label to
 * sit inside a Panel, which carries the highlight color in color mode.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;
using SymbolManagerConnector;
using calneVo;
using beeUI;
using beeBook;
using App.Instruments;

namespace Fendetix
{
	public partial class CtlOptionDOM : DataFeed.CtlBaseBook 
	{
		/// <summary>
		/// Virtual-mode handler: the column object chosen picks which TimeAndSalesItem field is
		/// returned; other columns, and rows without such a Tag, are left unset.
		/// </summary>
		private void GridCellValueRequested(object sender, GridGetCellValueEventArgs e)
		{
			if(e == null)
				return;

			if(e.GridCell == null)
				return;

			if(e.GridCell.GridRow == null)
				return;

			if(e.GridCell.GridColumn == null)
				return;

			DataFeed.CtlBaseBook.TimeAndSalesItem oTAS = e.GridCell.GridRow.Tag as DataFeed.CtlBaseBook.TimeAndSalesItem;
			if(oTAS == null)
				return;

			if(e.GridCell.GridColumn == OrderControls.ColLast)
			{
				e.Value = oTAS.Price;
				return;
			}

			if(e.GridCell.GridColumn == OrderControls.ColTime)
			{
				e.Value = oTAS.Time.ToString("");
				return;
			}

			if(e.GridCell.GridColumn == OrderControls.ColSize)
			{
				e.Value = oTAS.Volume;
				return;
			}

			if(e.GridCell.GridColumn == OrderControls.ColDir)
				e.Value = oTAS.Direction;
		}

		/// <summary>
		/// Only size-column cells get a formatted value, e.g. 12 becomes "12.0" with a dot
		/// separator in any culture; values that convert to NaN keep the grid's default display.
		/// </summary>
		private void GridCellFormattedValueRequested(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if(e == null)
				return;

			if(e.GridCell == null)
				return;

			if(e.GridCell.GridColumn == null)
				return;

			if(e.GridCell.GridRow == null)
				return;

			if(e.GridCell.Value == null)
				return;

			if(e.GridCell.GridColumn != OrderControls.ColSize)
				return;

			double v = e.GridCell.Value.ConvertToDouble();
			if(double.IsNaN(v))
				return;

			e.FormattedValue = v.ToString("F1", CultureInfo.InvariantCulture);
		}
	
		/// <summary>
		/// Levels below 1 are clamped to 1. The height is the header row plus one default row per
		/// level plus 4, e.g. header 20, rows 18 and 5 levels give 20 + 90 + 4 = 114.
		/// </summary>
		protected virtual void SetBookLevels(int value)
		{
			if(value < 1)
				value = 1;
				
			m_levels = value;

			int nSize = grdPrices2.PrimaryGrid.ColumnHeader.RowHeight + (grdPrices2.PrimaryGrid.DefaultRowHeight * m_levels);
			grdPrices2.Height = nSize + 4;

			// Setting the count to zero first means the count always changes, even when value
			// equals the previous count.
			grdPrices2.PrimaryGrid.VirtualRowCount = 0;
			grdPrices2.PrimaryGrid.VirtualRowCount = value;
		}

		/// <summary>
		/// When no SymbolSelection is selected, the price falls back to one decimal place, e.g.
		/// 101.25m becomes "101.3".
		/// </summary>
		private string FormatPrice(decimal d)
		{
			if(ShowOffersCheck.Checked)
				return d.ToString("", CultureInfo.InvariantCulture);

			object m = m_symbolSelection.Value;
			if(m as SymbolSelection == null) 
				return d.ToString("F1", CultureInfo.InvariantCulture);
			
			return ((SymbolSelection)m).GetHTMLPriceString((double)d);
		}

		internal virtual void ApplyLabelStyle(Label ctrl, double cellValue, bool isCurrency, DataFeed.CtlBaseBook.BookHighlightStatus highlightStatus, bool highlightColors, bool usePriceFormat)
		{
			if(ctrl == null) return;

			ctrl.SuspendLayout();
			// The Tag keeps the raw number even when the method returns early because there is no
			// parent panel.
			ctrl.Tag = cellValue;

			Panel pnl = ctrl.Parent as Panel;
			if(pnl == null)
				return;

			string text = string.Empty;
			if(isCurrency)
			{
				string currency = "";
				// The currency table symbol replaces the instrument's currency text only when the
				// ID is found with a non-null description.
				if(SymbolSelection != null)
				{
					currency = SymbolSelection.Currency;

					CurrencyDescription description;
					if(Connection.currencies.TryGetValue(SymbolSelection.CurrencyID, out description) && description != null)
						currency = description.Symbol;
				}

				text = InstrumentMapper.FormatCurrency(cellValue, currency, '\u034E', '\u0338').Trim();
			}
			else if(usePriceFormat && !string.IsNullOrEmpty(m_priceFormat))
			{
				string plainText = cellValue.ToString().Trim();
				string formattedText = cellValue.ToString(m_priceFormat).Trim();
				// The shorter string wins, and a tie keeps the plain text, e.g. 1.5 with "F2"
				// gives "1.50", so "1.5" is shown.
				text = plainText.Length > formattedText.Length ? formattedText : plainText;
			}
			else
			{
				text = cellValue.ToString().Trim();
			}

			// Color mode paints the highlight on the parent panel and makes the label transparent;
			// otherwise the highlight only changes the text color.
			if(highlightColors)
			{
				switch(highlightStatus)
				{
					case DataFeed.CtlBaseBook.BookHighlightStatus.Deteriorated:
						pnl.BackColor = Color.FromArgb(192, 0, 0);
						ctrl.BackColor = Color.Transparent;
						break;
					case DataFeed.CtlBaseBook.BookHighlightStatus.Changed:
						pnl.BackColor = Color.FromArgb(0, 192, 0);
						ctrl.BackColor = Color.Transparent;
						break;
					default:
						pnl.BackColor = Color.Transparent;
						ctrl.BackColor = panelEx1.Style.BackColor2.Color;
						break;
				}

				ctrl.Text = text;
			}
			else
			{
				if(highlightStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Deteriorated)
					ctrl.ForeColor = Color.FromArgb(192, 0, 0);
				else if(highlightStatus == DataFeed.CtlBaseBook.BookHighlightStatus.Changed)
					ctrl.ForeColor = Color.FromArgb(0, 192, 0);
				else
					ctrl.ForeColor = panelEx1.Style.ForeColor.Color;

				ctrl.Text = text;
			}

			// Text over 10 characters shrinks in 0.5-point steps until it fits the label width.
			// The loop stops after a size below 5 is reached, so from 9 points the worst case ends
			// at 4.5.
			if(text.Length > 10)
			{
				float fontSize = m_defaultLabelFont.Size;
				while(true)
				{
					using(Font font = new Font("", fontSize, FontStyle.Regular, GraphicsUnit.Point, (byte)0))
					{
						if(TextRenderer.MeasureText(text, font).Width < ctrl.ClientSize.Width)
							break;

						fontSize -= 0.5f;
						if(fontSize < 5f)
							break;
					}
				}

				// If no shrinking happened, the shared default font is reused.
				if(Math.Abs(fontSize - m_defaultLabelFont.Size) < float.Epsilon)
					ctrl.Font = m_defaultLabelFont;
				else
					ctrl.Font = new Font("", fontSize, FontStyle.Regular);
			}
			else
			{
				ctrl.Font = m_defaultLabelFont;
			}

			ctrl.ResumeLayout();
		}
	}
}
