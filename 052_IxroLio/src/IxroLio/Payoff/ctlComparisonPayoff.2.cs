/*
 * Exposes the payoff comparison chart's display settings and analysis dates as code-only
 * properties; the Hidden and Browsable(false) attributes keep each of them out of the designer's
 * property grid and serialized form. Most are plain pass-throughs to fields on this class or on j.
 * The leg-visibility properties depend on a second check box, which must be checked first. The
 * analysis-date setters forward to ႷႠ, do nothing when ႷႠ is null, and then call Reset or Set on
 * j.ႷႠ.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Strategy3LegsVisible
        {
            // Reads as false whenever j.ႨႰ is unchecked, whatever ႠႣ holds, so a caller sees the
            // legs as visible only when both boxes are checked.
            get { return j.ႨႰ.Checked ? ႠႣ.Checked : false; }
            set
            {
                // While j.ႨႰ is unchecked, assigning true still leaves ႠႣ unchecked. Check j.ႨႰ
                // before setting this property if the value must stick.
                if (j.ႨႰ.Checked)
                    ႠႣ.Checked = value;
                else
                    ႠႣ.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Strategy4LegsVisible
        {
            // Same rule as Strategy3LegsVisible, but the gate is j.ႨႷ and the target is j.ႨႳ.
            get { return j.ႨႷ.Checked ? j.ႨႳ.Checked : false; }
            set
            {
                if (j.ႨႷ.Checked)
                    j.ႨႳ.Checked = value;
                else
                    j.ႨႳ.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool AtNowVisible
        {
            get { return j.ႨႨ.Checked; }
            set
            {
                j.ႨႨ.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool StdDevVisible
        {
            // Stored in a field only. Nothing here redraws the chart when it changes, and the same
            // holds for the StdDev, Montecarlo and Excursion fields below.
            get { return ႷႼ; }
            set
            {
                ႷႼ = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double StdDevDeviations
        {
            get { return ႤႣ; }
            set { ႤႣ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int StdDevDays
        {
            get { return ႤႳ; }
            set { ႤႳ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Color StdDevColor
        {
            get { return j.ႷႷ; }
            set { j.ႷႷ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool MontecarloVisible
        {
            get { return ႤႥ; }
            set { ႤႥ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Color MontecarloColor
        {
            get { return ႤႷ; }
            set { ႤႷ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ExcursionVisible
        {
            get { return ႤႤ; }
            set { ႤႤ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color ExcursionColor
        {
            get { return ႤႭ; }
            set { ႤႭ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ExcursionDays
        {
            get { return j.ႷႨ; }
            set { j.ႷႨ = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime PreferredAnalysisDate
        {
            // DateTime.MinValue stands for "no date" when ႷႠ is null. The sibling date properties
            // follow the same rule.
            get { return ႷႠ != null ? ႷႠ.ႭႼ() : DateTime.MinValue; }
            set
            {
                // A set while ႷႠ is null is silently dropped, and j.ႷႠ is not reset either.
                if (ႷႠ != null)
                {
                    ႷႠ.ႳႤ(value);

                    // j.ႷႠ.Reset is called only after ႷႠ has taken the new date, and only when
                    // j.ႷႠ exists.
                    if (j.ႷႠ != null)
                        j.ႷႠ.Reset();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime PreferredAnalysisDate1
        {
            get { return ႷႠ != null ? ႷႠ.ႳႤ() : DateTime.MinValue; }
            set
            {
                if (ႷႠ != null)
                {
                    // The setters for dates 1 to 4 (ႳႨ, ႳႼ, ႰႳ, ႰႣ) are the same calls that
                    // setIvSurfacesVisible uses to clear these dates.
                    ႷႠ.ႳႨ(value);

                    if (j.ႷႠ != null)
                        j.ႷႠ.Reset();
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime PreferredAnalysisDate2
        {
            get { return ႷႠ != null ? ႷႠ.ႳႰ() : DateTime.MinValue; }
            set
            {
                if (ႷႠ != null)
                {
                    ႷႠ.ႳႼ(value);

                    if (j.ႷႠ != null)
                        j.ႷႠ.Reset();
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime PreferredAnalysisDate3
        {
            get { return ႷႠ != null ? ႷႠ.ႳႷ() : DateTime.MinValue; }
            set
            {
                if (ႷႠ != null)
                {
                    ႷႠ.ႰႳ(value);

                    if (j.ႷႠ != null)
                        j.ႷႠ.Reset();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime PreferredAnalysisDate4
        {
            get { return ႷႠ != null ? ႷႠ.ႳႼ() : DateTime.MinValue; }
            set
            {
                if (ႷႠ != null)
                {
                    ႷႠ.ႰႣ(value);

                    if (j.ႷႠ != null)
                        j.ႷႠ.Reset();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime AtNowAnalysisDate
        {
            // Follows the same null rule as the preferred dates, but its setter ends differently.
            get { return ႷႠ != null ? ႷႠ.ႭႷ() : DateTime.MinValue; }
            set
            {
                if (ႷႠ != null)
                    ႷႠ.ႳႷ(value);

                // Unlike the preferred-date setters, this calls Set rather than Reset. The call
                // sits outside the ႷႠ null check, so it runs even when the date itself was not
                // stored.
                if (j.ႷႠ != null)
                    j.ႷႠ.Set();
            }
        }

        public event EventHandler OnChartSettingsChanged
        {
            // Subscribers are kept in the private delegate field ႤႠ. Any raising of this event has
            // to go through that field.
            add { ႤႠ += value; }
            remove { ႤႠ -= value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ChartTitle
        {
            // Title index 2 has to exist on the chart. A chart with fewer than three titles makes
            // both accessors throw.
            get { return j.ႷႼ.Titles[2].Text; }
            set { j.ႷႼ.Titles[2].Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ImpliedVolatilitySurfacesTitle
        {
            // Returns the raw value as stored, without ivPrefix, even though the displayed title
            // carries the prefix.
            get { return j.ႰႭ; }
            set
            {
                // The raw value is stored before the blank check, so an empty or whitespace value
                // is kept as well as hiding the title.
                j.ႰႭ = value;

                if (string.IsNullOrWhiteSpace(value))
                {
                    j.ႷႼ.Titles[3].Visible = false;
                    return;
                }

                // Example: for the value "X", title 3 shows ivPrefix followed by "X". Title index
                // 3 has to exist.
                j.ႷႼ.Titles[3].Text = ivPrefix + value;

                j.ႷႼ.Titles[3].Visible = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        internal bool setIvSurfacesVisible
        {
            get { return ႠႥ.Visible; }
            set
            {
                // Only hiding has side effects. Showing ႠႥ leaves the stored dates as they are.
                ႠႥ.Visible = value;

                if (!value && ႷႠ != null)
                {
                    // Hiding clears dates 1 to 4 to DateTime.MinValue. It leaves
                    // PreferredAnalysisDate alone and does not call j.ႷႠ.Reset, unlike the
                    // individual date setters.
                    ႷႠ.ႳႨ(DateTime.MinValue);
                    ႷႠ.ႳႼ(DateTime.MinValue);
                    ႷႠ.ႰႳ(DateTime.MinValue);
                    ႷႠ.ႰႣ(DateTime.MinValue);
                }
            }
        }
    }
}
