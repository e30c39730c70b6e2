// The two names frmVolatilityCalculator builds its icon's path from, held in no file: the folder of the program's
// icons and the icon's file name.
using System;
using System.IO;

namespace IxroLio.Tools.Forms
{
    internal static class BeeGlobal
    {
        // Guess: the folder is not named in any file; the part's other window (FrmExportSettings) takes its icon from the
        // program's Images folder, so that folder stands for the icon scheme.
        internal static string IconScheme => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
    }

    // The window's resources: their table is not in the source, so the icon's file name is empty (the window keeps its
    // own icon).
    internal static class Resources
    {
        internal static string VOLATILITY => "";
    }
}
