using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SocketIOClient.Messages;

namespace TradingRoom
{
    /// <summary>
    /// One open channel: its messages, its members and (for admins) the box to send a message.
    /// </summary>
    public class ctlRoom : UserControl
    {
        public ControllerItem Controller;
        public RichTextBoxEx txtMessages;
        public ListBox lstMembers;
        public PanelEx pnlSend;
        public TextBoxX txtSend;
        public ButtonX btnSend;
        public CheckBoxX chkPermissions;

        public ctlRoom(ControllerItem controller)
        {
            Controller = controller;
            txtMessages = new RichTextBoxEx { Dock = DockStyle.Fill, ReadOnly = true };
            lstMembers = new ListBox { Dock = DockStyle.Right, Width = 160 };
            pnlSend = new PanelEx { Dock = DockStyle.Bottom, Height = 28 };
            txtSend = new TextBoxX { Dock = DockStyle.Fill };
            btnSend = new ButtonX { Dock = DockStyle.Right, Width = 80 };
            chkPermissions = new CheckBoxX { Dock = DockStyle.Top, Visible = false };
            btnSend.Click += (s, e) => SendText();
            pnlSend.Controls.Add(txtSend);
            pnlSend.Controls.Add(btnSend);
            Controls.Add(txtMessages);
            Controls.Add(lstMembers);
            Controls.Add(pnlSend);
            Controls.Add(chkPermissions);
            pnlSend.Visible = TradingRoom.IsAdmin;
        }

        private void SendText()
        {
            if (txtSend.Text.Length == 0)
                return;
            TradingRoom.SendMessage(Controller, txtSend.Text, txtSend.ForeColor);
            txtSend.Text = string.Empty;
        }

        /// <summary>
        /// Appends one message to the channel's text in its colour.
        /// </summary>
        public void AppendMessage(string text, Color color)
        {
            txtMessages.SelectionStart = txtMessages.TextLength;
            txtMessages.SelectionColor = color;
            txtMessages.AppendText(text + Environment.NewLine);
        }

        internal static object[] GetMessageArgs<T0>(T0 message, int key1, int key2) where T0 : JsonEncodedEventMessage
        {
            return message.Args;
        }
    }
}
