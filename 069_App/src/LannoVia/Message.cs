// The feed socket's message framing (LannoVia.Message, MessageParser), written from their callers in LannoVia.MessageLoop.cs:
// the server sends text lines "CODE>DATA" ending in '\n'; a line cut at the end of a read is kept for the next read.
using System.Collections.Generic;
using System.Text;

namespace LannoVia
{
	public class Message
	{
		public string MessageCode;

		public string MessageData;
	}

	public static class MessageParser
	{
		private static string pending = string.Empty;

		public static List<Message> ParseRawData(byte[] buffer, int count)
		{
			List<Message> list = new List<Message>();
			string text = pending + Encoding.Default.GetString(buffer, 0, count);
			int end = text.LastIndexOf('\n');
			pending = text.Substring(end + 1);
			foreach (string line in text.Substring(0, end + 1).Split('\n'))
			{
				string item = line.TrimEnd('\r');
				int sep = item.IndexOf('>');
				if (sep > 0)
				{
					list.Add(new Message { MessageCode = item.Substring(0, sep), MessageData = item.Substring(sep + 1) });
				}
			}
			return list;
		}
	}
}
