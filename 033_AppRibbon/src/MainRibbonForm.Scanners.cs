/*
 * Imports an overspread file's scanners into the open ribbon form, after a permission check, by
 * ensuring a result control for each scanner.
 */
using calneVo;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void ImportScanners(OverspreadFileData p)
		{
			if (p == null)
			{
				return;
			}
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.OverSpread, '˩', 'ʀ'))
			{
				return;
			}
			RefreshAllInstances();
			foreach (object obj in p.scanners)
			{
				OverspreadScannerData overspreadScannerData = obj as OverspreadScannerData;
				// The open form is looked up again for each entry, and entries are skipped while
				// no form is open.
				MainRibbonForm mainRibbonForm = FindOpenForm();
				if (mainRibbonForm == null)
				{
					continue;
				}
				mainRibbonForm.EnsureResultControl(overspreadScannerData);
			}
		}
	}
}
