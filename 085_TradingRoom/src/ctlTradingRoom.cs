/*
 * Keeps the channel grid and the open room tabs in step with a list of rooms whose type is known
 * only at run time. InternalRefreshRoomList moves itself to the UI thread and creates or refreshes
 * a ControllerItem for each channel id in Controllers. It then checks the room's socket list to
 * decide whether this client has joined, which sets the button caption and closes the tab of any
 * room it has left. Reads and parameterless calls on the room objects go through GetMemberByName
 * and InvokeMemberByName, which reuse runtime-binder call sites cached by member name.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.CSharp.RuntimeBinder;

namespace TradingRoom
{
	public partial class ctlTradingRoom : UserControl
	{
		/// <summary>
		/// Filled lazily the first time a name is used and then reused; being static, the cache is
		/// shared by every instance of the control.
		/// </summary>
		private static readonly Dictionary<string, CallSite<Func<CallSite, object, object>>> memberReadSites = new Dictionary<string, CallSite<Func<CallSite, object, object>>>();
		private static readonly Dictionary<string, CallSite<Func<CallSite, object, object>>> memberCallSites = new Dictionary<string, CallSite<Func<CallSite, object, object>>>();

		public void InternalRefreshRoomList(object rooms)
		{
			// The grid and tabs are WinForms controls, so a call from another thread re-runs this
			// method on the UI thread through a synchronous Invoke and then returns.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => InternalRefreshRoomList(rooms)));
				return;
			}

			// Paired with EndDataUpdate after the loop to batch grid changes, and an exception
			// thrown inside the loop skips that closing call.
			grd2.PrimaryGrid.BeginDataUpdate();
			foreach (object room in (dynamic)rooms)
			{
				// The channel id is read through two nested member accesses, and the dynamic cast
				// throws at run time if the value is not an int.
				int channelId = (int)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(12, 835501331, 5, '\u00E5')), frmTradingRoom.DecodeString(0, 10L, 239461860, 25));
				ControllerItem controller = null;
				// For a new channel, the controller starts with this_socket 0, is stored in
				// Controllers and gets a grid row showing its name and counter, with row.Tag and
				// controller.row linking the two both ways.
				if (!Controllers.ContainsKey(channelId))
				{
					ControllerItem created = new ControllerItem();
					created.tradingRoom = this;
					created.idcanale = channelId;
					created.nome = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(5, 835501335, 1, '\u00E1')), ControllerItem.DecodeString(3, 835501338, 4, '\u00C6'));
					created.permission = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(13, 835501328, 6, '0')), frmTradingRoom.DecodeString(5, 9L, 239462072, 27));
					created.change_permission = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(15, 835501328, 6, '\u00BD')), ControllerItem.DecodeString(14, 835501408, 7, '\u00CA'));
					created.descrizione = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(6, 835501332, 2, '\u00A3')), frmTradingRoom.DecodeString(5, 9L, 239462059, 26));
					created.counter = (int)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(0, 835501334, 0, '\u00C4')), ControllerItem.DecodeString(2, 835501431, 4, '\u00B8'));
					created.this_socket = 0;
					created.socket_id_list = InvokeMemberByName(GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(15, 835501331, 5, '\u0007')), frmTradingRoom.DecodeString(2, 15L, 239461978, 30)), ControllerItem.DecodeString(7, 835501252, 3, '\u008E'));
					controller = created;

					Controllers.TryAdd(channelId, controller);
					GridRow row = new GridRow(new object[] { controller.nome, controller.counter });
					grd2.PrimaryGrid.Rows.Add(row);
					row.Tag = controller;
					controller.row = row;
				}
				else
				{
					// For a known channel, only permission, change_permission, counter and the
					// socket list are refreshed, while name, description and the row cells stay as
					// first set.
					controller = Controllers[channelId];
					if (controller != null)
					{
						controller.permission = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(1, 835501328, 6, '\u00BA')), frmTradingRoom.DecodeString(6, 11L, 239462075, 7));
						controller.change_permission = (string)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(5, 835501342, 8, '\u00B2')), ControllerItem.DecodeString(0, 835501411, 4, '#'));
						controller.counter = (int)(dynamic)GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(4, 835501334, 0, '\u00D3')), ControllerItem.DecodeString(15, 835501427, 0, '6'));
						controller.socket_id_list = InvokeMemberByName(GetMemberByName(GetMemberByName(room, ControllerItem.DecodeString(5, 835501334, 0, 'i')), frmTradingRoom.DecodeString(1, 9L, 239461977, 18)), ControllerItem.DecodeString(10, 835501254, 1, '5'));
					}
				}

				if (controller == null)
				{
					continue;
				}

				// A counter of zero means the room is empty, so the join caption is set without
				// scanning any sockets.
				if (controller.counter == 0)
				{
					SetButtonCaption(controller, true);
					controller.this_socket = 0;
				}
				else
				{
					bool joined = false;
					// The client counts as joined when any socket entry's id equals
					// TradingRoom.my_socket_id, compared with dynamic equality.
					foreach (object socket in (dynamic)controller.socket_id_list)
					{
						if ((dynamic)GetMemberByName(socket, frmTradingRoom.DecodeString(5, 8L, 239461964, 28)) == TradingRoom.my_socket_id)
						{
							joined = true;
							break;
						}
					}

					if (joined)
					{
						SetButtonCaption(controller, false);
						controller.this_socket = 1;
					}
					else
					{
						SetButtonCaption(controller, true);
						controller.this_socket = 0;
					}
				}

				// When not joined but a room control is still open, it is removed from Rooms and
				// the counter is lowered, so for example 3 becomes 2, after which its tab is torn
				// down.
				if (controller.this_socket == 0)
				{
					if (!Rooms.ContainsKey(controller.idcanale))
					{
						continue;
					}

					ctlRoom closedRoom;
					Rooms.TryRemove(controller.idcanale, out closedRoom);
					controller.counter = controller.counter - 1;

					// Finds the tab whose panel Tag holds the removed ctlRoom, clears both Tags,
					// detaches the control and stops at the first match.
					foreach (SuperTabItem tab in tabRooms.Tabs)
					{
						if (tab == null)
						{
							continue;
						}
						SuperTabControlPanel panel = tab.Tag as SuperTabControlPanel;
						if (panel == null)
						{
							continue;
						}
						ctlRoom roomControl = panel.Tag as ctlRoom;
						if (roomControl != closedRoom)
						{
							continue;
						}
						tab.Tag = null;
						panel.Tag = null;
						panel.Controls.Remove(roomControl);
						tabRooms.Tabs.Remove(tab);
						break;
					}
				}
				else if (Rooms.ContainsKey(controller.idcanale))
				{
					ctlRoom openRoom = Rooms[controller.idcanale];
					if (openRoom != null)
					{
						openRoom.chkPermissions.Visible = controller.change_permission == ControllerItem.DecodeString(1, 835501438, 7, '\0');
						openRoom.pnlSend.Visible = TradingRoom.IsAdmin;
					}
				}
			}
			grd2.PrimaryGrid.EndDataUpdate();
		}

		/// <summary>
		/// The binder uses ctlTradingRoom as its access context, and a missing member surfaces as a
		/// RuntimeBinderException when the site runs.
		/// </summary>
		private static object GetMemberByName(object target, string name)
		{
			CallSite<Func<CallSite, object, object>> site;
			if (!memberReadSites.TryGetValue(name, out site))
			{
				site = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, name, typeof(ctlTradingRoom), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
				memberReadSites[name] = site;
			}
			return site.Target(site, target);
		}

		/// <summary>
		/// Same caching as GetMemberByName, but it invokes a method with no arguments and returns
		/// its result as an object.
		/// </summary>
		private static object InvokeMemberByName(object target, string name)
		{
			CallSite<Func<CallSite, object, object>> site;
			if (!memberCallSites.TryGetValue(name, out site))
			{
				site = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(ctlTradingRoom), new CSharpArgumentInfo[]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
				memberCallSites[name] = site;
			}
			return site.Target(site, target);
		}
	}
}
