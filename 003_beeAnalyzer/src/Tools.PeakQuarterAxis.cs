/*
 * Adds quarter and year custom labels to a chart X axis from the dates of two point sets. The two
 * lists are merged and sorted, then walked once in date order while a few locals carry state from
 * point to point: the previous point, its month and year, the first point of the open quarter span
 * and the first point of the current year. Each label's range reaches 10 days (OLE Automation date
 * units) beyond its first and last points. Month and quarter labels go in label row 1, year labels
 * in row 2. A final pass after the loop closes any span or year still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;


namespace beeAnalyzer
{
	public partial class Tools
	{
        /// <summary>
        ///  Main Function to create Custom Lables in X Axis based on sets of data point they can belong to
        /// </summary>
        /// <param name="Positive_points">Subset of Data points belonging to positive years</param>
        /// <param name="negative_points">Subset of Data points beloinging to negative years</param>
        /// <param name="axisX">X axis to insert the Labels in</param>
        /// <param name="CreateYear">Whether a label with the year is added for each year</param>
        public static void Create_Axis_QuarterAndYears(List<DateTime> Positive_points, List<DateTime> negative_points, Axis axisX, bool CreateYear)
        {
            // Holds the previous point; DateTime.MinValue means no point has been seen yet, so a
            // point equal to MinValue would also be taken as the first one.
            DateTime temp10 = DateTime.MinValue;
            int temp;
            int year;
            // Month and year of the previous point, compared with the current point's to detect
            // quarter and year changes.
            int old_temp = 0;
            int old_year = 0;
            // First point of the year being walked, used as the left end of that year's label.
            DateTime First_Quarter_year = DateTime.MinValue;
            // First point of the quarter span still being built; month labels run from here to the
            // point that closes the span.
            DateTime old_old_temp = DateTime.MinValue;

            // True when the last step closed a span with a label, or when a year change began a
            // new span; the final pass adds a label only while this is false.
            bool New_Quarter = false;
            // True only if the last point processed started a new year; the final pass uses it to
            // decide whether the last year still needs a label.
            bool new_Year = false;


            // Copies both lists into a new one, so sorting below leaves the caller's lists
            // unchanged.
            List<DateTime> all_points = new List<DateTime>();
            foreach (var pp in Positive_points)
            {
                all_points.Add(pp);
            }
            foreach (var pp in negative_points)
            {
                all_points.Add(pp);
            }

            // With no points the axis gets no labels.
            if (all_points.Count == 0)
                return;

            // Ascending order is required: every decision compares a point only with the one just
            // before it.
            all_points = all_points.OrderBy(w => w).ToList();


            for (int k2 = 0; k2 < all_points.Count; k2++)
            {
                DateTime currentpoint = all_points[k2];
                temp = currentpoint.Month;
                year = currentpoint.Year;

                // The first point starts the span, the year and the previous-point state.
                if (temp10 == DateTime.MinValue)
                {
                    temp10 = currentpoint;
                    old_temp = currentpoint.Month;
                    old_year = currentpoint.Year;
                    old_old_temp = currentpoint;
                    First_Quarter_year = currentpoint;

                    // A first point in a quarter-end month gets its month label straight away,
                    // spanning 10 days either side of it; other months get no label here.
                    switch (old_temp)
                    {
                        case 3:
                            axisX.CustomLabels.Add(temp10.ToOADate() - 10, temp10.ToOADate() + 10,
                                "March", 1, LabelMarkStyle.LineSideMark);
                            break;
                        case 6:
                            axisX.CustomLabels.Add(temp10.ToOADate() - 10, temp10.ToOADate() + 10,
                                "June", 1, LabelMarkStyle.LineSideMark);
                            break;
                        case 9:
                            axisX.CustomLabels.Add(temp10.ToOADate() - 10, temp10.ToOADate() + 10,
                                "September", 1, LabelMarkStyle.LineSideMark);
                            break;
                        case 12:
                            axisX.CustomLabels.Add(temp10.ToOADate() - 10, temp10.ToOADate() + 10,
                                "December", 1, LabelMarkStyle.LineSideMark);
                            break;
                    }
                }
                else
                {
                    // On a change of year the previous year is labelled from its first point to
                    // the last point before the change.
                    if (year != old_year)
                    {
                        if (CreateYear)
                        {
                            axisX.CustomLabels.Add(First_Quarter_year.ToOADate() - 10, temp10.ToOADate() + 10, First_Quarter_year.Year.ToString(), 2, LabelMarkStyle.LineSideMark);
                        }

                        First_Quarter_year = currentpoint;
                        new_Year = true;

                        // If the span open at the change of year was never closed, it is labelled
                        // "December" from its start to the last point of the old year.
                        if (!New_Quarter)
                        {
                            axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                                "December", 1, LabelMarkStyle.LineSideMark);
                        }
                        // The point that begins the new year also begins the next span.
                        old_old_temp = currentpoint;
                        New_Quarter = true;
                    }
                    else
                    {
                        // Only one of the four quarter blocks can match, because old_temp stays
                        // the same while they run. Within the previous point's quarter, a month
                        // before the quarter's last keeps the span open, the quarter's last month
                        // labels the span, and a later month starts a new span at the current
                        // point without labelling the old one.
                        if (old_temp >= 1 & old_temp <= 3)
                        {
                            if (temp == 1 | temp == 2)
                            {
                                New_Quarter = false;
                            }
                            else if (temp == 3)
                            {
                                // Example: points on 15 Jan, 10 Feb and 20 Mar of one year produce
                                // "March" from 15 Jan minus 10 days to 20 Mar plus 10 days. The
                                // span start is not moved, so a further March point adds another
                                // label from the same start.
                                axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, currentpoint.ToOADate() + 10,
                                    "March", 1, LabelMarkStyle.LineSideMark);
                                New_Quarter = true;
                            }
                            else if (temp > 3)
                            {
                                // Moving past the quarter drops the unfinished span without a
                                // label and starts a new one here.
                                old_old_temp = currentpoint;
                                New_Quarter = false;
                            }
                        }

                        if (old_temp >= 4 & old_temp <= 6)
                        {
                            if (temp == 4 | temp == 5)
                            {
                                New_Quarter = false;
                            }
                            else if (temp == 6)
                            {
                                axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, currentpoint.ToOADate() + 10,
                                    "June", 1, LabelMarkStyle.LineSideMark);
                                New_Quarter = true;
                            }
                            else if (temp > 6)
                            {
                                old_old_temp = currentpoint;
                                New_Quarter = false;
                            }
                        }

                        if (old_temp >= 7 & old_temp <= 9)
                        {
                            if (temp == 7 | temp == 8)
                            {
                                New_Quarter = false;
                            }
                            else if (temp == 9)
                            {
                                axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, currentpoint.ToOADate() + 10,
                                    "September", 1, LabelMarkStyle.LineSideMark);
                                New_Quarter = true;
                            }
                            else if (temp > 9)
                            {
                                old_old_temp = currentpoint;
                                New_Quarter = false;
                            }
                        }

                        if (old_temp >= 10 & old_temp <= 12)
                        {
                            if (temp == 10 | temp == 11)
                            {
                                New_Quarter = false;
                            }
                            else if (temp == 12)
                            {
                                axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, currentpoint.ToOADate() + 10,
                                    "December", 1, LabelMarkStyle.LineSideMark);
                                New_Quarter = true;
                            }
                            else if (temp > 12)
                            {
                                old_old_temp = currentpoint;
                                New_Quarter = false;
                            }
                        }

                        // A point in the same year clears the flag, so the year is still open when
                        // the loop ends.
                        new_Year = false;
                    }

                    // Current point becomes the previous point for the next comparison.
                    temp10 = currentpoint;
                    old_temp = temp;
                    old_year = year;
                }
            }

            // The last year gets its label unless the final point itself began a new year.
            // Example: 15 Jan, 10 Feb, 20 Mar and 1 May of 2020 give a year label from 15 Jan
            // minus 10 days to 1 May plus 10 days.
            if (!new_Year)
            {
                if (CreateYear)
                {
                    axisX.CustomLabels.Add(First_Quarter_year.ToOADate() - 10, temp10.ToOADate() + 10, First_Quarter_year.Year.ToString(), 2, LabelMarkStyle.LineSideMark);
                }
            }

            // A span left open at the end is named after the month of its first point, not after
            // its quarter. Continuing the example, the span starting on 1 May gets "May" from 1
            // May minus 10 days to 1 May plus 10 days.
            if (!New_Quarter)
            {
                switch (old_old_temp.Month)
                {
                    case 1:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "January", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 2:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "February", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 3:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "March", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 4:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "April", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 5:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "May", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 6:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "June", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 7:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "July", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 8:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "August", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 9:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "September", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 10:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "October", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 11:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "November", 1, LabelMarkStyle.LineSideMark);
                        break;
                    case 12:
                        axisX.CustomLabels.Add(old_old_temp.ToOADate() - 10, temp10.ToOADate() + 10,
                            "December", 1, LabelMarkStyle.LineSideMark);
                        break;
                }
            }
        }
	}
}
