/*
 * Formats numeric labels and headers of the book control with currency text and highlight colors,
 * and posts window messages for tick lists. FormatLabel and FormatHeader share one pattern: store
 * the raw number in the control's Tag, build the display text from it, color the control or its
 * parent panel by the highlight status, then set the text between SuspendLayout and ResumeLayout.
 * FormatLabel also shrinks the font until text longer than ten characters fits the label width.
 * RefreshTicks and NotifyTicks post a message to WindowHandle; RefreshTicks also invalidates the
 * grid rendering.
 */
using calneVo;
using beeBook;
using beeSettings;
using DataFeed;
using Fendetix;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static DataFeed.CtlBaseBook;

namespace App.Trading
{      
    internal sealed partial class FendetixBookControl : CtlBaseBook
    {
        internal void FormatLabel(Label v, double @as, BookHighlightStatus by, bool @do)
        {
            SymbolOrder order = OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 874, 814) as SymbolOrder;
            if (!(order is SymbolOrder))
            {
                return;
            }
            if (v == null)
            {
                return;
            }
            v.SuspendLayout();
            // The unformatted number stays in Tag so callers can read it back without parsing the
            // text.
            v.Tag = @as;

            Panel ib = v.Parent as Panel;

			string text = string.Empty;
			string symbol = LoginPanel.DecodeResourceString(285622590, typeof(Fendetix.FendetixGetSupportedIndexesResponse), 5);
			// Null-conditional access covers an order with no Details or Instrument; the fallback
			// then supplies the currency text.
			string baseCurrency = order.Details?.Instrument?.BaseCurrency;
			if (string.IsNullOrEmpty(baseCurrency))
			{
				baseCurrency = ControlHelper.DecodeText(1, '\u0017', 544008822);
			}
			baseCurrency = StringResolver.ToUpperText<string>(HistoryParametersControl.NormalizeString<string>(baseCurrency, 227, 149), 387, 399);
			// A KeyValuePair is a struct, so when no currency matches, FirstOrDefault gives a pair
			// whose Value is null and the default symbol is kept. The match uses Contains, not
			// equality, so the first currency whose symbol includes the base text wins.
			KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> keyValuePair = SymbolManagerConnector.Connection.currencies.FirstOrDefault(x => x.Value.Symbol.Contains(baseCurrency));
			if (keyValuePair.Value != null)
			{
				symbol = keyValuePair.Value.Symbol;
			}
			text = HistoryParametersControl.NormalizeString<string>(Fendetix.Resources.Fendetix.FormatCurrency<string>(@as, symbol, '\u0219', 627), 516, 626);

            // Panel coloring needs both the flag and a Panel parent; if the parent is any other
            // control, the label-only branch below runs even when @do is true.
            if (@do && ib is Panel)
            {
                switch (by)
                {
                    case BookHighlightStatus.Negative:
                        ScopeMarkerAttribute.SetControlColors<Control>(ib, Color.FromArgb(192, 0, 0), 931, 896);
                        ScopeMarkerAttribute.SetControlColors<Control>(v, LoginPanel.PickStatusColor(707, 645), 679, 643);
                        break;
                    case BookHighlightStatus.Positive:
                        ScopeMarkerAttribute.SetControlColors<Control>(ib, Color.FromArgb(0, 192, 0), 94, 125);
                        ScopeMarkerAttribute.SetControlColors<Control>(v, LoginPanel.PickStatusColor(875, 813), 461, 489);
                        break;
                    default:
                        ScopeMarkerAttribute.SetControlColors<Control>(ib, Color.Transparent, 739, 704);
                        ScopeMarkerAttribute.SetControlColors<Control>(v, SymbolMapper2.GetColor<DevComponents.DotNetBar.ColorEx>(SymbolMapper2.GetBackColor<DevComponents.DotNetBar.ItemStyle>(Fendetix.Resources.Fendetix.GetItemStyle<DevComponents.DotNetBar.PanelEx>(ContentPanel, 677, 693), 837, '\u033B'), 298, '\u0168'), 730, 766);
                        break;
                }
                v.Text = (text);
            }
            else
            {
                // Only the label is recolored here; the parent panel keeps its current color.
                if (by == BookHighlightStatus.Negative)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(v, Color.FromArgb(192, 0, 0), 593, 629);
                }
                else if (by == BookHighlightStatus.Positive)
                {
                    ScopeMarkerAttribute.SetControlColors<Control>(v, Color.FromArgb(0, 192, 0), 80, 116);
                }
                else
                {
                    v.ForeColor = ContentPanel.Style.ForeColor.Color;
                }
                v.Text = (text);
            }

            // Text of ten characters or fewer always uses the shared default font.
            if (text.Length > 10)
            {
                float size = DataFeed.CtlBaseBook.m_defaultLabelFont.Size;
                // The size drops in 0.5 point steps until the measured width is below the client
                // width or the size falls under 5. Example: default 9, text too wide at 9 and 8.5,
                // fits at 8, so the label gets an 8 point font. If it still does not fit at 5, the
                // size becomes 4.5 and the loop stops there.
                while (true)
                {
                    // Each trial font is disposed at the end of its iteration; only the final size
                    // is used to build the label's font.
                    using (Font font = new Font(ControlHelper.DecodeString(13, 4, null, 706864072), size, FontStyle.Regular, GraphicsUnit.Point, 0))
                    {
                        if (TextRenderer.MeasureText(text, font).Width < v.ClientSize.Width)
                        {
                            break;
                        }
                        size -= 0.5f;
                        if (size < 5f)
                        {
                            break;
                        }
                    }
                }
                // An unchanged size reuses the shared default font instead of creating an equal
                // new one.
                if (Math.Abs(size - DataFeed.CtlBaseBook.m_defaultLabelFont.Size) < float.Epsilon)
                {
                    v.Font = DataFeed.CtlBaseBook.m_defaultLabelFont;
                }
                else
                {
                    v.Font = new Font(ControlHelper.DecodeString(11, 6, null, 706864074), size, FontStyle.Regular);
                }
            }
            else
            {
                v.Font = DataFeed.CtlBaseBook.m_defaultLabelFont;
            }
            v.ResumeLayout();
        }

        internal void FormatHeader(DevComponents.DotNetBar.LabelX v, double @as, bool by, BookHighlightStatus @do, bool ia, bool ib)
		{
			if (!(v == null))
			{
				v.SuspendLayout();
				v.Tag = @as;
				string text = string.Empty;
				SymbolSelection selection = OrderAmountRequest.GetBookSymbol<CtlBaseBook>(this, 850, 790);
				if (by)
				{
					string symbol = LoginPanel.DecodeResourceString(285622588, typeof(Fendetix.SessionTestConnectionResult), 7);
					// The currency symbol and quantity currency are read only when this check on
					// the selection passes; otherwise the default symbol is used.
					if (ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, 697, '\u02D6'))
					{
						symbol = LoginPanel.GetCurrencySymbol<SymbolSelection>(selection, 479, 500);
						int currencyId = TradingSessionSelection.GetOrdersQuantityCurrencyId<SymbolSelection>(selection, 758, '\u02DC');
						// A currency id missing from the dictionary leaves the default or
						// selection symbol in place.
						if (!SymbolManagerConnector.Connection.currencies.TryGetValue(currencyId, out var value))
						{
							value = null;
						}
						if (value != null)
						{
							symbol = value.Symbol;
						}
					}
					text = HistoryParametersControl.NormalizeString<string>(Fendetix.Resources.Fendetix.FormatCurrency<string>(@as, symbol, '\u0154', 318), 152, 238);
				}
				else if (ib && ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(selection, null, 285, '\u0172'))
				{
					text = OptionChainForm.GetPriceHtml<SymbolSelection>(selection, @as, '\u00E3', '\u008E');
				}
				else if (ib)
				{
					if (string.IsNullOrEmpty(Caption))
					{
						text = HistoryParametersControl.NormalizeString<string>(@as.ToString(), 973, 955);
					}
					else
					{
						string plainText = HistoryParametersControl.NormalizeString<string>(@as.ToString(), 766, 648);
						string captionText = HistoryParametersControl.NormalizeString<string>(SymbolMapper2.FormatValue<string>(ref @as, Caption, 1016, 969), 566, 576);
						// The longer of the two strings is kept; when both have the same length,
						// the caption-formatted one wins. Example: lengths 4 and 6 keep the
						// 6-character caption text.
						text = plainText.Length > captionText.Length ? plainText : captionText;
						text = LoginPanel.FormatString<object, string>(LoginPanel.DecodeResourceString(285622599, typeof(FendetixSocketClient.ErrorResponseScanner), 0), text, '\u00B0', 208);
					}
				}
				else
				{
					text = HistoryParametersControl.NormalizeString<string>(@as.ToString(), 1018, 908);
				}

				Panel panel = v.Parent as Panel;
				// When the parent is not a Panel, the method returns before Text is assigned, so
				// the label keeps its old text while Tag already holds the new value.
				if (!(panel is Panel))
				{
					return;
				}
				// With ia set, the panel takes the red or green background and the text turns
				// white for contrast; neutral status clears the panel to transparent.
				if (ia)
				{
					switch (@do)
					{
						case BookHighlightStatus.Negative:
							panel.BackColor = Color.FromArgb(192, 0, 0);
							v.ForeColor = Color.White;
							break;
						case BookHighlightStatus.Positive:
							panel.BackColor = Color.FromArgb(0, 192, 0);
							v.ForeColor = Color.White;
							break;
						default:
							panel.BackColor = Color.Transparent;
							v.ForeColor = ContentPanel.Style.ForeColor.Color;
							break;
					}
					v.Text = text;
				}
				else
				{
					if (@do == BookHighlightStatus.Negative)
					{
						v.ForeColor = Color.FromArgb(192, 0, 0);
					}
					else if (@do == BookHighlightStatus.Positive)
					{
						v.ForeColor = Color.FromArgb(0, 192, 0);
					}
					else
					{
						v.ForeColor = ContentPanel.Style.ForeColor.Color;
					}
					v.Text = text;
				}
				v.ResumeLayout();
			}
		}

        /// <summary>
        /// The tick list is not read; the method redraws the grid and posts message 1036.
        /// </summary>
        protected void RefreshTicks(List<Tick> v)
        {
            OrderGrid.PrimaryGrid.InvalidateRender();
            beeUI.UIExtensions.PostMessage(WindowHandle, 1036u, IntPtr.Zero, IntPtr.Zero);
        }

        private void NotifyTicks(List<Tick> v)
        {
            // A null list posts nothing; any other list, empty included, posts message 1037.
            if (v == null)
            {
                return;
            }
            beeUI.UIExtensions.PostMessage(WindowHandle, 1037u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
