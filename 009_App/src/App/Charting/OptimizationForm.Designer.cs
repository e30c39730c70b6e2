using System.ComponentModel;


namespace App.Charting
{
	internal sealed partial class OptimizationForm
	{
		#region Designer code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		#endregion

	}
}
