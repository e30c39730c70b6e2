using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
	internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private GridColumn gridColumn;
	}
}
