/*
 * Plain holder of default settings for a chart element: boolean state flags that start false, a
 * symbol kind that starts as WithTime, a study type, and text fields for a title, a label and an
 * identifier.
 */
using System.Runtime.CompilerServices;
using STOCKCHARTXLib;

namespace Charting
{
	internal sealed class ChartDefaults
	{
		public bool IsVisible;

		public bool IsLocked;

		public SymbolType SymbolKind = SymbolType.WithTime;

		/// <summary>
		/// Title and Identifier are set when each instance is created, from values returned by
		/// ctlChartRibbon.CreateGuid and formatted with strings from
		/// SignalColorEditor.DecodeString.
		/// </summary>
		public string Title = beeChart.Resources.ctlChartRibbon.CreateGuid(947, 'ΰ').ToString(SignalColorEditor.DecodeString(2, 1637666661, 29, 7L));

		public string Label = string.Empty;

		public bool IsSelected;

		public bool IsExpanded;

		public StudyType Study;

		public bool IsReadOnly;

		public string Identifier = beeChart.Resources.ctlChartRibbon.CreateGuid(256, 'ă').ToString(SignalColorEditor.DecodeString(5, 1637666658, 27, 12L));

		public bool IsActive;
	}
}
