/*
 * Builds custom X-axis labels for a date-based chart: quarter labels ("1Q" to "4Q") in row 1 and,
 * when CreateYear is set, year labels in row 2. The dates are sorted and walked once. The previous
 * point, the start of the current year span and the start of the current quarter span are carried
 * between iterations. A quarter label is added when a point falls in the quarter's final month or
 * when the year rolls over, and any span still open after the loop is closed at the end. Every
 * range is padded by 10 days on each side, since OADate values count days, and labels are appended
 * to axisX.CustomLabels without clearing existing ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer;
public partial class Tools
{
    public static void Create_Axis_QuarterAndYears(List<DateTime> points, Axis axisX, bool CreateYear)
    {
        if (points is null || points.Count == 0)
            return;
        // OrderBy returns a new list, so the caller's list keeps its order; the walk below relies
        // on ascending dates to detect month and year rollover.
        points = points.OrderBy(p => p).ToList();

        DateTime last = DateTime.MinValue;
        int LastMonth = 0;
        int LastYear = 0;
        DateTime yearStart = DateTime.MinValue;
        // Start of the quarter span that the next quarter label will cover; it moves only when a
        // point leaves its quarter or starts a new year.
        DateTime lastPeriod = DateTime.MinValue;
        // True once the current quarter span has been labelled, so that neither the year rollover
        // nor the trailing switch labels it again.
        bool QuarterClosed = false;
        // True only when the latest point started a new year; the final year label after the loop
        // depends on it.
        bool YearChanged = false;
        for (int i = 0, loopTo = points.Count - 1; i <= loopTo; i++)
        {
            DateTime CurrentValue = points[i];
            int currentMonth = CurrentValue.Month;
            int currentYear = CurrentValue.Year;

            // The first point only seeds the state, with MinValue serving as the "no previous
            // point" marker.
            if (last == DateTime.MinValue)
            {
                last = CurrentValue;
                LastMonth = currentMonth;
                LastYear = currentYear;
                lastPeriod = CurrentValue;
                yearStart = CurrentValue;

                // A first point already in a quarter's last month gets a label spanning just
                // itself ±10 days.
                switch (LastMonth)
                {
                    case 3:
                        axisX.CustomLabels.Add(last.ToOADate() - 10d, last.ToOADate() + 10d, "1Q", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 6:
                        axisX.CustomLabels.Add(last.ToOADate() - 10d, last.ToOADate() + 10d, "2Q", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 9:
                        axisX.CustomLabels.Add(last.ToOADate() - 10d, last.ToOADate() + 10d, "3Q", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 12:
                        axisX.CustomLabels.Add(last.ToOADate() - 10d, last.ToOADate() + 10d, "4Q", 1, LabelMarkStyle.LineSideMark);
                        break;
                }

                continue;
            }

            // On a year rollover, the previous year's label spans from its first point to the last
            // point before the rollover. Unless the open quarter span was already labelled, it is
            // closed with a "4Q" label.
            if (currentYear != LastYear)
            {
                if (CreateYear)
                {
                    axisX.CustomLabels.Add(yearStart.ToOADate() - 10d, last.ToOADate() + 10d, yearStart.Year.ToString(), 2, LabelMarkStyle.LineSideMark);
                }

                yearStart = CurrentValue;
                YearChanged = true;
                if (!QuarterClosed)
                {
                    axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, last.ToOADate() + 10d, "4Q", 1, LabelMarkStyle.LineSideMark);
                }

                lastPeriod = CurrentValue;
                QuarterClosed = true;
            }
            else
            {
                // LastMonth falls in exactly one of the four quarter blocks below, so only one of
                // them runs per point.
                if (LastMonth >= 1 & LastMonth <= 3)
                {
                    if (currentMonth == 1 | currentMonth == 2)
                    {
                        QuarterClosed = false;
                    }
                    else if (currentMonth == 3)
                    {
                        // Example: points on 15 Jan, 15 Feb and 15 Mar of one year give one "1Q"
                        // label from 5 Jan to 25 Mar, and lastPeriod stays at 15 Jan.
                        axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, CurrentValue.ToOADate() + 10d, "1Q", 1, LabelMarkStyle.LineSideMark);
                        QuarterClosed = true;
                    }
                    else if (currentMonth > 3)
                    {
                        // The point has moved past the quarter, so a new quarter span starts here.
                        lastPeriod = CurrentValue;
                        QuarterClosed = false;
                    }
                }

                if (LastMonth >= 4 & LastMonth <= 6)
                {
                    if (currentMonth == 4 | currentMonth == 5)
                    {
                        QuarterClosed = false;
                    }
                    else if (currentMonth == 6)
                    {
                        axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, CurrentValue.ToOADate() + 10d, "2Q", 1, LabelMarkStyle.LineSideMark);
                        QuarterClosed = true;
                    }
                    else if (currentMonth > 6)
                    {
                        lastPeriod = CurrentValue;
                        QuarterClosed = false;
                    }
                }

                if (LastMonth >= 7 & LastMonth <= 9)
                {
                    if (currentMonth == 7 | currentMonth == 8)
                    {
                        QuarterClosed = false;
                    }
                    else if (currentMonth == 9)
                    {
                        axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, CurrentValue.ToOADate() + 10d, "3Q", 1, LabelMarkStyle.LineSideMark);
                        QuarterClosed = true;
                    }
                    else if (currentMonth > 9)
                    {
                        lastPeriod = CurrentValue;
                        QuarterClosed = false;
                    }
                }

                // Months cannot exceed 12, so the last quarter has no branch for moving past it
                // within the same year; the year rollover above handles that case.
                if (LastMonth >= 10 & LastMonth <= 12)
                {
                    if (currentMonth == 10 | currentMonth == 11)
                    {
                        QuarterClosed = false;
                    }
                    else if (currentMonth == 12)
                    {
                        axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, CurrentValue.ToOADate() + 10d, "4Q", 1, LabelMarkStyle.LineSideMark);
                        QuarterClosed = true;
                    }
                }

                YearChanged = false;
            }

            last = CurrentValue;
            LastMonth = currentMonth;
            LastYear = currentYear;
        }

        // If the final point opened a new year, no year label is added for it here.
        if (!YearChanged && CreateYear)
        {
            axisX.CustomLabels.Add(yearStart.ToOADate() - 10d, last.ToOADate() + 10d, yearStart.Year.ToString(), 2, LabelMarkStyle.LineSideMark);
        }

        // Otherwise the open span is labelled by lastPeriod's quarter. Example: adding 15 Apr to
        // the Jan–Mar example sets lastPeriod to 15 Apr, and the switch adds "2Q" from 5 Apr to 25
        // Apr.
        if (QuarterClosed)
            return;

        switch (lastPeriod.Month)
        {
            case 1:
            case 2:
            case 3:
                axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, last.ToOADate() + 10d, "1Q", 1, LabelMarkStyle.LineSideMark);
                break;
            case 4:
            case 5:
            case 6:
                axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, last.ToOADate() + 10d, "2Q", 1, LabelMarkStyle.LineSideMark);
                break;
            case 7:
            case 8:
            case 9:
                axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, last.ToOADate() + 10d, "3Q", 1, LabelMarkStyle.LineSideMark);
                break;
            case 10:
            case 11:
            case 12:
                axisX.CustomLabels.Add(lastPeriod.ToOADate() - 10d, last.ToOADate() + 10d, "4Q", 1, LabelMarkStyle.LineSideMark);
                break;
        }
    }
}
