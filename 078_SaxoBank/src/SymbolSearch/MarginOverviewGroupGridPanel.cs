/*
 * Shows a margin overview group as a grid of name/value/code rows, with its contributors in a
 * separate nested GridPanel. The columns are built first. Each optional field adds a row only when
 * it is set, and GridItemSource.PopulateGrid fills this panel from the collected list at the end.
 * Each contributor is added as its own MarginOverviewPanel row inside the nested panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace SymbolSearch
{
	internal sealed class MarginOverviewGroupGridPanel : GridPanel
	{
		internal static byte[] DataBlock;

        public MarginOverviewGroupGridPanel(SaxoBank.MarginOverviewGroup c, string e)
		{
			AccountGridBuilder.BuildColumns(this);
			if (c == null)
			{
				return;
			}
			List<GridItemSource> list = new List<GridItemSource>();
			if (c.Contributors != null)
			{
				// The contributors panel is set up and added to the list as the Panel of its row
				// before any contributor rows are added to it.
				GridPanel gridPanel = new GridPanel();
				MarginGridPanel.SetRowText(ControlFinder.GetTitle(gridPanel, 765, 663), SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(7, typeof(SaxoBank.PlaceOrderRequestBody), 781020486), 735, '˴');
				ControlCleanup.SetVisible(ControlFinder.GetTitle(gridPanel, 279, 381), true, 845, 805);
				TickSource.SetRowHeight(ControlFinder.GetTitle(gridPanel, 80, 58), 28, 25, 127);
				list.Add(new GridItemSource
				{
					Panel = gridPanel,
					Name = SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(2, typeof(ControlCleanup.CleanupItem), 781020483)
				});
                // Contributors is cast to a MarginOverviewContributor array on each access. An
                // empty array still adds the row that holds the nested panel, but that panel gets
                // no contributor rows.
                Array contributors = c.Contributors;
                for (int i = 0; i < ((SaxoBank.MarginOverviewContributor[])contributors).Length; i++)
				{
					var marginOverviewContributor = ((SaxoBank.MarginOverviewContributor[])contributors)[i];
                    MarketOrderForm.GetGridRows(gridPanel, 194, '\u0089').Add(new MarginOverviewPanel(marginOverviewContributor, string.Empty));
				}
			}
			if (c.GroupType.HasValue)
			{
				list.Add(new GridItemSource
				{
					Name = SymbolGridControl.DecodeString(4, 0, 1528630865),
					Value = c.GroupType.Value.ToString(),
					Code = AccountSelectionParameters.LookupCachedText(8, 459480283, e)
				});
			}
			if (c.TotalMargin.HasValue)
			{
				// TotalMargin is formatted with InvariantCulture, so its decimal separator does
				// not depend on the machine's locale.
				list.Add(new GridItemSource
				{
					Name = TickSource.DecodeText(2, typeof(SaxoBank.BondType), 1, 1971506662),
					Value = c.TotalMargin.Value.ToString(TickSource.DecodeFormat(96994270, 0, null), CultureInfo.InvariantCulture),
					Code = AccountSelectionParameters.LookupCachedText(0, 459480192, null)
				});
			}
			GridItemSource.PopulateGrid(list, this);
		}
    }
}
