/*
 * Declares part of an internal static partial class that holds four private static integer fields,
 * which start at zero because none has an initializer.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using System.Web;
using PointOfSale;
using SymbolManager.Properties;
using System.Web.Security;

namespace ComboEditing
{
	internal static partial class RecordLoader
	{
		/// <summary>
		/// Being static, each field has a single value shared by all code in every part of this
		/// class.
		/// </summary>
		private static int FirstValue;

		private static int SecondValue;

		private static int LotSizeLimit;

		private static int DefaultMarketId;



	}
}
