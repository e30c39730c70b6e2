/*
 * Links one chart legend entry to a strip line so that clicking it can show or hide that line.
 * Each instance holds the legend item, its image cell, the chart, the strip line and the
 * collection it goes into, plus a flag for its current state. Every call to EseguiAzione flips
 * that state, swaps the cell's icon and rescales the chart, and a nested class holds references to
 * report controls.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class TagPerLegendChart
    {
        public LegendItem _LegendItem;
        public LegendCell _cella_Visualizza;
        public Legend _legend;
        /// <summary>
        /// Decides whether the next toggle removes or adds the strip line, so it should start out
        /// matching whether the line is already in the collection.
        /// </summary>
        public bool _Cheked;
        public Chart _chart;
        /// <summary>
        /// Relative image paths shared by every instance: the first one marks a shown strip line
        /// and the second a hidden one.
        /// </summary>
        public static string _file_Checked = @"images\Multi-Line-Chart-Color-Mediana.png";
        public static string _file_UnChecked = @"images\Multi-Line-Chart-Color.png";
        public static LegendCell _Last_cella_solo_cheked = null;
        public StripLine _stripLine_unoSigma;
        public StripLinesCollection _striplineCollection;

        public TagPerLegendChart(LegendItem LegendItem, LegendCell cella_Visualizza, Legend legend, bool @checked  , Chart chart, StripLine strpline, StripLinesCollection striplineCollection   )
        {
            _LegendItem = LegendItem;
            _cella_Visualizza = cella_Visualizza;
            _legend = legend;
            _Cheked = @checked;
            _chart = chart;
            _stripLine_unoSigma = strpline;
            _striplineCollection = striplineCollection;


        }
       /// <summary>
       /// Toggles the strip line, keeping the collection, the icon and the flag in step.
       /// </summary>
       public void EseguiAzione()
       {
            if(_Cheked)
            {
                _striplineCollection.Remove(this._stripLine_unoSigma);
                _cella_Visualizza.Image = _file_UnChecked;
                _Cheked = false;
            }
            else
            {
                 _striplineCollection.Add(this._stripLine_unoSigma);
                _cella_Visualizza.Image = _file_Checked;
                _Cheked = true;
            }
            // Rescales the first chart area after the change; this needs at least one chart area.
            this._chart.ChartAreas[0].RecalculateAxesScale();
        }

        /// <summary>
        /// The empty constructor leaves every field null until code elsewhere sets it.
        /// </summary>
        internal sealed class ReportControls
        {
            internal System.ComponentModel.IContainer components;
            internal MyNRichTextLabel richTextLabel;
            internal System.Windows.Forms.BindingSource bindingSource1;
            internal System.Windows.Forms.BindingSource bindingSource2;
            internal MySuperGrid superGrid1;
            internal MySuperGrid superGrid2;
            internal DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
            internal DevComponents.DotNetBar.SuperTabItem superTabItem1;
            internal DevComponents.DotNetBar.SuperTabItem superTabItem2;

            internal ReportControls()
            {
            }
        }

    }
}
