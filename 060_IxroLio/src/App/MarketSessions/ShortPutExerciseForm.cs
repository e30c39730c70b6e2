/*
 * Fills a dialog from an Option and hands back a signed amount. The constructor shows the option's
 * name and preloads the numeric input with the absolute settlement price, which also becomes the
 * input's ceiling. Only when the option has a Symbol are the lower bound and step set and OK
 * enabled. NegatedValue reads the input after the dialog closes.
 */
namespace App.MarketSessions
{
    using System;

    using galdaLio;

    internal sealed partial class ShortPutExerciseForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        public ShortPutExerciseForm(Option o)
        {
            InitializeComponent();

            // Defaults are set first, so a null option leaves the label blank and OK disabled.
            label_quantity.Text = string.Empty;
            BTN_ok.Enabled = false;

            if (o == null) return;

            label_quantity.Text = o.Name;
            // Example: a settlement of -42.5 gives a value of 42.5 and a maximum of 42.5, so the
            // user can only lower it.
            DND_Underlying.Value = Math.Abs(o.Symbol_TheorUPriceSettlement);
            DND_Underlying.MaxValue = DND_Underlying.Value;

            if (o.Symbol != null)
            {
                // The block size is both the floor and the up/down step.
                DND_Underlying.MinValue = o.Symbol.OrdersQuantityBlockSize;
                DND_Underlying.Increment = DND_Underlying.MinValue;

                BTN_ok.Enabled = true;
            }
        }

        public double NegatedValue()
        {
            // Example: an input of 42.5 returns -42.5.
            return -DND_Underlying.Value;
        }

        /// <summary>
        /// Holds control references only and has no behaviour of its own.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel TablePanel;
            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;
            internal DevComponents.DotNetBar.ButtonX CloseButton;
            internal beeUI.beeDoubleInput AmountInput;
            internal DevComponents.Editors.IntegerInput QuantityInput;

            internal LayoutControls()
            {
            }
        }

        /// <summary>
        /// Like LayoutControls, this is a set of fields with an empty constructor.
        /// </summary>
        internal sealed class DetailControls
        {
            internal Option SelectedOption;
            internal beeUI.beeTableLayoutPanel DetailTable;
            internal System.Windows.Forms.Label StrikeLabel;
            internal System.Windows.Forms.Label PremiumLabel;
            internal System.Windows.Forms.Label VolumeLabel;
            internal System.Windows.Forms.Label DateLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label TypeLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx UnderlyingBox;
            internal DevComponents.DotNetBar.ColorPickerButton ColorButton;
            internal beeUI.beeDoubleInput PriceInput;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ExpiryBox;

            internal DetailControls()
            {
            }
        }
    }
}
