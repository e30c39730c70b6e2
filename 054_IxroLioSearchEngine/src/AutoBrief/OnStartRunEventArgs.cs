/*
 * Event data for starting a run carries a CancellationTokenSource, plus two nested internal field
 * holders: one describes what a run covers and when it starts, with its status held in a
 * ThreadSafeObject, and one holds results as three doubles, text, a count and a flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using calneVo;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine.AutoBrief
{
	public class OnStartRunEventArgs : EventArgs
	{
		/// <summary>
		/// Null until assigned; cancelling this source cancels every token taken from it.
		/// </summary>
		private CancellationTokenSource ctsCancel;

		public CancellationTokenSource CtsCancel
		{
			get
			{
				return ctsCancel;
			}
			set
			{
				ctsCancel = value;
			}
		}

		public OnStartRunEventArgs()
		{
		}

		internal sealed class RunSettings
		{
			internal string Name;

			internal AutoBriefStrategies Strategies;

			internal List<SymbolSelection> Symbols;

			internal AutoBriefRegion Region;

			internal List<DayOfWeek> Days;

			internal TimeSpan StartTime;

			internal ThreadSafeObject<string> Status;

			internal RunSettings()
			{
			}
		}

		internal sealed class ResultValues
		{
			internal double FirstValue;

			internal double SecondValue;

			internal double ThirdValue;

			internal string Text;

			internal int Count;

			internal bool Flag;

			internal ResultValues()
			{
			}
		}
	}
}
