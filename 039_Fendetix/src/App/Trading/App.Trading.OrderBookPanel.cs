/*
 * Restyles the close button when the theme selection changes. It picks metro color parameters
 * depending on whether GetButtonChecked reports true for CloseButton, derives a background from
 * them, sets black or white text by the background's luminance, and repaints at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        private void ThemeSelectionChanged(object sender, EventArgs e)
        {
            MetroColorGeneratorParameters colorParameters;

            ControlEventBinder.ႰႰ<Control>(LowerBoundInput, ProgressForm.GetButtonChecked(CloseButton, 821, 890), 741, 747);
            ControlEventBinder.ႰႰ<Control>(MaxQuantityInput, ProgressForm.GetButtonChecked(CloseButton, 914, 989), 394, 388);
            Fendetix.Resources.beeBook.ႳႳ(CloseButton, eButtonColor.Flat, 'ɟ', 'ɕ');
            if (ProgressForm.GetButtonChecked(CloseButton, 433, 510))
            {
                colorParameters = ControlEventBinder.Ⴓ(380, 344);
                // In the checked case the background is the inverse of the generated base color,
                // not the base color itself.
                CloseButton.BackColor = colorParameters.BaseColor.Inverse();
            }
            else
            {
                colorParameters = ControlEventBinder.Ⴓ(763, 735);
                ControlEventBinder.ႣႤ<Control>(CloseButton, EmbeddedAssemblyResolver.ResourceAssemblyLoader.GetBaseColor(ref colorParameters, 137, '·'), 'Ο', 921);
            }
            // A background luminance above 127 (for example 200) gets black text, and 127 or below
            // gets white, so the text stays readable on either background.
            CloseButton.ForeColor = CloseButton.BackColor.Luminance() > 127 ? Color.Black : Color.White;
            CloseButton.TextColor = CloseButton.ForeColor;
            // Invalidate marks the button for repainting and Update paints it immediately, so the
            // new colors show without waiting for the message loop.
            CloseButton.Invalidate();
            CloseButton.Update();
        }
    }
}
