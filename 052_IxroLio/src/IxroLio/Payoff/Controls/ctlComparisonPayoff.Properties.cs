/*
 * Exposes the comparison payoff control's display options and calculator dates as run-time
 * properties. They read and write menu item check states, fields on the shared exposure object,
 * chart titles and the calculator. Each legs toggle reads false, and can only be set to false,
 * while its gating menu item is unchecked; the Strategy2 to Strategy4 visibility setters also
 * clear their legs item when turned off. Date setters write to the calculator and then set
 * redrawSignal, if either exists. With no calculator, date reads give DateTime.MinValue. Hiding
 * the options panel resets four of those dates to DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Both attributes keep this and the following properties out of the designer's property
        /// grid and out of designer-generated initialization code, so their values are set only at
        /// run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy2Visible
        {
            get => copyMenuItem.Checked;
            set
            {
                copyMenuItem.Checked = value;
                // Turning the strategy off also unchecks exposure.ResetMenuItem, the item behind
                // Strategy2LegsVisible, so the legs item does not stay checked under a hidden
                // strategy; turning it on leaves that item as it was.
                if (!value) exposure.ResetMenuItem.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy3Visible
        {
            get => exposure.CopyMenuItem.Checked;
            set
            {
                exposure.CopyMenuItem.Checked = value;
                // Same pairing as Strategy2Visible: contextMenuItem backs Strategy3LegsVisible and
                // is cleared when this is set to false.
                if (!value)
                    contextMenuItem.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Strategy4Visible
        {
            get => exposure.PrintMenuItem.Checked;
            set
            {
                exposure.PrintMenuItem.Checked = value;
                // resetMenuItem backs Strategy4LegsVisible, so clearing strategy 4 clears its legs
                // too.
                if (!value) resetMenuItem.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Strategy1LegsVisible
        {
            // Reports the legs item only while exposure.ExportMenuItem is checked; for example,
            // with ExportMenuItem unchecked and exportMenuItem checked, this reads false.
            get => exposure.ExportMenuItem.Checked ? exportMenuItem.Checked : false;
            set
            {
                // Setting true while the gating item is unchecked stores false instead, so the
                // legs item cannot be switched on ahead of its gate.
                if (exposure.ExportMenuItem.Checked)
                    exportMenuItem.Checked = value;
                else
                    exportMenuItem.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy2LegsVisible
        {
            // Gated by copyMenuItem, the item Strategy2Visible drives, so this reads false
            // whenever strategy 2 is hidden.
            get => copyMenuItem.Checked ? exposure.ResetMenuItem.Checked : false;
            set
            {
                if (copyMenuItem.Checked)
                    exposure.ResetMenuItem.Checked = value;
                else
                    exposure.ResetMenuItem.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Strategy3LegsVisible
        {
            // Gated by exposure.CopyMenuItem, the item Strategy3Visible drives.
            get => exposure.CopyMenuItem.Checked ? contextMenuItem.Checked : false;
            set
            {
                if (exposure.CopyMenuItem.Checked)
                    contextMenuItem.Checked = value;
                else
                    contextMenuItem.Checked = false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Strategy4LegsVisible
        {
            // Gated by exposure.PrintMenuItem, the item Strategy4Visible drives.
            get => exposure.PrintMenuItem.Checked ? resetMenuItem.Checked : false;
            set
            {
                if (exposure.PrintMenuItem.Checked)
                    resetMenuItem.Checked = value;
                else
                    resetMenuItem.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AtNowVisible
        {
            // Writes straight through to the exposure object's menu item and sets no redraw
            // signal, unlike the date properties below.
            get => exposure.SaveMenuItem.Checked;
            set => exposure.SaveMenuItem.Checked = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StdDevVisible
        {
            // The value lives in exposure.IsBusy; like the other flag, number and colour
            // properties here, setting it only stores the value.
            get => exposure.IsBusy;
            set => exposure.IsBusy = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double StdDevDeviations
        {
            // Stored in the currentSpot field with no range check, so zero or negative values pass
            // through unchanged.
            get => currentSpot;
            set => currentSpot = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int StdDevDays
        {
            get => selectedIndex;
            set => selectedIndex = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color StdDevColor
        {
            get => lineColor;
            set => lineColor = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MontecarloVisible
        {
            get => montecarloVisibleValue;
            set => montecarloVisibleValue = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color MontecarloColor
        {
            get => accentColor;
            set => accentColor = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExcursionVisible
        {
            get => exposure.IsDirty;
            set => exposure.IsDirty = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ExcursionColor
        {
            get => excursionColorValue;
            set => excursionColorValue = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ExcursionDays
        {
            get => excursionDaysValue;
            set => excursionDaysValue = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PreferredExpiryDate
        {
            // With no calculator the getter yields DateTime.MinValue and the setter returns before
            // touching anything, so the value is dropped and no redraw is signalled.
            get => calculator?.Maturity ?? DateTime.MinValue;
            set
            {
                if (calculator == null) return;
                calculator.Maturity = value;
                // The signal is set only after the calculator holds the new date; a null
                // redrawSignal just skips the notification.
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PreferredExpiryDate1
        {
            // StartDate, like the EndDate, ValueDate and Delivery dates below, is reset to
            // DateTime.MinValue when OptionsPanelVisible is set to false, so this getter then
            // reads MinValue even with a calculator present.
            get => calculator?.StartDate ?? DateTime.MinValue;
            set
            {
                if (calculator == null) return;
                calculator.StartDate = value;
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PreferredExpiryDate2
        {
            get => calculator?.EndDate ?? DateTime.MinValue;
            set
            {
                if (calculator == null) return;
                calculator.EndDate = value;
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PreferredExpiryDate3
        {
            get => calculator?.ValueDate ?? DateTime.MinValue;
            set
            {
                if (calculator == null) return;
                calculator.ValueDate = value;
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime PreferredExpiryDate4
        {
            get => calculator?.Delivery ?? DateTime.MinValue;
            set
            {
                if (calculator == null) return;
                calculator.Delivery = value;
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime AtNowAnalysisDate
        {
            get => calculator?.ExpiryDate ?? DateTime.MinValue;
            set
            {
                // Unlike the PreferredExpiryDate setters, this one does not return early: with no
                // calculator the date is dropped but redrawSignal is still set.
                if (calculator != null) calculator.ExpiryDate = value;
                if (redrawSignal != null) redrawSignal.Set();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string ChartTitle
        {
            // Uses the chart's third title by fixed index, so the chart must have at least three
            // titles before this is read or written.
            get => payoffChart.Titles[2].Text;
            set => payoffChart.Titles[2].Text = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ImpliedVolatilitySurfacesTitle
        {
            get => captionText;
            set
            {
                // The raw value is kept even when empty, so the getter returns exactly what was
                // set, without the colon prefix added to the chart title.
                captionText = value;
                // Null or empty hides the fourth title rather than showing a bare colon.
                if (string.IsNullOrEmpty(value))
                {
                    payoffChart.Titles[3].Visible = false;
                    return;
                }
                // For example, "Surface A" displays as ":Surface A".
                payoffChart.Titles[3].Text = ":" + value;
                payoffChart.Titles[3].Visible = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool OptionsPanelVisible
        {
            get => controlsPanel.Visible;
            set
            {
                controlsPanel.Visible = value;
                // Hiding the panel resets StartDate, EndDate, ValueDate and Delivery to
                // DateTime.MinValue but leaves Maturity and ExpiryDate; showing it again does not
                // restore them, and no redraw is signalled here.
                if (!value && calculator != null)
                {
                    calculator.StartDate = DateTime.MinValue;
                    calculator.EndDate = DateTime.MinValue;
                    calculator.ValueDate = DateTime.MinValue;
                    calculator.Delivery = DateTime.MinValue;
                }
            }
        }
    }
}
