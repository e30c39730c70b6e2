/*
 * Handles ribbon and chart button clicks on the result analyzer form, and keeps two parameter
 * combo boxes from pointing at the same parameter. The two sample/stat click handlers first call
 * one of the selection helpers and then Update_Supergrid_3D_Rows, so the grid is rebuilt only
 * after any clash between RibbonHomeTab_Ribbon_GridType and Chart_WhatIf_Window_Samples is
 * resolved. Each helper reads the current selections and the count in m.SeriesList, and acts only
 * when at least two series exist. The histogram handler instead adds a text callout to the first
 * chart of NChartControl1.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;
using System.Linq;
using System.Drawing;
using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using beeOptimizer.My;
#pragma warning disable 436

namespace beeOptimizer
{
public partial class ResultAnalyzer : RibbonForm
{
	private void Chart_Histogram_Click(object sender, EventArgs e)
	{
		// The callout and anchor are declared outside the block so the anchor can be assigned and
		// the callout added to the panels after it.
		NRoundedRectangularCallout NRoundedRectangularCallout;
		NModelPointAnchor NModelPointAnchor;
		{
            NRoundedRectangularCallout = new NRoundedRectangularCallout();
            // The arrow length is 100 points and Orientation is 80; the callout text comes from
            // the Histogram value with a 20-point em size.
            NRoundedRectangularCallout.ArrowLength = new NLength(100f, NGraphicsUnit.Point);
            NRoundedRectangularCallout.UseAutomaticSize = true;
            NRoundedRectangularCallout.Orientation = 80f;
            NRoundedRectangularCallout.ContentAlignment = ContentAlignment.MiddleCenter;
            NRoundedRectangularCallout.Text = beeOptimizerBruteForce.coverChartWorstCase.Histogram;
            NRoundedRectangularCallout.TextStyle.FontStyle.EmSize = new NLength(20);
            // The cast fails with InvalidCastException unless the first series of the first chart
            // is a triangulated surface series.
            NTriangulatedSurfaceSeries NTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)NChartControl1.Charts[0].Series[0];
            // The anchor is fixed at model coordinates (3, 3, 3) of the first chart, whatever the
            // data looks like.
            NModelPointAnchor = new NModelPointAnchor(NChartControl1.Charts[0], new NVector3DF(3f, 3f, 3f));
        }

        NRoundedRectangularCallout.Anchor = NModelPointAnchor;
		// Every click adds another callout panel, and Refresh redraws the control so it shows at
		// once.
		NChartControl1.Panels.Add(NRoundedRectangularCallout);
		NChartControl1.Refresh();
	}

	private void Chart_WhatIf_Window_Samples_Click(object sender, EventArgs e)
	{
		// The clash is resolved before the grid rows are rebuilt, so the rebuild sees the final
		// pair of selections.
		SelezionaPrimo_Parametr_2_Disponibile();
		Update_Supergrid_3D_Rows();
	}

	private void Show_Quick_Stats_Dial_Click(object sender, EventArgs e)
	{
		// This handler adjusts the grid-type combo rather than the samples combo before rebuilding
		// the rows.
		SelezionaPrimo_Parametr_1_Disponibile();
		Update_Supergrid_3D_Rows();
	}

	private void RibbonHomeTab_Home_Save_Layout_Click(object sender, EventArgs e)
	{
		RibbonHomeTab_Home_Save_Layout_Click_Click();
	}

	public void SelezionaPrimo_Parametr_1_Disponibile()
	{
        Object_3DTools_Parameters_ComboBox _Object_3DTools_Parameters_ComboBox;
        beeScripts.Param _GridItem;
        beeScripts.Param _GridItem2;
        // The single | evaluates both null checks; the method does nothing unless both combos have
        // a selection.
        if (RibbonHomeTab_Ribbon_GridType.SelectedItem == null | Chart_WhatIf_Window_Samples.SelectedItem == null)
            return;
        int argcont = m.SeriesList.Count;
        try
        {
            // If either selected item is not an Object_3DTools_Parameters_ComboBox, the cast
            // throws and the catch exits quietly.
            Object_3DTools_Parameters_ComboBox local = (Object_3DTools_Parameters_ComboBox)RibbonHomeTab_Ribbon_GridType.SelectedItem;
            Object_3DTools_Parameters_ComboBox local2 = (Object_3DTools_Parameters_ComboBox)Chart_WhatIf_Window_Samples.SelectedItem;
            _GridItem = local._myparams;
            _GridItem2 = local2._myparams;
        }
        catch (Exception)
        {
            return;
        }
        // With zero or one series nothing changes, and counts of two and above take identical
        // paths.
        if (argcont == 0 | argcont == 1)
        {
        }
        // NOP
        else if (argcont == 2)
        {
            // For example, with three series and both combos on parameter A, and grid-type items
            // A, B, C, the loop skips A and selects B via its index field.
            if (_GridItem == _GridItem2)
            {
                foreach (Object_3DTools_Parameters_ComboBox object_3DTools_Parameters_ComboBox in RibbonHomeTab_Ribbon_GridType.Items)
                {
                    _Object_3DTools_Parameters_ComboBox = object_3DTools_Parameters_ComboBox;
                    if (_GridItem2 != _Object_3DTools_Parameters_ComboBox._myparams)
                    {
                        // SelectedIndex is set from the item's own index field rather than its
                        // position in Items, so the two are expected to match.
                        RibbonHomeTab_Ribbon_GridType.SelectedIndex = _Object_3DTools_Parameters_ComboBox.index;
                        break;
                    }
                }
            }
        }
        else if (argcont > 2)
        {
            if (_GridItem == _GridItem2)
            {
                foreach (Object_3DTools_Parameters_ComboBox object_3DTools_Parameters_ComboBox2 in RibbonHomeTab_Ribbon_GridType.Items)
                {
                    _Object_3DTools_Parameters_ComboBox = object_3DTools_Parameters_ComboBox2;
                    if (_GridItem2 != _Object_3DTools_Parameters_ComboBox._myparams)
                    {
                        RibbonHomeTab_Ribbon_GridType.SelectedIndex = _Object_3DTools_Parameters_ComboBox.index;
                        break;
                    }
                }
            }
        }
    }

	public void SelezionaPrimo_Parametr_2_Disponibile()
	{
        Object_3DTools_Parameters_ComboBox _Object_3DTools_Parameters_ComboBox;
        beeScripts.Param _GridItem;
        beeScripts.Param _GridItem2;
        if (RibbonHomeTab_Ribbon_GridType.SelectedItem == null | Chart_WhatIf_Window_Samples.SelectedItem == null)
            return;
        int argcont = m.SeriesList.Count;
        // Fewer than two series ends the method here, so the zero-or-one branch below is never
        // reached.
        if (argcont == 0 | argcont < 2)
            return;

        try
        {
            Object_3DTools_Parameters_ComboBox local = (Object_3DTools_Parameters_ComboBox)RibbonHomeTab_Ribbon_GridType.SelectedItem;
            Object_3DTools_Parameters_ComboBox local2 = (Object_3DTools_Parameters_ComboBox)Chart_WhatIf_Window_Samples.SelectedItem;
            _GridItem = local._myparams;
            _GridItem2 = local2._myparams;
        }
        catch (Exception)
        {
            return;
        }
        if (argcont == 0 | argcont == 1)
        {
        }
        // NOP
        else if (argcont == 2)
        {
            if (_GridItem == _GridItem2)
            {
                // Unlike the first helper, this one walks the samples combo and looks for a
                // parameter differing from the grid-type selection.
                foreach (Object_3DTools_Parameters_ComboBox object_3DTools_Parameters_ComboBox in ((IEnumerable)Chart_WhatIf_Window_Samples.Items).Cast<Object_3DTools_Parameters_ComboBox>())
                {
                    _Object_3DTools_Parameters_ComboBox = object_3DTools_Parameters_ComboBox;
                    if (_GridItem != _Object_3DTools_Parameters_ComboBox._myparams)
                    {
                        // In the two-series case the index is assigned only when it differs from
                        // the current one; the branch for more series assigns it unconditionally.
                        if (Chart_WhatIf_Window_Samples.SelectedIndex != _Object_3DTools_Parameters_ComboBox.index)
                        {
                            Chart_WhatIf_Window_Samples.SelectedIndex = _Object_3DTools_Parameters_ComboBox.index;
                        }
                        break;
                    }
                }
            }
        }
        else if (argcont > 2)
        {
            if (_GridItem == _GridItem2)
            {
                foreach (Object_3DTools_Parameters_ComboBox object_3DTools_Parameters_ComboBox2 in ((IEnumerable)Chart_WhatIf_Window_Samples.Items).Cast<Object_3DTools_Parameters_ComboBox>())
                {
                    _Object_3DTools_Parameters_ComboBox = object_3DTools_Parameters_ComboBox2;
                    if (_GridItem != _Object_3DTools_Parameters_ComboBox._myparams)
                    {
                        Chart_WhatIf_Window_Samples.SelectedIndex = _Object_3DTools_Parameters_ComboBox.index;
                        break;
                    }
                }
            }
        }
    }
}
}
