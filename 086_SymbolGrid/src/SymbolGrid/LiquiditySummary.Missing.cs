using System;
using System.Text;
using System.Windows.Forms;
using DataFeed;

namespace SymbolGrid
{
    internal sealed partial class LiquiditySummary
    {
        // Proxy wrapper its callers use and no file holds (the trailing arguments are obfuscation and are ignored).
        internal static string ReadText<T>(T encoding, byte[] data, int index, int count, int key1, int key2) where T : Encoding
            => encoding.GetString(data, index, count);

        /// <summary>
        /// The order entry panel's controls and state, which its designer creates and its code reads;
        /// no file declares the holder: written from those uses.
        /// </summary>
        internal sealed class LiquidityFormControls
        {
            internal Label TitleLabel;
            internal Label PriceLabel;
            internal Label QuantityLabel;
            internal Label TotalLabel;
            internal Label NoteLabel;
            internal beeUI.beeDoubleInput BidInput;
            internal beeUI.beeDoubleInput AskInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SideCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TypeCombo;
            internal DevComponents.DotNetBar.ButtonX SubmitButton;
            internal DevComponents.DotNetBar.Controls.TextBoxX CommentBox;
            internal EventHandler ChangeHandler;
            internal SymbolSelection SymbolSelection;
        }
    }
}
