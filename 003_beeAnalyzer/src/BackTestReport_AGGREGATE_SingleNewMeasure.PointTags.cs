/*
 * TagPerPoints holds the tag data for one chart point, keeping text, month number and an
 * open-trade flag in a BackTestReport_OrdersStats.TagData instance while storing the positive-peak
 * flag itself. Each constructor sets both flags to false and stores the text, and one also stores
 * the month.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
	{
		public partial class TagPerPoints
		{
			/// <summary>
			/// Unlike the other properties, this flag lives on TagPerPoints, not inside Tag.
			/// </summary>
			private bool _isPositivePeak;

			/// <summary>
			/// Created when the field is declared, so Tag already exists when the constructor
			/// bodies write into it.
			/// </summary>
			private BackTestReport_OrdersStats.TagData Tag = new BackTestReport_OrdersStats.TagData();

			public int MonthNumber
			{
				get
				{
					return Tag.MonthNumber;
				}
				set
				{
					BackTestReport_OrdersStats.TagData tag = Tag;
					int monthNumber = value;
					tag.MonthNumber = monthNumber;
				}
			}

			public string Testo
			{
				get
				{
					return Tag.Testo;
				}
				set
				{
					BackTestReport_OrdersStats.TagData tagPerPoints = Tag;
					object propertyValue = value;
					tagPerPoints.Testo = propertyValue as string;
				}
			}

			public bool IsPositivePeak
			{
				get
				{
					return _isPositivePeak;
				}
				set
				{
					_isPositivePeak = value;
				}
			}

			public bool IsOpenTrade
			{
				get
				{
					return Tag.OpenTrade;
				}
				set
				{
					BackTestReport_OrdersStats.TagData tag = Tag;
					bool openTrade = value;
					tag.OpenTrade = openTrade;
				}
			}

			public TagPerPoints(string Testo)
			{
				_isPositivePeak = false;
				BackTestReport_OrdersStats.TagData tag = Tag;
				bool openTrade = false;
				tag.OpenTrade = openTrade;
				BackTestReport_OrdersStats.TagData tagPerPoints = Tag;
				// The parameter named Testo hides the property, so the argument is stored in
				// Tag.Testo.
				IComparable propertyValue = Testo;
				tagPerPoints.Testo = (propertyValue as string);
			}

			/// <summary>
			/// Same as the one-argument constructor but also sets MonthNumber, which the other
			/// leaves untouched.
			/// </summary>
			public TagPerPoints(string Testo, int MonthNumber)
			{
				_isPositivePeak = false;
				BackTestReport_OrdersStats.TagData testo = Tag;
				bool openTrade = false;
				testo.OpenTrade = openTrade;
				BackTestReport_OrdersStats.TagData tagPerPoints = Tag;
				IComparable propertyValue = Testo;
				tagPerPoints.Testo = (propertyValue as string);
				BackTestReport_OrdersStats.TagData monthNumber = Tag;
				int num = MonthNumber;
				monthNumber.MonthNumber = num;
			}
		}
	}
}
