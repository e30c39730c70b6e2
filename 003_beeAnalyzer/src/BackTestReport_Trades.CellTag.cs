/*
 * Keeps a short history of the last three integer values per cell, shifting older values down on
 * each assignment so the newest can be compared with the one before it.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Runtime.CompilerServices;
using fenviLin.TradingObjects;
using Itenso.TimePeriod;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class BackTestReport_Trades : BackTestReportBase_Signal
    {
		public partial class TagPerCell
		{
			public int Current_Value;

			public int CurrentMeno1_Value;

			public int CurrentMeno2_Value;

			public TagPerCell()
			{
			}

			/// <summary>
			/// Shifts oldest first so no value is overwritten before it is copied: starting from
			/// zeros, assigning 5 then 7 leaves 7, 5, 0.
			/// </summary>
			public void AssignNewValue(int NewValue)
			{
				CurrentMeno2_Value = CurrentMeno1_Value;
				CurrentMeno1_Value = Current_Value;
				Current_Value = NewValue;
			}

			/// <summary>
			/// Strict comparison, so a repeated value is not bigger, and before any assignment both
			/// fields are zero and this is false.
			/// </summary>
			public bool CurrentIsBigger
			{
				get
				{
					return Current_Value > CurrentMeno1_Value;
				}
			}
		}
    }
}
