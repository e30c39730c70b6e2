/*
 * Forwards category-change notifications to subscribers, hands a login-state control to a resource
 * helper, and tests a symbol's CategoryID against either one id or a collection of ids.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LannoVia;
using LannoVia.Resources;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;

namespace App.Login
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		private void RaiseCategoryChanged(object sender, EventArgs e)
		{
			// Reading the delegate into a local first means a handler removed between the null
			// check and the call cannot leave a null delegate to invoke.
			EventHandler handler = this.categoryChanged;
			if (handler == null)
			{
				return;
			}
			handler(sender, e);
		}

		private void ResetLoginControl(object sender, EventArgs e)
		{
			global::LannoVia.Resources.LannoVia.ႤႠ<Control>(this.loginState.Ⴃ, false, 185, '»');
		}

		private bool MatchesCategory(PreloadedSymbolData symbol)
		{
			return symbol.CategoryID == this.categoryId;
		}

		/// <summary>
		/// Unlike MatchesCategory, this accepts any id held in categoryIds.
		/// </summary>
		private bool IsInCategories(PreloadedSymbolData symbol)
		{
			return this.categoryIds.Contains(symbol.CategoryID);
		}
	}
}
