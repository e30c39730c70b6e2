/*
 * Builds a chart colour swatch and handles menu clicks that add, toggle, undo and redo annotations
 * on chAnnualDistribution. Two drawing modes, lineAvvoDiOperazione and yearExtreme, are kept
 * mutually exclusive through ClearLineAnnotation before DrawAnnotation runs. The shared
 * displayLegend flag tells the handlers that extra trailing annotations belong to a legend and
 * must be stripped first. The undo handler moves removed annotations into RedoAnnotationList as
 * one-item lists, and the redo handler pops the newest list back onto the chart, so the two work
 * as a stack.
 */
#pragma warning disable IDE0079
#pragma warning disable RCS1139
#pragma warning disable MA0102 // ElementAt()

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;
using static beeAnalyzer.controller;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
{
    /// <summary>
    /// Returns a 46 by 46 pixel bitmap filled with colorPickerLine's selected colour. The brush and
    /// graphics are disposed here, but the bitmap is handed to the caller.
    /// </summary>
    private System.Drawing.Image GenerateImage()
    {
        var img = new Bitmap(46, 46);
        using (var gr = Graphics.FromImage(img))
        {
            using var p = new SolidBrush(colorPickerLine.SelectedColor);
            gr.FillRectangle(p, new Rectangle(0, 0, 46, 46));
        }
        return img;
    }

    /// <summary>
    /// Works as a toggle for lineAvvoDiOperazione. A click while it is checked removes what it drew
    /// and stops. Otherwise any legend is stripped, both modes are reset, and DrawAnnotation(false)
    /// draws.
    /// </summary>
    private void Button11_Click(object sender, EventArgs e)
    {
        if (ႣႷ.lineAvvoDiOperazione.Checked)
        {
            beeAnalyzer.My.MyApplication.Tag100(ႣႷ.lineAvvoDiOperazione, false);
            // Indexing Count - 1 assumes the chart still holds at least one annotation, the one
            // drawn when this mode was switched on. A second trailing annotation is then removed
            // only if one remains.
            ChartManagerCore.RemoveAnnotation(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }

            ႣႷ.displayLegend = false;
            return;
        }

        // A shown legend is removed as up to three trailing annotations. The first goes through
        // ChartManagerCore, and the next two come straight off the chart, each only if the
        // collection is not yet empty.
        if (ႣႷ.displayLegend)
        {
            ႣႷ.displayLegend = false;
            ChartManagerCore.RemoveAnnotation(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }

            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }
        }

        // Resetting both modes before checking this one leaves only lineAvvoDiOperazione selected
        // when drawing starts.
        ClearLineAnnotation();
        ႣႷ.lineAvvoDiOperazione.Checked = true;
        DrawAnnotation(false);
    }

    /// <summary>
    /// Same flow as Button11_Click but for yearExtreme, ending in DrawAnnotation(true) instead of
    /// false.
    /// </summary>
    private void OrangeItem_Click(object sender, EventArgs e)
    {
        if (ႣႷ.yearExtreme.Checked)
        {
            beeAnalyzer.My.MyApplication.Tag100(ႣႷ.yearExtreme, false);
            ChartManagerCore.RemoveAnnotation(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }

            ႣႷ.displayLegend = false;
            return;
        }

        if (ႣႷ.displayLegend)
        {
            ႣႷ.displayLegend = false;
            ChartManagerCore.RemoveAnnotation(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }

            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }
        }

        ClearLineAnnotation();
        ႣႷ.yearExtreme.Checked = true;
        DrawAnnotation(true);
    }

    /// <summary>
    /// Lets a handler clear both drawing modes in one call. yearExtreme is unchecked directly, and
    /// lineAvvoDiOperazione is passed to Tag100 with false.
    /// </summary>
    private void ClearLineAnnotation()
    {
        beeAnalyzer.My.MyApplication.Tag100(ႣႷ.lineAvvoDiOperazione, false);
        ႣႷ.yearExtreme.Checked = false;
    }

    /// <summary>
    /// Undo handler. It ends any active drawing mode, then moves one trailing annotation into
    /// RedoAnnotationList so that redo can restore it.
    /// </summary>
    private void NodataYellow_Click(object sender, EventArgs e)
    {
        if (ႣႷ.lineAvvoDiOperazione.Checked | ႣႷ.yearExtreme.Checked)
        {
            ClearLineAnnotation();
            ChartManagerCore.RemoveAnnotation(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
        }

        if (ႣႷ.displayLegend)
        {
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }

            // With a legend, annotations [A, B, L] lose L unsaved, then B is saved as [B] and
            // removed, leaving [A].
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                var item = new List<System.Windows.Forms.DataVisualization.Charting.Annotation>();
                item.Add(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
                RedoAnnotationList.Add(item);
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }
        }
        else
        {
            if (chAnnualDistribution.Annotations.Count > 0)
            {
                var item2 = new List<System.Windows.Forms.DataVisualization.Charting.Annotation>();
                item2.Add(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
                RedoAnnotationList.Add(item2);
                chAnnualDistribution.Annotations.Remove(chAnnualDistribution.Annotations[chAnnualDistribution.Annotations.Count - 1]);
            }
        }

        ႣႷ.displayLegend = false;
    }

    /// <summary>
    /// Redo pops the newest list from RedoAnnotationList and re-adds its annotations in stored
    /// order. Nothing happens when the list is empty.
    /// </summary>
    private void RedoSigleAnnotation_Click(object sender, EventArgs e)
    {
        int length;
        if (RedoAnnotationList.Count <= 0)
        {
            return;
        }

        length = RedoAnnotationList.Count;
        if (!Microsoft.VisualBasic.Information.IsNothing(RedoAnnotationList[length - 1]))
        {
            foreach (System.Windows.Forms.DataVisualization.Charting.Annotation currentAnnotation in RedoAnnotationList[length - 1])
            {
                // A failing Add is recorded and cleared in the Visual Basic error state, so the
                // remaining annotations in the list are still added.
                try
                {
                    chAnnualDistribution.Annotations.Add(currentAnnotation);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            // The restored list is cleared and dropped, so each undo can be redone once only.
            RedoAnnotationList[length - 1].Clear();
            RedoAnnotationList.RemoveAt(length - 1);
        }
    }
}
