/*
 * Opens a TCP connection to an admin port at an address read from a resource string, then starts a
 * pooled reader that passes incoming text to OnMessage. OnMessage joins each chunk with leftover
 * text kept in hub.Description, splits it into delimited lines, and reacts to two kinds of line
 * prefix. A status line sets the connected flag from its field 12. The first status line also
 * sends a registration message carrying the assembly version, plus three more messages. Shutdown
 * stops the reader, then detaches and closes the socket, and Send writes ASCII bytes only while a
 * socket is attached.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using zalneBex;

namespace App.Feed
{
	internal sealed class FeedClient : IDisposable
	{
		private bool registered;

		private bool connected;

		private bool disposed;

		private readonly MessageHub hub = new MessageHub();

		[SpecialName]
		public bool IsConnected()
		{
			return connected;
		}

		/// <summary>
		/// The outcome is reported through success: it stays false if Connect or StartReader
		/// throws, and the exception is logged. The handler is added before the reader starts.
		/// </summary>
		public FeedClient(ref bool success)
		{
			success = false;
			hub.AddMessageHandler(OnMessage);

			hub.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPAddress address = IPAddress.Parse(IQFeed.Resources.IQFeed.GetString(557961550, 3, null, 1));
			int port = IQFeed.IQFeed.GetPort(IQFeed.IQFeed.PortKind.Admin);
			IPEndPoint remoteEP = new IPEndPoint(address, port);
			try
			{
				hub.ClientSocket.Connect(remoteEP);
				ReaderPool.StartReader(hub);
				success = true;
			}
			catch (Exception ex)
			{
				Logger.DFIQFeed.Error(ex);
				success = false;
			}
		}

		protected void Shutdown(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				// The reader is stopped before the socket is detached. The field is set to null
				// before Close, so a later Send finds no socket and returns.
				lock (this)
				{
					ReaderPool.StopReader(hub);
					if (hub.ClientSocket != null)
					{
						Socket socket = hub.ClientSocket;
						hub.ClientSocket = null;
						socket.Close();
						socket.Dispose();
					}
				}
			}
			hub.Description = null;
			disposed = true;
		}

		public void Dispose()
		{
			Shutdown(true);
		}

		private void OnMessage(object sender, string data)
		{
			try
			{
				if (hub == null)
				{
					return;
				}
				// Text after the last delimiter is kept in Description for the next call. For
				// example, a chunk with one full line and half of another handles the full line
				// and holds the half.
				string source = hub.Description + data;
				hub.Description = string.Empty;
				while (source.Length > 0)
				{
					int num = source.IndexOf(GridSymbolWindow.DecodeString(747020727, 0, 8));
					if (num == -1)
					{
						hub.Description = source;
						break;
					}
					string line = source.Substring(0, num);
					if (line.StartsWith(IQFeed.Resources.IQFeed.GetString(557963153, 3, data, 12)))
					{
						string[] array = line.Split(IQFeed.IQFeed.Separators, StringSplitOptions.None);
						// Index 12 needs at least 13 fields; shorter status lines change nothing.
						if (array.Length > 12)
						{
							if (string.Equals(array[12].Trim(), IQFeed.Resources.IQFeed.GetString(557963159, 8, null, 1)))
							{
								connected = true;
							}
							else
							{
								connected = false;
							}
							// Registration runs once per instance, on the first long enough status
							// line, whether or not field 12 matched.
							if (!registered)
							{
								string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
								Send(string.Concat(IQFeed.Resources.IQFeed.GetString(557963247, 4, null, 10), GridSymbolWindow.DecodeString(747021984, 1, 12), version));
								registered = true;
								Send(IQFeed.Resources.IQFeed.GetString(557962383, 6, null, 8));
								Send(string.Format(IQFeed.Resources.IQFeed.GetString(557961567, 6, data, 2), GridSymbolWindow.DecodeString(747020396, 3, 5)));
								Send(IQFeed.Resources.IQFeed.GetString(557961652, 6, data, 13));
							}
						}
					}
					else if (line.StartsWith(GridSymbolWindow.DecodeString(747022033, 4, 15)))
					{
						// This line sends the same message as the last one of the registration
						// sequence.
						Send(IQFeed.Resources.IQFeed.GetString(557961652, 6, data, 13));
					}
					// This drops the handled line and the one delimiter character after it.
					source = source.Substring(line.Length + 1);
				}
			}
			catch (Exception ex)
			{
				Logger.DFIQFeed.Error(ex);
			}
		}

		private void Send(string message)
		{
			if (string.IsNullOrEmpty(message))
			{
				return;
			}
			byte[] bytes = new byte[message.Length];
			bytes = Encoding.ASCII.GetBytes(message);
			int length = bytes.Length;
			if (hub == null)
			{
				return;
			}
			Socket socket = hub.ClientSocket;
			if (socket != null)
			{
				socket.Send(bytes, length, SocketFlags.None);
			}
		}
	}
}
