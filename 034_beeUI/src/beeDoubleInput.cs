/*
 * Extends the DevComponents DoubleInput so that its step size follows the precision of the current
 * value. The value-change logic runs on several triggers: the control's ValueChanged event, every
 * key release, and the SetDisplayFormat method. It clears DisplayFormat and, when enabled, sets
 * Increment to one unit of the value's last decimal place. Key presses of ',' or '.' become the
 * current culture's decimal separator and set a flag, so the next recompute skips the increment
 * update.
 */
using DevComponents.Editors;
using System;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Editors.Spinners;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel.DataAnnotations;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace beeUI
{
    public partial class beeDoubleInput : DoubleInput
    {
        

        /// <summary>
        /// Set when a decimal separator is typed; the next value-change pass clears it and returns
        /// before Increment is touched.
        /// </summary>
        bool mSettingDecimalValue;

        /// <summary>
        /// Holds the two auto-setting switches that the value-change logic reads.
        /// </summary>
        beeNumericUpDown.NumericInputHelper nudHelper;

        public bool AutoSetIncrement
        {
            get
            {
                return nudHelper.AutoSetIncrement;
            }
            set
            {
                // The recompute runs only when the switch is turned on; turning it off leaves the
                // current Increment as it is.
                nudHelper.AutoSetIncrement = value;

                if (value)
                {
                    SetDisplayFormat();
                }
            }
        }

        public bool AutoSetDisplayFormat
        {
            get
            {
                return nudHelper.AutoSetDisplayFormat;
            }
            set
            {
                nudHelper.AutoSetDisplayFormat = value;

                if (value)
                {
                    SetDisplayFormat();
                }
            }
        }
        public beeDoubleInput()
        {
            nudHelper = new beeNumericUpDown.NumericInputHelper();
            nudHelper.AutoSetDisplayFormat = true;

            BackgroundStyle.Class = "";
            BackgroundStyle.CornerType = eCornerType.Square;
            ButtonFreeText.Shortcut = eShortcut.F2;
            ShowUpDown = true;
            // Because the value is committed only when focus is lost, the KeyUp handler below
            // updates Increment while the user is typing.
            ValueChangeTrigger = eTriggerType.OnLostFocus;

            base.ValueChanged += beeDoubleInput_ValueChanged;
            base.ValueChanged += BeeDoubleInput_ValueChanged1;

            base.KeyPress += beeDoubleInput_KeyPress;
            base.KeyUp += BeeDoubleInput_KeyUp;
        }

        private void BeeDoubleInput_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key release reruns the increment calculation on the current base value.
            beeDoubleInput_ValueChanged(sender, EventArgs.Empty) ;
        }

        private void beeDoubleInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',')
            {
                // Either separator key yields the current culture's separator, so users can type
                // either one.
                e.KeyChar = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                mSettingDecimalValue = true;
            }
            else if (e.KeyChar == '.')
            {
                e.KeyChar = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                mSettingDecimalValue = true;
            }
        }

        void BeeDoubleInput_ValueChanged1(object sender, EventArgs e)
        {
            this.Refresh();
        }

        void beeDoubleInput_ValueChanged(object sender, EventArgs e)
        {
            // With AutoSetDisplayFormat off, DisplayFormat and Increment stay unchanged, and even
            // AutoSetIncrement has no effect.
            if (nudHelper.AutoSetDisplayFormat == false)
                return;

            this.DisplayFormat = "";

            if (mSettingDecimalValue)
            {
                mSettingDecimalValue = false;
                return;
            }

            if (nudHelper.AutoSetIncrement == false)
                return;

            // Example: a value of 3.25 gives "3.25", which splits into "3" and "25", so there are
            // 2 digits and Increment becomes 0.01; a value of 5 gives no fractional part, so
            // Increment becomes 1.
            var mNumberOfDecimalDigits = 0;
            // The invariant culture guarantees a '.' separator for the split, whatever the user's
            // locale.
            var value =  base.Value.ToString(CultureInfo.InvariantCulture);
            string[] valueComponents = value.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            if ( valueComponents.Length >1)
            {
                mNumberOfDecimalDigits = valueComponents[1].Length;
            }

            this.Increment = Math.Pow(10, -mNumberOfDecimalDigits);
        }

        public void SetDisplayFormat()
        {
            beeDoubleInput_ValueChanged(this, EventArgs.Empty);
        }

        internal sealed class CellImageState
        {
            internal GridCell Cell;
            internal Bitmap Image;
            internal bool Handled;
            internal bool Pending;

            internal CellImageState()
            {
            }
        }
    }
}
