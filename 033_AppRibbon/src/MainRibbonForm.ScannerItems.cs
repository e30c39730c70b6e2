/*
 * Loads scanner entries into the ribbon form: it returns early on null input or without the
 * OVERSPREAD permission, refreshes panels, then adds a result control per scanner.
 */
using DevComponents.DotNetBar;
using System.Collections.Generic;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void PopulateScanners(lorriTix.OverspreadFileData p)
		{
			if (p == null)
			{
				return;
			}
			if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.OVERSPREAD, 245, 'Ù'))
			{
				return;
			}
			RefreshAllPanels();
			using (List<lorriTix.OverspreadScannerData>.Enumerator enumerator = p.scanners.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					// The instance lookup repeats for each scanner, and a scanner is skipped when
					// none is found.
					MainRibbonForm instance = FindExistingInstance();
					if (instance != null)
					{
						instance.CreateResultControl(current as lorriTix.OverspreadScannerData);
					}
				}
			}
		}
	}
}
