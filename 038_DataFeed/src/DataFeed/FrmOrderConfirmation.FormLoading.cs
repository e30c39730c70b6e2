/*
 * Provides the load and confirm handlers of the order confirmation form, plus small static
 * accessors over WinForms, DotNetBar and stream types. When the form loads it refreshes its
 * controls and then stops staying on top of other windows. Confirming marks the current
 * SecurityInfo order request as confirmed. Each static helper reads or sets one property, or reads
 * one value, of the argument it receives. The nested ButtonColorHandlers class recolors the owning
 * form's YesButton and switches its text between black and white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using System.Collections;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DataFeed
{
    public partial class FrmOrderConfirmation : MetroForm
    {
        private void FormLoaded(object sender, EventArgs e)
        {
            FrmCancelOrderConfirmation.RefreshControl<Control>(this, 120, 27);
            // Clearing TopMost after the refresh lets other windows cover the form once loading is
            // done.
            TopMost = false;
        }

		private void ConfirmOrder(object sender, EventArgs e)
		{
			OrderRequest orderReq = SecurityInfo.Request;
			// Confirming does nothing when no request is pending.
			if (orderReq != null)
			{
				SecurityInfo.Request.Confirmed = true;
			}
		}

        internal static bool ReadBool<T0>(T0 target, short key1, int key2) where T0 : ThreadSafeBool
        {
            return target.Value;
        }

        /// <summary>
        /// Stream.Length throws NotSupportedException on a stream that cannot seek.
        /// </summary>
        internal static long GetStreamLength<T0>(T0 stream, int key1, short key2) where T0 : Stream
        {
            return stream.Length;
        }

        /// <summary>
        /// Reads eight bytes and advances the reader, throwing EndOfStreamException if fewer bytes
        /// remain.
        /// </summary>
        internal static double ReadDoubleValue<T0>(T0 reader, short key1, char key2) where T0 : BinaryReader
        {
            return reader.ReadDouble();
        }

        internal static void SetDialogResult<T0>(T0 button, DialogResult result, char key1, char key2) where T0 : ButtonX
        {
            button.DialogResult = result;
        }

        internal static int GetHeight(ref Size size, int key1, int key2)
        {
            return size.Height;
        }

        internal static void SetAllowEdit<T0>(T0 column, bool allowEdit, short key1, short key2) where T0 : GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        internal static Color PickStatusColor(short selector, char key)
        {
            // The selector is XORed with the key and then offset by 98, so only results 0 to 3
            // pick a color. For example, selector 99 with key '\0' gives 99 - 98 = 1, which
            // returns SystemColors.Control. Any other result returns default(Color), the empty
            // color.
            switch ((selector ^ key) - 98)
            {
                case 0:
                    return Color.Navy;
                case 1:
                    return SystemColors.Control;
                case 2:
                    return Color.Red;
                case 3:
                    return Color.DarkGreen;
                default:
                    return default(Color);
            }
        }

        internal static GridColumn GetGridColumn<T0>(T0 cell, int key1, short key2) where T0 : GridCell
        {
            return cell.GridColumn;
        }

        internal static IEnumerable GetSelectedRows<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
        {
            // If SelectedRows is not enumerable, the as cast returns null instead of throwing.
            return panel.SelectedRows as IEnumerable;
        }

        internal static void AddMouseWheelHandler<T0, T1>(T1 control, T0 handler, int key1, short key2) where T1 : Control
        {
            // A handler that is not a MouseEventHandler becomes null through the as cast, and
            // adding null leaves the event unchanged.
            control.MouseWheel += handler as MouseEventHandler;
        }

        internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, short key1, short key2) where T0 : GridPanel
        {
            return panel.DefaultVisualStyles;
        }

        internal static Control GetParentControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            return control.Parent;
        }

        internal static void SetSingleLineColor<T0>(T0 label, Color color, char key1, short key2) where T0 : LabelX
        {
            label.SingleLineColor = color;
        }

        internal static void SetStartPosition<T0>(T0 form, FormStartPosition position, char key1, short key2) where T0 : Form
        {
            form.StartPosition = position;
        }

        internal static void SetMaximum<T0>(T0 progressBar, int maximum, int key1, short key2) where T0 : ProgressBarX
        {
            progressBar.Maximum = maximum;
        }

        internal sealed partial class ButtonColorHandlers
        {
            /// <summary>
            /// Must be set before any handler runs, because every handler reaches YesButton through
            /// it.
            /// </summary>
            public FrmOrderConfirmation Owner;

            internal void ApplyBlackText(object sender, EventArgs e)
            {
                // Colors the button with a value from GetStatusColor before setting the text
                // color, so both the fill and the text change in one call.
                OpenInterestByStrike.ChartDataItem.ApplyColor<Control>(Owner.YesButton, FrmSymbolsCreation.GetStatusColor('\u01B2', 471), 241, 205);
                Owner.YesButton.TextColor = Color.Black;
            }

            internal void ApplyWhiteText(object sender, EventArgs e)
            {
                OpenInterestByStrike.ChartDataItem.ApplyColor<Control>(Owner.YesButton, FrmSymbolsCreation.GetStatusColor('\u035A', 825), 527, 563);
                Owner.YesButton.TextColor = Color.White;
            }

            /// <summary>
            /// Takes the same two steps as ApplyWhiteText and differs only in the arguments passed
            /// to GetStatusColor and ApplyColor.
            /// </summary>
            internal void ApplyWhiteTextDelayed(object sender, EventArgs e)
            {
                OpenInterestByStrike.ChartDataItem.ApplyColor<Control>(Owner.YesButton, FrmSymbolsCreation.GetStatusColor('~', 29), 953, 901);
                Owner.YesButton.TextColor = Color.White;
            }

            /// <summary>
            /// Mirrors ApplyBlackText with different color arguments and ends with black text.
            /// </summary>
            internal void ApplyBlackTextDelayed(object sender, EventArgs e)
            {
                OpenInterestByStrike.ChartDataItem.ApplyColor<Control>(Owner.YesButton, FrmSymbolsCreation.GetStatusColor('5', 80), 966, 1018);
                Owner.YesButton.TextColor = Color.Black;
            }
        }
    }
}
