/*
 * Exposes the control's settings as properties that are set from code only, hidden from the
 * designer, and that read and write through the shared simulationState object and the child
 * inputs. Most numeric setters silently ignore NaN, infinite, zero or negative values and keep the
 * previous value, while the two break-even setters treat such values as "unset". The selected
 * index of ResultComboBox decides whether StdDevInput currently belongs to StandardDeviation or to
 * HistoricalVolatility. Dispose releases the cancellation source and callbacks, and WndProc turns
 * three custom message numbers into progress updates, a simulation run or form initialisation on
 * the control's thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroLio.Tools
{
        public partial class ctlMontecarlo : UserControl
        {
                /// <summary>
                /// Hidden from both serialization and the property grid, so the value is never
                /// written into designer code and is only set at run time.
                /// </summary>
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public int DecimalDigits
                {
                        // Returns the stored count as is, even when it is zero or negative and the
                        // format is therefore empty.
                        get { return simulationState.ColumnCount; }
                        set
                        {
                                var format = "";
                                // The count is stored before the format is built, so the getter
                                // reflects it even when no format is produced.
                                simulationState.ColumnCount = value;
                                // Zero or a negative count leaves the format empty. A count of 2
                                // gives "0.##", which shows at most two decimals and always at
                                // least one digit.
                                if (simulationState.ColumnCount > 0)
                                        format = string.Concat(format, "0.", new string('#', simulationState.ColumnCount));
                                // The same format string, empty included, goes to all three
                                // inputs, so they always show the same number of decimals.
                                simulationState.StrikeInput.DisplayFormat = format;
                                DownsideBepInput.DisplayFormat = format;
                                simulationState.VolatilityInput.DisplayFormat = format;
                        }
                }

                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public double InitialPrice
                {
                        get { return simulationState.StrikeInput.Value; }
                        set
                        {
                                // Invalid input is dropped without an exception and the current
                                // value stays in place.
                                if (double.IsNaN(value) || double.IsInfinity(value))
                                        return;
                                // Because double.Epsilon is the smallest positive double, this
                                // rejects only zero and negatives: 0.5 is accepted, while 0 and -1
                                // are ignored.
                                if (value < double.Epsilon)
                                        return;
                                simulationState.StrikeInput.Value = value;
                        }
                }

                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public double StandardDeviation
                {
                        get
                        {
                                // With index 0 StdDevInput holds the standard deviation; any other
                                // selection makes the getter return simulationState.MaximumValue
                                // instead.
                                if (simulationState.ResultComboBox.SelectedIndex != 0)
                                        return simulationState.MaximumValue;
                                else
                                        return StdDevInput.Value;
                        }
                        set
                        {
                                if (double.IsNaN(value) || double.IsInfinity(value))
                                        return;
                                if (value < double.Epsilon)
                                        return;
                                // With a non-zero selection StdDevInput holds the historical
                                // volatility, so the write is skipped to avoid overwriting that
                                // value.
                                if (simulationState.ResultComboBox.SelectedIndex != 0)
                                        return;
                                StdDevInput.Value = value;
                        }
                }

                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public double HistoricalVolatility
                {
                        get
                        {
                                // This mirrors StandardDeviation: only a non-zero selection makes
                                // StdDevInput hold this value, and index 0 returns Volatility.
                                if (simulationState.ResultComboBox.SelectedIndex == 0)
                                        return Volatility;
                                else
                                        return StdDevInput.Value;
                        }
                        set
                        {
                                if (double.IsNaN(value) || double.IsInfinity(value))
                                        return;
                                if (value < double.Epsilon)
                                        return;
                                // At index 0 the shared input belongs to StandardDeviation, so
                                // this write is ignored.
                                if (simulationState.ResultComboBox.SelectedIndex == 0)
                                        return;
                                StdDevInput.Value = value;
                        }
                }

                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public bool UseHistoricalVolatility
                {
                        get
                        {
                                // Any index other than 0 counts as true, although the setter only
                                // ever writes 0 or 1.
                                return simulationState.ResultComboBox.SelectedIndex != 0;
                        }
                        set
                        {
                                // Changing the selection switches which of StandardDeviation and
                                // HistoricalVolatility the shared input serves and which setter
                                // takes effect.
                                simulationState.ResultComboBox.SelectedIndex = value ? 1 : 0;
                        }
                }

                [Browsable(false)]
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                public double DownsideBEP
                {
                        get
                        {
                                // NaN signals "not set": the stored value is reported only while
                                // the lock is checked.
                                if (DownsideBepInput.LockUpdateChecked)
                                        return DownsideBepInput.Value;
                                else
                                        return double.NaN;
                        }
                        set
                        {
                                // An invalid or non-positive value clears the lock so the getter
                                // returns NaN, and the stored value is left unchanged.
                                if (double.IsNaN(value) || double.IsInfinity(value) || value < double.Epsilon)
                                {
                                        DownsideBepInput.LockUpdateChecked = false;
                                        return;
                                }
                                // The lock is turned on first, so the value is reported by the
                                // getter as soon as it is written.
                                DownsideBepInput.LockUpdateChecked = true;
                                DownsideBepInput.Value = value;
                        }
                }

                [Browsable(false)]
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                public double UpsideBEP
                {
                        get
                        {
                                // Same rule as DownsideBEP, using VolatilityInput's lock and
                                // value.
                                if (simulationState.VolatilityInput.LockUpdateChecked)
                                        return simulationState.VolatilityInput.Value;
                                else
                                        return double.NaN;
                        }
                        set
                        {
                                // Clearing the lock rather than storing the bad value is how
                                // callers remove an upside break-even.
                                if (double.IsNaN(value) || double.IsInfinity(value) || value < double.Epsilon)
                                {
                                        simulationState.VolatilityInput.LockUpdateChecked = false;
                                        return;
                                }
                                simulationState.VolatilityInput.LockUpdateChecked = true;
                                simulationState.VolatilityInput.Value = value;
                        }
                }

                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public double Trend
                {
                        // The slider holds the trend as an integer scaled by 1000, so a slider
                        // value of 250 reads as 0.25.
                        get { return volatilitySlider.Value / 1000.0; }
                        set
                        {
                                int num = 0;
                                // Math.Round rounds to the nearest thousandth, with midpoints
                                // going to even, so 0.1234 becomes 123. The clamps below then pull
                                // anything outside the slider's range to its minimum or maximum
                                // instead of assigning it.
                                num = (int)Math.Round(value * 1000.0);
                                num = Math.Max(num, volatilitySlider.Minimum);
                                num = Math.Min(num, volatilitySlider.Maximum);
                                volatilitySlider.Value = num;
                        }
                }

                protected override void Dispose(bool disposing)
                {
                        // Managed members are released only on an explicit Dispose, not when
                        // called from a finalizer.
                        if (disposing)
                        {
                                if (components != null)
                                {
                                        components.Dispose();
                                        components = null;
                                }
                                // Nulling after disposal means a second Dispose call skips it.
                                if (simulationState.CancelSource != null)
                                {
                                        simulationState.CancelSource.Dispose();
                                        simulationState.CancelSource = null;
                                }
                                // Dropping the callback and simulator references lets them be
                                // collected along with the control.
                                simulationState.ProgressCallback = null;
                                simulator = null;
                        }
                        // The base class always runs its own cleanup, whichever branch was taken.
                        base.Dispose(disposing);
                }

                protected override void WndProc(ref Message m)
                {
                        // Each custom number handled here returns without calling the base, so
                        // default processing never sees these messages. Because WndProc runs on
                        // the control's thread, another thread can post them to update the UI
                        // safely.
                        switch (m.Msg)
                        {
                                case 1025:
                                        // The maximum comes from WParam and the current position
                                        // from LParam, and Maximum is assigned first so Value is
                                        // set against the new upper bound.
                                        simulationState.ProgressBar.Maximum = m.WParam.ToInt32();
                                        simulationState.ProgressBar.Value = m.LParam.ToInt32();
                                        return;
                                case 1026:
                                        // This starts the run as if an event fired, passing a null
                                        // sender and empty arguments.
                                        RunSimulation(null, EventArgs.Empty);
                                        return;
                                case 1027:
                                        InitializeForm();
                                        return;
                                default:
                                        // All other messages fall through to normal window
                                        // processing.
                                        base.WndProc(ref m);
                                        break;
                        }
                }
        }
}
