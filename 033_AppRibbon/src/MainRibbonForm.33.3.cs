/*
 * Loads an overspread file's scanners into the main ribbon form: after null and permission checks,
 * it resets open forms once, then passes each scanner to a found form instance.
 */
using DevComponents.DotNetBar;
using beeExpertGenerator;
using System.Windows.Forms;

using IxroLio;
using lorriTix;
using galdaLio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal static void LoadOverspreadScanners(lorriTix.OverspreadFileData p)
        {
            if (p == null)
                return;
            if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.StrategyIQ, 353, 'ž'))
                return;

            ResetOpenForms();
            foreach (OverspreadScannerData p0 in p.scanners)
            {
                // The instance is looked up again for each scanner; when none is found, that
                // scanner is skipped.
                MainRibbonForm w = FindInstance();
                w?.ResolveResultControl(p0);
            }
        }
    }
}
