#pragma warning disable 1591
#pragma warning disable CA1506
#pragma warning disable CA2237
#pragma warning disable CA1501

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : DevComponents.DotNetBar.RibbonForm
	{
		public System.Collections.Generic.List<BackTestReportBase> TAB_Get_AllOpenedTAB()
		{
			var dockItems = new System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem>();

			foreach (DevComponents.DotNetBar.Bar bar in DotNetBarManager1.Bars)
			{
				if (bar.DockSide == DevComponents.DotNetBar.eDockSide.Document)
				{
					foreach (object item in bar.Items)
					{
						dockItems.Add((DevComponents.DotNetBar.DockContainerItem)item);
					}
				}
			}

			var reports = new System.Collections.Generic.List<BackTestReportBase>();
			foreach (DevComponents.DotNetBar.DockContainerItem dockItem in dockItems)
			{
				if (!(dockItem.Control is DevComponents.DotNetBar.PanelDockContainer))
					continue;

				DevComponents.DotNetBar.PanelDockContainer panelDockContainer = (DevComponents.DotNetBar.PanelDockContainer)dockItem.Control;
				if (panelDockContainer.Controls.Count <= 0)
					continue;
				
				if (!(panelDockContainer.Controls[0] is BackTestReportBase))
					continue;
				
				var report = (BackTestReportBase)panelDockContainer.Controls[0];
				reports.Add(report);
			}

			return reports;
		}


		public System.Collections.Generic.List<T> TAB_Get_AllOpened_ReportOfT<T>() where T : BackTestReportBase
		{
			var dockItems = new System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem>();

			foreach (DevComponents.DotNetBar.Bar bar in DotNetBarManager1.Bars)
			{
				if (bar.DockSide == DevComponents.DotNetBar.eDockSide.Document)
				{
					foreach (object item in bar.Items)
					{
						dockItems.Add((DevComponents.DotNetBar.DockContainerItem)item);
					}
				}
			}

			var reports = new System.Collections.Generic.List<T>();
			foreach (DevComponents.DotNetBar.DockContainerItem dockItem in dockItems)
			{
				if (!(dockItem.Control is DevComponents.DotNetBar.PanelDockContainer))
					continue;

				DevComponents.DotNetBar.PanelDockContainer panelDockContainer = (DevComponents.DotNetBar.PanelDockContainer)dockItem.Control;
				if (!(panelDockContainer.Controls.Count > 0))
					continue;
				
				if (!(panelDockContainer.Controls[0] is T))
					continue;
				
				var report = (T)panelDockContainer.Controls[0];
				reports.Add(report);
			}

			return reports;
		}

		public void TAB_ChiudiTuttiITABAperti()
		{
			var dockItems = new System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem>();
			foreach (DevComponents.DotNetBar.Bar bar in DotNetBarManager1.Bars)
			{
				if (bar.DockSide == DevComponents.DotNetBar.eDockSide.Document)
				{
					foreach (object item in bar.Items)
					{
						dockItems.Add((DevComponents.DotNetBar.DockContainerItem)item);
					}

					DevComponents.DotNetBar.Bar ownerBar = bar;
					dockItems.ForEach(dockItem => TAB_CloseDockItem(ownerBar, dockItem));
					dockItems.Clear();
				}
			}

			Ribbon_HideAllSpecializzedRibbon();
			RibbonControl1.SelectedRibbonTabItem = RibbonTabItem_Home;
		}

		private DevComponents.DotNetBar.DockContainerItem TAB_Get_DockContainerItem(BackTestReportBase report)
		{
			var dockItems = new System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem>();

			foreach (DevComponents.DotNetBar.Bar bar in DotNetBarManager1.Bars)
			{
				if (bar.DockSide == DevComponents.DotNetBar.eDockSide.Document)
				{
					foreach (object item in bar.Items)
					{
						dockItems.Add((DevComponents.DotNetBar.DockContainerItem)item);
					}
				}
			}

			DevComponents.DotNetBar.DockContainerItem found = null;
			foreach (DevComponents.DotNetBar.DockContainerItem dockItem in dockItems)
			{
				if (!(dockItem.Control is DevComponents.DotNetBar.PanelDockContainer))
					continue;

				if (!((DevComponents.DotNetBar.PanelDockContainer)dockItem.Control).Controls.Contains(report))
					continue;
				
				found = dockItem;
				break;
			}

			return found;
		}
	}
}

#pragma warning restore CA1501
#pragma warning restore CA2237
#pragma warning restore CA1506
#pragma warning restore 1591
