/*
 * Event data for a runner state change: a state text, an underlying name and two optional counts,
 * all set through properties after the empty constructor.
 */
using System;

namespace IxroLio.Search.Engine.AutoBrief
{
	public class OnRunnerStateChangedEventArgs : EventArgs
	{
		private string state;

		private string underlyingName;

		/// <summary>
		/// Total and Completed stay null unless assigned, so a change may carry no counts.
		/// </summary>
		private int? total;

		private int? completed;

		public string State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		public string UnderlyingName
		{
			get
			{
				return underlyingName;
			}
			set
			{
				underlyingName = value;
			}
		}

		public int? Total
		{
			get
			{
				return total;
			}
			set
			{
				total = value;
			}
		}

		public int? Completed
		{
			get
			{
				return completed;
			}
			set
			{
				completed = value;
			}
		}

		public OnRunnerStateChangedEventArgs()
		{
		}
	}
}
