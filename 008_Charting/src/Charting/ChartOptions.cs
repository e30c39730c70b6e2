/*
 * Holds the plain option fields for one chart, such as volume, grid, legend, scaling, lock state,
 * symbol and study. The constructor fills defaults: the demo symbol, an empty label, a chart group
 * read from a setting looked up by one GUID, and an identifier built as text from a second GUID.
 */
using System;

namespace Charting
{
    internal sealed partial class ChartOptions
    {
        #region Fields
        public bool ShowVolume;

        public bool ShowGrid;

        public STOCKCHARTXLib.SymbolType Symbol;

        public string ChartGroup;

        public string Label;

        public bool UseDefaults;

        public bool ShowLegend;

        public STOCKCHARTXLib.StudyType Study;

        public bool AutoScale;

        public string Identifier;

        public bool IsLocked;
        #endregion

        #region Constructor
        public ChartOptions()
        {
            this.Symbol = STOCKCHARTXLib.SymbolType.stDemo;
            Guid key = beeChart.Resources.chartStrategy.GetGuid('ˏ', 733);
            // The key is passed by reference, so it is reassigned below before being used for the
            // identifier.
            this.ChartGroup = beeChart.Resources.frmSelectChartGroup.ReadSetting<string>(ref key, ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.ChartControl), 1102899040, 6), 9, 126);
            this.Label = string.Empty;
            key = beeChart.Resources.chartStrategy.GetGuid('Ś', 328);
            // Guid.ToString throws FormatException unless the resolved format string is a valid
            // GUID format specifier.
            this.Identifier = key.ToString(ColorSettingsPanel.ResolveString(null, typeof(beeChart.Resources.frmOptimizeParameter), 1102899044, 2));
        }
        #endregion
    }
}
