using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using Microsoft.CSharp.RuntimeBinder;

namespace TradingRoom
{
    /// <summary>
    /// Window that shows the shared trading room control. The string table that DecodeString
    /// reads is not in the source.
    /// </summary>
    public class frmTradingRoom : MetroForm
    {
        public static frmTradingRoom GInstance;

        private readonly ctlTradingRoom room;

        public frmTradingRoom(ctlTradingRoom ctl)
        {
            GInstance = this;
            room = ctl;
            Width = 900;
            Height = 600;
            StartPosition = FormStartPosition.CenterScreen;
            ctl.Dock = DockStyle.Fill;
            Controls.Add(ctl);
            ctl.Visible = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The control lives on for the whole session, so it is taken off the form before the form is disposed.
            Controls.Remove(room);
            if (GInstance == this)
                GInstance = null;
            base.OnFormClosed(e);
        }

        internal static string DecodeString(int a, long b, int c, int d)
        {
            return string.Empty;
        }

        internal static CSharpArgumentInfo CreateArgumentInfo<T0>(CSharpArgumentInfoFlags flags, T0 name, int key1, char key2) where T0 : class
        {
            return CSharpArgumentInfo.Create(flags, (string)(object)name);
        }

        public static class Intercambio
        {
            public static class SocketNames
            {
                public const string LOGOUT = "logout";
            }
        }
    }
}
