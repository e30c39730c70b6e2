using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		private void OnDockTabClosed(object sender, DockTabClosingEventArgs e)
		{
			int itemCount = 0;
			foreach (Bar bar in this.ႳႥႰ().Bars)
			{
				if (bar is Bar)
				{
					itemCount += bar.Items.Count;
				}
			}
			if (itemCount == 0)
			{
				this._myUiController.RIBBON_AggiornaRibbonInBaseANuovoReportInMostra(null, false);
				this.CurrentBaseItem = null;
			}
		}

		private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
		{
			e.RemoveDockTab = true;
			Bar bar = null;
			foreach (Bar dockBar in this.ႳႥႰ().Bars)
			{
				if (dockBar is Bar)
				{
					foreach (object item in dockBar.Items)
					{
						if (item == (object)e.DockContainerItem)
						{
							bar = dockBar;
							break;
						}
					}
				}
			}
			if (Information.IsNothing(bar))
			{
				return;
			}
			if (bar.Visible)
			{
				bar.RecalcLayout();
				return;
			}
			bar.Visible = true;
		}

		private void OnDockContainerItemClick(object sender, EventArgs e)
		{
			if (this.ႳႣႳ().Items.Count != 1)
			{
				return;
			}
			if (Information.IsNothing(sender))
			{
				return;
			}
			if (!(sender is DockContainerItem))
			{
				return;
			}
			DockContainerItem dockContainerItem = (DockContainerItem)sender;
			this.CurrentBaseItem = dockContainerItem;
			if (Information.IsNothing(dockContainerItem))
			{
				return;
			}
			if (Information.IsNothing(dockContainerItem.Control))
			{
				return;
			}
			if (!(dockContainerItem.Control is PanelDockContainer))
			{
				return;
			}
			PanelDockContainer panel = (PanelDockContainer)dockContainerItem.Control;
			if (panel.Controls.Count <= 0)
			{
				return;
			}
			if (!(panel.Controls[0] is BackTestReportBase))
			{
				return;
			}
			ISpecializedRibbonBar report = (BackTestReportBase)panel.Controls[0];
			this._myUiController.RIBBON_AggiornaRibbonInBaseANuovoReportInMostra((BackTestReportBase)report, true);
		}
		
		private void OnUnusedEvent1(object sender, EventArgs e)
		{
		}
		
		private void OnUnusedEvent2(object sender, EventArgs e)
		{
		}
		
		private void OnUnusedEvent3(object sender, EventArgs e)
		{
		}
		
		private void OnUnusedEvent4(object sender, EventArgs e)
		{
		}
		
		private void OnUnusedEvent5(object sender, EventArgs e)
		{
		}
		
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this._myUiController.SicurodiUscireRichiediSalvataggioPrimaDiUscire(true, true))
			{
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
			if (!this.myUiController.AssegnazioneReportManualResetEvent.WaitOne(0))
			{
				e.Cancel = true;
			}
			if (e.Cancel)
			{
				return;
			}
			My.MySettings.Default.QATLayout = this.ႳႥႳ().QatLayout;
			My.MySettings.Default.Save();
		}
		
		private void OnRibbonLoad(object sender, EventArgs e)
		{
			this.ႳႥႳ().ThemeAware = true;
		}
		
		private void OnUnusedEvent6(object sender, EventArgs e)
		{
		}
		
		private void OnItemRemoved(object sender, ItemRemovedEventArgs e)
		{
		}
		
		private void OnUnusedEvent7(object sender, EventArgs e)
		{
		}
		
		private void OnPopupOpen(object sender, PopupOpenEventArgs e)
		{
		}
		
		private void OnCloseProjectClick(object sender, EventArgs e)
		{
			this._myUiController.ChiudiIlProgettoCorrente(My.MySettings.Default.SalvataggioReport_SalvarePrimaDiChiudere, true);
		}
		
		private void OnOpenProjectClick(object sender, EventArgs e)
		{
			this._myUiController.LoadProgettoDaFileSuDisco();
		}
		
		private void OnSaveProjectClick(object sender, EventArgs e)
		{
			this._myUiController.SalvaProgettoCorrente(this.ႳႣ.ႣႠ, this.ႳႣ.ႣႠ, this.myUiController.DefaultSave_Folder);
		}
		
		private void OnCloseCurrentTabClick(object sender, EventArgs e)
		{
			IRenderingSupport iRenderingSupport = null;
			bool flag = false;
			if (!Information.IsNothing(this.CurrentBaseItem) && this.CurrentBaseItem.ContainerControl is Bar)
			{
				iRenderingSupport = (Bar)this.CurrentBaseItem.ContainerControl;
			}
			if (!Information.IsNothing(this.CurrentBaseItem))
			{
				foreach (Bar bar in this.ႳႥႰ().Bars)
				{
					if (bar is Bar)
					{
						foreach (object item in bar.Items)
						{
							if (item == (object)this.CurrentBaseItem)
							{
								bar.CloseDockTab((DockContainerItem)this.CurrentBaseItem);
								flag = true;
								break;
							}
						}
					}
					if (flag)
					{
						break;
					}
				}
			}
			if (Information.IsNothing(iRenderingSupport as Bar))
			{
				return;
			}
			if (((Bar)iRenderingSupport).Items.Count == 0)
			{
				this._myUiController.AssegnaTitoloApplicazione("");
			}
		}
	}
}
