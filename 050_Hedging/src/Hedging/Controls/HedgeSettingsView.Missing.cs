using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal static partial class HedgeSettingsView
    {
        internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T3 owner, T4 footerText, T5 iconPath, bool dontShowAgain, T2 footerSymbol, int key1, char key2) where T3 : IWin32Window
        {
            return beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footerText as string, iconPath as string, dontShowAgain, footerSymbol as string);
        }
    }
}
