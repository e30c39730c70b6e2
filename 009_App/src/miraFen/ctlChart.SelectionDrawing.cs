/*
 * Highlights the current chart's header among all chart instances and hands out a copy of its
 * chart selection. DrawSelection first resets the header of every non-null instance to a generated
 * canvas colour, then tints only this control's header when more than one instance is visible.
 */
using System;
using System.Windows.Forms;

namespace miraFen
{
    using App.Charting;

    using DataFeed;

    using DevComponents.DotNetBar.Metro.ColorTables;

    public partial class ctlChart : UserControl
    {
        public void DrawSelection()
        {
            Int32 visibleCount = 0;
            foreach (ctlChart strategyControl in instances)
            {
                if (strategyControl == null)
                {
                    continue;
                }
                MetroColorGeneratorParameters colorParameters = SelectChartGroupForm.GetMetroColorParameters(667, 660);
                ChartSettingsPanel2.SetBackColor<Control>(strategyControl.objectProperties.HeaderPanel, miraFen.Resources.frmSelectChartGroup.GetCanvasColor(ref colorParameters, 448, 480), 979, 1019);
                if (OptimizeParameterForm2.IsControlVisible<Control>(strategyControl, 'j', 'C'))
                {
                    visibleCount += 1;
                }
            }
            // With a single visible chart, every header keeps the canvas colour and no highlight
            // is shown.
            if (visibleCount > 1)
            {
                objectProperties.HeaderPanel.BackColor = objectProperties.Tint;
            }
        }
        public virtual ChartSelection GetChartSelection()
        {
            Object selection = ChartSelection;
            // A stored selection that the helper finds equal to null yields null instead of a
            // copy.
            if (miraFen.Resources.ctlChartRibbon.AreSelectionsEqual<ChartSelection, ChartSelection>(selection as ChartSelection, null, 341, 383))
            {
                return null;
            }
            // The result is a new ChartSelection built from the stored one, with FirstBarDateTime
            // set to DateTime.MinValue.
            return new ChartSelection(selection as ChartSelection)
            {
                FirstBarDateTime = DateTime.MinValue
            };
        }
    }
}
