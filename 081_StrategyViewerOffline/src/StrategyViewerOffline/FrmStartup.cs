using System;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.UI;
using App.Viewer;

namespace StrategyViewerOffline
{
    /// <summary>
    /// The viewer program's start (its class is not in the tree): sets up the application, opens the
    /// strategy file named on the command line in a viewer and runs that viewer as the main form.
    /// </summary>
    internal sealed class FrmStartup
    {
        private static FrmStartup instance;

        internal static FrmStartup GetInstance()
        {
            return instance;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            // Visual styles, language, delayed actions and dialogs, in that order.
            for (int step = 57; step <= 60; step++)
                GeneralHelpers.InitializeApplication((char)0, step);
            instance = new FrmStartup();
            FrmViewer viewer = new FrmViewer();
            if (args.Length > 0)
                viewer.OpenStrategyFile(args[0], false);
            Resources.FrmViewer.RunMainForm<Form>(viewer, 0, 89);
        }

        /// <summary>
        /// The program ends when its last viewer closes.
        /// </summary>
        internal void OnViewerClosed()
        {
            if (FrmViewer.OpenViewers.Count == 0)
                Application.Exit();
        }

        internal static StrategyContext GetPartStrategy<T0>(T0 part, char key1, char key2) where T0 : AbstractPartControl
        {
            return part.Strategy;
        }

        internal static void RefreshPartControl<T0>(T0 part, char key1, char key2) where T0 : AbstractPartControl
        {
            part.Refresh();
        }
    }
}
