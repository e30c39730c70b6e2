/*
 * A Metro-styled form whose only logic disposes the Container held by its components field.
 */
using static miraFen.Resources.frmSelectChart;
using DevComponents.DotNetBar.Metro;
using System.Windows.Forms;

namespace App.ChartSettings
{
	internal sealed class SelectChartForm : MetroForm
	{
		private ComponentContainer components;

		protected override void Dispose(bool disposing)
		{
			// That Container is disposed only during explicit disposal and when it is set; base
			// disposal always runs afterwards.
			if (disposing && this.components.Container != null)
			{
				this.components.Container.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
