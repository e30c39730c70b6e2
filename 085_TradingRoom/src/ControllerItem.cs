/*
 * Holds public fields for one item tied to a ctlTradingRoom control and a SuperGrid row, and gives
 * nome as its text form.
 */
using System.Windows.Forms;

namespace TradingRoom
{
	public partial class ControllerItem
	{
		public string nome = string.Empty;
		public string permission = string.Empty;
		public string change_permission = string.Empty;
		public string descrizione = string.Empty;
		public int idcanale;
		public int counter;
		public int messages;
		public int this_socket;
		public object socket_id_list;
		public ctlTradingRoom tradingRoom;
		public int rowIndex;
		public DevComponents.DotNetBar.SuperGrid.GridRow row;

		/// <summary>
		/// Returns nome, which stays an empty string until something assigns it.
		/// </summary>
		public override string ToString()
		{
			return this.nome;
		}
	}
}
