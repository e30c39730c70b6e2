/*
 * Handles UI events for the order entry panel. It resizes the panel when the bracket section opens
 * or closes, keeps it inside its parent, and swaps the submit button colours on hover. The hover
 * colours come in pairs for buy or sell and bright or dark themes, and Initialize attaches one
 * pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace OrderFeed
{
    internal sealed partial class OrderEntryPanel
    {
        /// <summary>
        /// Collapsed height is 224 and expanded is 308, with the width fixed at 320.
        /// </summary>
        private void Templates_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if(!exbTemplates.Expanded)
            {
                Size = new Size(320, 224);
                return;
            }

            Size = new Size(320, 308);

            if(Parent != null)
            {
                // Measures how far the expanded panel overflows the parent's bottom edge, keeping
                // an 8-pixel margin. With a parent height of 500 and a Top of 250, the offset is
                // 500-250-308-8 = -66, so the panel moves up to 184.
                var offset = Parent.Height - Top - Height - 8;
                if(offset < 0)
                    Location = new Point(Left, Top + offset);
            }

            // The layout refresh is queued rather than run now, so it happens after the current
            // resize work is processed. This needs a window handle, which the constructor forces.
            BeginInvoke(new MethodInvoker(RefreshLayout));
        }

        /// <summary>
        /// Each quantity change, raised immediately per the constructor's trigger setting, resets
        /// the input's caret position.
        /// </summary>
        private void NumericInput_ValueChanged(object sender, EventArgs e) =>
            m_Controls.QuantityInput.ResetInputPosition();

        private void RefreshLayout() =>
            m_Controls.LayoutPanel.Refresh();

        /// <summary>
        /// Each Enter/Leave pair swaps between a light and a dark shade of the same hue, and the
        /// Leave colour matches the colour Initialize gives the button first.
        /// </summary>
        private void BuyButtonBright_MouseLeave(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.LightGreen;
            m_Submit.TextColor = Color.Black;
        }

        private void BuyButtonBright_MouseEnter(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.ForestGreen;
            m_Submit.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.ForestGreen;
            m_Submit.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.LightGreen;
            m_Submit.TextColor = Color.Black;
        }

        private void SellButtonBright_MouseEnter(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.LightCoral;
            m_Submit.TextColor = Color.Black;
        }

        private void SellButtonBright_MouseLeave(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.Maroon;
            m_Submit.TextColor = Color.White;
        }

        private void SellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.Firebrick;
            m_Submit.TextColor = Color.White;
        }

        private void SellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            m_Submit.BackColor = Color.Coral;
            m_Submit.TextColor = Color.Black;
        }
    }
}
