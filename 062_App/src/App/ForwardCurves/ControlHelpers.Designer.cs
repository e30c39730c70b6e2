using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;

using System.Globalization;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;

namespace App.ForwardCurves;
internal sealed partial class ControlHelpers : UserControl
{
    public void PopulateGrid()
    {
        if (forwardCurve == null)
            return;
        superGrid.PrimaryGrid.BeginDataUpdate();
        try
        {
            superGrid.PrimaryGrid.Rows.Clear();
            foreach (var item in forwardCurve.Segments)
            {
                if ((item as ForwardCurveSegment) is not ForwardCurveSegment segment)
                    continue;
                if (segment.TimeFrame == null)
                    segment.TimeFrame = new PeriodicityPair(Periodicity.Daily, 1);
                GridRow row = new GridRow();
                row.Tag = segment;
                ExtensionMethods.BuildGridRowCells(row, superGrid.PrimaryGrid, '\0', '\0');

                GridCell c = superGrid.GetCell(row, ColumnId.StartPrice) as GridCell;

                if (c != null)
                    c.Value = segment.StartPrice;

                c = superGrid.GetCell(row, ColumnId.EndPrice) as GridCell;

                if (c != null)
                    c.Value = segment.EndPrice;

                c = superGrid.GetCell(row, ColumnId.StartDate) as GridCell;

                if (c != null)
                {
                    c.Value = segment.StartDate.ToString(DecodeString(388993491, null, 0, 3L));
                    c.Tag = segment.StartDate;
                }

                c = superGrid.GetCell(row, ColumnId.EndDate) as GridCell;

                if (c != null)
                {
                    c.Value = segment.EndDate.ToString(DecodeString(388993494, null, 5, 1L));
                    c.Tag = segment.EndDate;
                }

                c = superGrid.GetCell(row, ColumnId.TimeFrame) as GridCell;

                if (c != null)
                    c.Value = segment.TimeFrame.ToString();

                FillRowCells(row as GridRow, segment);
                superGrid.PrimaryGrid.Rows.Add(row as GridRow);
            }
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
        finally
        {
            superGrid.PrimaryGrid.EndDataUpdate();
        }
        GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font);
    }

    public void GenerateCurve()
    {
        if (forwardCurve == null)
            return;
        forwardCurve.Generate(forwardTestState.Context);
    }
    public void DeleteSegmentFromGrid()
    {
        if (forwardCurve == null)
            return;
        foreach (var item in ExtensionMethods.GetSelectedGridElements(superGrid, 0, '\0'))
        {
            if ((item as GridCell) is not GridCell c) continue;
            if (c.GridRow == null) continue;
            if ((c.GridRow.Tag as ForwardCurveSegment) is not ForwardCurveSegment fs)
                continue;
            if (!forwardCurve.Segments.Contains(fs))
                continue;

            int p = forwardCurve.Segments.IndexOf(fs as ForwardCurveSegment);
            ForwardCurveSegment prev = null;
            ForwardCurveSegment next = null;

            if (p > 0)
                prev = forwardCurve.Segments[p - 1];

            if (p < forwardCurve.Segments.Count - 1)
                next = forwardCurve.Segments[p + 1];

            forwardCurve.Segments.RemoveAt(p);

            if (prev != null && next != null)
                next.StartPrice = (prev as ForwardCurveSegment).EndPrice;

            frmSimulation.SendMessage(forwardTestState.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        PopulateGrid();
    }


    private void FillRowCells(GridRow p, ForwardCurveSegment s)
    {
        if (p == null) return;
        if (s == null) return;
        if (s.IsValid)
        {
            var c = superGrid.GetCell(p, ColumnId.Trend) as GridCell;

            if (c != null)
            {
                if (Math.Abs(s.StartPrice - s.EndPrice) < forwardTestState.FlatTolerance)
                    c.Value = "Flat";
                else if (s.StartPrice > s.EndPrice)
                    c.Value = "Down";
                else
                    c.Value = DecodeString(388993164, null, 6, 4L);
            }

            int workingDays = s.NumWorkingDays;
            double change = 0d;

            c = superGrid.GetCell(p, ColumnId.WorkingDays) as GridCell;

            if (c != null)
                c.Value = workingDays;

            c = superGrid.GetCell(p, ColumnId.Change) as GridCell;

            if (c != null)
            {
                if (!double.IsNaN(s.StartPrice) && !double.IsInfinity(s.StartPrice)
                    && !double.IsNaN(s.EndPrice) && !double.IsInfinity(s.EndPrice)
                    && s.StartPrice > double.Epsilon && s.EndPrice > double.Epsilon)
                    change = s.EndPrice * 100d / s.StartPrice - 100d;
                c.Value = change.ToString("0.##", CultureInfo.InvariantCulture) + "%";
            }

            c = superGrid.GetCell(p, ColumnId.DailyChange) as GridCell;

            if (c != null)
            {
                if (workingDays > 0)
                    change /= workingDays;
                else
                    change = 0d;
                c.Value = change.ToString(DecodeString(388993274, null, 3, 7L), CultureInfo.InvariantCulture) + DecodeString(388993268, null, 8, 13L);
            }
        }
    }

}
