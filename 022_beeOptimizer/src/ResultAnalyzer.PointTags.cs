/*
 * Declares two types nested in the ResultAnalyzer form: an event-argument class and a class that
 * holds one text string, which can be changed after construction.
 */
using System;
using DevComponents.DotNetBar;


namespace beeOptimizer;

public partial class ResultAnalyzer : RibbonForm
{
	public partial class OptimizationRowSelectionArgs : EventArgs
	{
	}

	public partial class TagPerPoints
	{
		private string testo;

		public string Testo
		{
			get
			{
				return testo;
			}
			set
			{
				testo = value;
			}
		}

		/// <summary>
		/// Stores the argument exactly as given, so a null text stays null until the Testo property
		/// is set.
		/// </summary>
		public TagPerPoints(string Testo)
		{
			testo = Testo;
		}
	}
}
