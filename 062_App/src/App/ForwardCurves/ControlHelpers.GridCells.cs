/*
 * Colours the cells of a SuperGrid whose rows carry ForwardCurveSegment tags, and opens selected
 * cells for editing on double-click. Both handlers reach the event's cell, its row and its column
 * through helper calls and return at the first null. The row tag supplies the segment, and the
 * column tag supplies a GenericColumnTag whose columnID decides the behaviour. Editing also needs
 * forwardCurve to be set and to still list the segment.
 */
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.ForwardCurves;

internal sealed partial class ControlHelpers : UserControl
{
        /// <summary>
        /// Fills e.Style for one cell per style request. It changes nothing when the cell, row,
        /// column or segment tag is missing, so such cells keep the grid's default look.
        /// </summary>
        private void ApplyCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (GetEventCell<GridCellEventArgs>(e, 855, '\u0313') == null)
            {
                return;
            }
            if (GetCellRow<GridCell>(GetEventCell<GridCellEventArgs>(e, 107, '\u007F'), 932, 946) == null)
            {
                return;
            }
            if (ctlGeneratorPreview.GetGridColumn<GridCell>(GetEventCell<GridCellEventArgs>(e, 38, '2'), '\u010D', '\u0142') == null)
            {
                return;
            }

            // Rows whose tag is not a ForwardCurveSegment return here unstyled.
            ForwardCurveSegment segment = ctlForwardTest.GetTag<GridElement>(GetCellRow<GridCell>(GetEventCell<GridCellEventArgs>(e, 523, '\u021F'), 383, 361), 823, 776) as ForwardCurveSegment;
            if (segment == null)
            {
                return;
            }

            MetroColorGeneratorParameters parameters = ctlGeneratorPreview.GetMetroColorGeneratorParameters(300, '\u0110');
            // Every later colour choice branches on this value being above 127 or not, so both
            // colour sets must be kept in step.
            int brightness = ctlForwardTest.ႰႤ(ctlForwardTest.GetCanvasColor(ref parameters, '\u01DD', '\u01E4'), 312, 340);

            Color textColor = brightness > 127
                ? ctlGeneratorPreview.ႷႠ(681, '\u0285')
                : ExtensionMethods.GetIndicatorColor(684, '\u028C');
            // backColor starts as the style's existing background and is replaced only for invalid
            // segments.
            Color backColor = GetBackgroundColor<Background>(ExtensionMethods.GetVisualStyleBackground<VisualStyle>(frmSimulation.GetStyle<GridGetCellStyleEventArgs>(e, '\u03A0', '\u038D'), 58, '\u001A'), '\u023B', 591);

            // An invalid segment changes only the background; the text colour chosen above is
            // kept, and price colouring is skipped.
            if (!segment.IsValid)
            {
                backColor = brightness > 127
                    ? ExtensionMethods.GetIndicatorColor(342, '\u0177')
                    : ctlGeneratorPreview.ႷႠ(945, '\u0381');
            }
            else
            {
                GenericColumnTag columnTag = ctlForwardTest.GetTag<GridElement>(ctlGeneratorPreview.GetGridColumn<GridCell>(GetEventCell<GridCellEventArgs>(e, 476, '\u01C8'), '\u0216', '\u0259'), 146, 173) as GenericColumnTag;
                // Only the StartPrice cell of a valid segment gets text coloured by price
                // direction; other columns keep the default text colour.
                if (columnTag != null && (ColumnId)columnTag.columnID == ColumnId.StartPrice)
                {
                    // Strict less-than: for start 10.00 and end 10.02 with tolerance 0.05, the
                    // difference 0.02 counts as flat, while a difference exactly equal to the
                    // tolerance falls through to the direction checks.
                    if (ExtensionMethods.GetAbsoluteValue(segment.StartPrice - segment.EndPrice, 170, 241) < forwardTestState.FlatTolerance)
                    {
                        textColor = brightness > 127
                            ? ctlGeneratorPreview.ႷႠ(113, '@')
                            : ctlGeneratorPreview.ႷႠ(754, '\u02D8');
                    }
                    else if (segment.StartPrice > segment.EndPrice)
                    {
                        // The price falls from start to end.
                        textColor = brightness > 127 ? Color.Red : Color.Coral;
                    }
                    else
                    {
                        textColor = brightness > 127 ? Color.Green : Color.PaleGreen;
                    }
                }
            }

            VisualStyle style = (VisualStyle)e.Style;
            // Unselected states get a flat fill with Color1 equal to Color2 and no adjustment.
            // StyleType values not listed keep whatever style they already had.
            switch (e.StyleType)
            {
                case StyleType.NotSet:
                case StyleType.Default:
                case StyleType.MouseOver:
                case StyleType.ReadOnly:
                case StyleType.ReadOnlyMouseOver:
                case StyleType.Empty:
                case StyleType.EmptyMouseOver:
                case StyleType.EmptySelectedMouseOver:
                    style.Background.Color1 = backColor;
                    style.Background.Color2 = backColor;
                    style.TextColor = textColor;
                    break;

                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                case StyleType.EmptySelected:
                    Background background = style.Background;
                    // The selected background is lightened when the value is 127 or less and
                    // darkened otherwise. It is then copied to Color2, so the fill stays flat.
                    background.Color1 = brightness <= 127
                        ? calneVo.Extensions.Lighten(backColor, double.NaN)
                        : calneVo.Extensions.Darken(backColor, double.NaN);
                    style.Background.Color2 = style.Background.Color1;
                    style.TextColor = textColor;
                    break;
            }
        }

        /// <summary>
        /// Makes ExpiryDate cells, and the TimeSpan cell of the first segment only, editable on
        /// double-click; every other cell ignores it.
        /// </summary>
        private void HandleCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (forwardCurve == null)
            {
                return;
            }
            if (GetEventCell<GridCellEventArgs>(e, 643, '\u0297') == null)
            {
                return;
            }
            if (ctlGeneratorPreview.GetGridColumn<GridCell>(GetEventCell<GridCellEventArgs>(e, 386, '\u0196'), '\u03B6', '\u03F9') == null)
            {
                return;
            }
            if (GetCellRow<GridCell>(GetEventCell<GridCellEventArgs>(e, 425, '\u01BD'), 930, 948) == null)
            {
                return;
            }

            ForwardCurveSegment segment = ctlForwardTest.GetTag<GridElement>(GetCellRow<GridCell>(GetEventCell<GridCellEventArgs>(e, 804, '\u0330'), 438, 416), 361, 342) as ForwardCurveSegment;
            // The Contains check drops rows whose segment is no longer in the curve; without it,
            // IndexOf below would return -1 for them.
            if (segment == null || !forwardCurve.Segments.Contains(segment))
            {
                return;
            }

            // Position 0 in Segments marks the first segment, the only one whose TimeSpan may be
            // edited.
            bool isFirstSegment = forwardCurve.Segments.IndexOf(segment) == 0;
            GenericColumnTag columnTag = ctlForwardTest.GetTag<GridElement>(ctlGeneratorPreview.GetGridColumn<GridCell>(GetEventCell<GridCellEventArgs>(e, 426, '\u01BE'), '\u01A2', '\u01ED'), 738, 733) as GenericColumnTag;
            if (columnTag == null || columnTag.columnID == null)
            {
                return;
            }

            bool canEdit = false;
            // Any other column ID leaves canEdit false, so the double-click does nothing.
            switch ((ColumnId)columnTag.columnID)
            {
                case ColumnId.ExpiryDate:
                    canEdit = true;
                    break;
                case ColumnId.TimeSpan:
                    canEdit = isFirstSegment;
                    break;
            }

            if (!canEdit)
            {
                return;
            }

            ((GridContainer)e.GridPanel).ReadOnly = false;
            ((GridContainer)e.GridCell.GridRow).ReadOnly = false;
            e.GridCell.ReadOnly = false;
            e.GridPanel.AllowEdit = true;
            e.GridCell.GridRow.AllowEdit = true;
            e.GridCell.AllowEdit = true;
            // BeginEdit is called only after ReadOnly is cleared and AllowEdit is set on the
            // panel, the row and the cell. None of these flags are restored here, so the panel and
            // row stay editable after the edit.
            e.GridCell.BeginEdit(true);
        }
}
