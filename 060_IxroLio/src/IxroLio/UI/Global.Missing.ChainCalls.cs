using System;
using System.Threading;

namespace IxroLio.UI
{
    // Members the option chain (047 ctlChain.Commands, ctlChain.Events) calls on Global and no version holds, from their callers.
    public static partial class Global
    {
        /// <summary>Raises <paramref name="handler"/> with the given sender and arguments on a pool thread.</summary>
        public static void QueueUserWorkItem(EventHandler handler, object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(_ => handler(sender, e));
        }

        /// <summary>Asks for a file of the given extension in <paramref name="folder"/> (034's chooser); "" when the user cancels.</summary>
        public static string ShowOpenDialog(string title, string folder, string extension)
        {
            return beeUI.beeDialogs.ShowOpenFileDialog(title, folder, "*" + extension + "|*" + extension);
        }
    }
}
