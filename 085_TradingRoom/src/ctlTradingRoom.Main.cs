using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TradingRoom
{
	/// <summary>
	/// The trading room: the list of channels (grd2), a tab per joined channel and a status bar.
	/// Socket replies arrive on the socket's thread and are marshalled to the UI thread here.
	/// </summary>
	public partial class ctlTradingRoom : UserControl
	{
		public ConcurrentDictionary<int, ControllerItem> Controllers = new ConcurrentDictionary<int, ControllerItem>();
		public ConcurrentDictionary<int, ctlRoom> Rooms = new ConcurrentDictionary<int, ctlRoom>();
		public bool enableTabLocking;
		public bool CurrentlyVisible { get; set; }

		internal SuperGridControl grd2;
		internal SuperTabControl tabRooms;
		internal LabelX lblStatus;

		public ctlTradingRoom()
		{
			grd2 = new SuperGridControl { Dock = DockStyle.Left, Width = 260 };
			grd2.PrimaryGrid.Columns.Add(new GridColumn("nome") { Width = 140 });
			grd2.PrimaryGrid.Columns.Add(new GridColumn("counter") { Width = 50 });
			grd2.PrimaryGrid.Columns.Add(new GridColumn("action") { Width = 60 });
			grd2.CellClick += grd2_CellClick;
			tabRooms = new SuperTabControl { Dock = DockStyle.Fill };
			lblStatus = new LabelX { Dock = DockStyle.Bottom, Height = 22 };
			Controls.Add(tabRooms);
			Controls.Add(grd2);
			Controls.Add(lblStatus);
		}

		[System.Security.SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// The embedded-resource table that the resolver read is not in the source; the
			// strings load from this assembly's own resources.
		}

		/// <summary>
		/// A click on a channel's action cell joins it, or leaves it when this session is in it.
		/// </summary>
		private void grd2_CellClick(object sender, GridCellClickEventArgs e)
		{
			ControllerItem controller = e.GridCell.GridRow?.Tag as ControllerItem;
			if (controller == null || e.GridCell.ColumnIndex != 2)
				return;
			if (controller.this_socket == 0)
				TradingRoom.ConnectToRoom(controller, "false");
			else
				TradingRoom.DoDisconnectFromRoom(controller);
		}

		public void UpdateStatusBar(string text)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => UpdateStatusBar(text)));
				return;
			}
			lblStatus.Text = text;
		}

		public void LoadRooms(string rooms)
		{
			InternalRefreshRoomList(JsonConvert.DeserializeObject(rooms));
		}

		public void SetButtonCaption(ControllerItem controller, bool connect)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => SetButtonCaption(controller, connect)));
				return;
			}
			if (controller.row == null)
				return;
			while (controller.row.Cells.Count < 3)
				controller.row.Cells.Add(new GridCell());
			controller.row.Cells[2].Value = connect ? global::TradingRoom.Resources.TradingRoom.GetResourceString02() : global::TradingRoom.Resources.TradingRoom.GetResourceString03();
		}

		/// <summary>
		/// Opens the tab of a channel this session has joined (or selects it when already open).
		/// </summary>
		public void AddChannelTab(ControllerItem controller)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => AddChannelTab(controller)));
				return;
			}
			controller.this_socket = 1;
			ctlRoom room;
			if (!Rooms.TryGetValue(controller.idcanale, out room))
			{
				room = new ctlRoom(controller) { Dock = DockStyle.Fill };
				Rooms.TryAdd(controller.idcanale, room);
				SuperTabItem tab = tabRooms.CreateTab(controller.nome);
				SuperTabControlPanel panel = (SuperTabControlPanel)tab.AttachedControl;
				tab.Tag = panel;
				panel.Tag = room;
				panel.Controls.Add(room);
				tab.PredefinedColor = TabColors.GetTabColor(tabRooms.Tabs.Count - 1);
			}
			tabRooms.SelectedTab = FindTab(room);
		}

		/// <summary>
		/// Fills the member list of the selected channel.
		/// </summary>
		public void LoadMembers(string members)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => LoadMembers(members)));
				return;
			}
			ctlRoom room = tabRooms.SelectedPanel?.Tag as ctlRoom;
			if (room == null)
				return;
			room.lstMembers.Items.Clear();
			foreach (JToken member in JArray.Parse(members))
				room.lstMembers.Items.Add(member.Type == JTokenType.Object ? (string)member["username"] : member.ToString());
		}

		/// <summary>
		/// Closes the tab of a channel this session has left.
		/// </summary>
		public void CloseChannel(string idcanale)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => CloseChannel(idcanale)));
				return;
			}
			ctlRoom room;
			if (!Rooms.TryRemove(int.Parse(idcanale), out room))
				return;
			room.Controller.this_socket = 0;
			SuperTabItem tab = FindTab(room);
			if (tab != null)
			{
				tab.Tag = null;
				((SuperTabControlPanel)room.Parent).Tag = null;
				room.Parent.Controls.Remove(room);
				tabRooms.Tabs.Remove(tab);
			}
		}

		/// <summary>
		/// Shows a message of a channel; while the room is hidden it counts as unread.
		/// </summary>
		public void AddChannelMessage(int idcanale, object message, Color color)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => AddChannelMessage(idcanale, message, color)));
				return;
			}
			ctlRoom room;
			if (!Rooms.TryGetValue(idcanale, out room))
				return;
			room.AppendMessage(Convert.ToString(message), color);
			if (!CurrentlyVisible)
			{
				room.Controller.messages++;
				TradingRoom.NotifyNewMessages(Rooms.Values.Sum(r => r.Controller.messages));
			}
		}

		/// <summary>
		/// Selects the tab of the channel with the most unread messages and marks them read.
		/// </summary>
		public void SelectMostUnreadChannel()
		{
			ctlRoom room = Rooms.Values.OrderByDescending(r => r.Controller.messages).FirstOrDefault();
			if (room == null || room.Controller.messages == 0)
				return;
			tabRooms.SelectedTab = FindTab(room);
			room.Controller.messages = 0;
			TradingRoom.NotifyNewMessages(Rooms.Values.Sum(r => r.Controller.messages));
		}

		private SuperTabItem FindTab(ctlRoom room)
		{
			return tabRooms.Tabs.OfType<SuperTabItem>().FirstOrDefault(t => (t.Tag as SuperTabControlPanel)?.Tag == room);
		}
	}
}
