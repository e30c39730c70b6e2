using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class EventHandlers
		{
			/// <summary>
			/// Pushes the symbol of the given selection to each open chart in the given group.
			/// Returns with no change when the selection, its SymbolSelection or the group is null.
			/// </summary>
			internal void ApplyChartSelection(object sender, DataFeed.ChartSelection selection, calneVo.ChartGroup group)
			{
				DataFeed.SymbolSelection symbolSelection = (selection != null) ? selection.SymbolSelection : null;
				if (symbolSelection == null || group == null)
				{
					return;
				}
				// Skips charts that are null, disposed or closing, and charts whose
				// SelectedChartGroup is not this same group object.
				foreach (miraFen.ctlChart chart in miraFen.ctlChart.instances)
				{
					if (chart == null || chart.IsDisposed || chart.Closing.Value || chart.SelectedChartGroup != group)
					{
						continue;
					}
					// Builds a new selection from the chart's current one and replaces only
					// SymbolSelection, so nothing else from the incoming selection reaches the
					// chart.
					DataFeed.ChartSelection chartSelection = new DataFeed.ChartSelection(chart.ChartSelection)
					{
						SymbolSelection = selection.SymbolSelection
					};
					chart.ChangeChartSelection(chartSelection, false);
				}
			}

			/// <summary>
			/// The result depends on how many feeds are connected. With none it returns an empty
			/// list. With one, it returns a list only if that feed has CustomOrderManager: the
			/// feed's own control, or else a new generic ctlOrderManager. A null single feed, or
			/// one without the flag, falls through to an empty list. With several feeds, it adds
			/// each feed's non-null control and then one generic manager if any feed lacks the
			/// flag. Example: two feeds with the flag that return controls, plus one without the
			/// flag that returns null, give three entries.
			/// </summary>
			internal List<DataFeed.ctlBaseOrderManager> GetConnectedOrderManagers()
			{
				List<DataFeed.ctlBaseOrderManager> list = new List<DataFeed.ctlBaseOrderManager>();
				if (DataFeed.DataManager.ConnectedDataFeeds.Count < 1)
				{
					return list;
				}
				if (DataFeed.DataManager.ConnectedDataFeeds.Count == 1)
				{
					DataFeed.IDataFeed dataFeed = DataFeed.DataManager.ConnectedDataFeeds.ElementAt(0).Value;
					if (dataFeed != null && dataFeed.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.CustomOrderManager))
					{
						DataFeed.ctlBaseOrderManager orderManagerControl = dataFeed.GetOrderManagerControl();
						if (orderManagerControl != null)
						{
							list.Add(orderManagerControl);
							return list;
						}
						DataFeed.ctlOrderManager ctlOrderManager = new DataFeed.ctlOrderManager();
						if (ctlOrderManager != null)
						{
							list.Add(ctlOrderManager);
							return list;
						}
						return list;
					}
				}
				else
				{
					// Records whether any non-null feed lacks CustomOrderManager. Only one generic
					// manager is appended for all such feeds, not one per feed.
					bool flag = false;
					foreach (DataFeed.IDataFeed dataFeed2 in DataFeed.DataManager.ConnectedDataFeeds.Values)
					{
						if (dataFeed2 != null)
						{
							if (!dataFeed2.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.CustomOrderManager))
							{
								flag = true;
							}
							// The feed's control is requested whether or not the feed has the
							// flag, so a feed without it can still contribute its own control.
							DataFeed.ctlBaseOrderManager orderManagerControl2 = dataFeed2.GetOrderManagerControl();
							if (orderManagerControl2 != null)
							{
								list.Add(orderManagerControl2);
							}
						}
					}
					if (flag)
					{
						DataFeed.ctlOrderManager ctlOrderManager2 = new DataFeed.ctlOrderManager();
						if (ctlOrderManager2 != null)
						{
							list.Add(ctlOrderManager2);
						}
					}
				}
				return list;
			}

			/// <summary>
			/// A pair whose Value is null counts as 0 instead of throwing. Otherwise the count
			/// comes from the feed itself.
			/// </summary>
			internal int CountFeedSubscriptions(KeyValuePair<string, DataFeed.IDataFeed> e)
			{
				if (e.Value == null)
				{
					return 0;
				}
				return e.Value.GetSubscribedCount();
			}

			/// <summary>
			/// Ignores both arguments and always returns 1.
			/// </summary>
			internal int UpdateStrategyFlag(DevComponents.DotNetBar.DockContainerItem item, int value)
			{
				return 1;
			}

			internal void OnLoadWorkspaceClick2(object p, EventArgs e)
			{
				brameDor.GlobalWorkspace.LoadFromFileAndApply();
			}

			internal void OnFirstToolClick(object p, EventArgs e)
			{
				MainRibbonForm.ProcessPendingActions();
			}

			internal void OnSecondToolClick(object p, EventArgs e)
			{
				MainRibbonForm.EnsureInstance();
			}

			internal void OnThirdToolClick(object p, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			/// <summary>
			/// Opens a new non-modal calculator window only when the permission check passes. Each
			/// successful click creates a separate window.
			/// </summary>
			internal void OnShowVolatilityCalculator(object p, EventArgs e)
			{
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.VolatilityCalculator, 693, 'ʙ'))
				{
					new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
				}
			}
		}

		/// <summary>
		/// Carries the button and form the click handler needs. Both fields must be set before the
		/// handler runs, because it uses them without null checks.
		/// </summary>
		private sealed class RibbonClickState
		{
			public DevComponents.DotNetBar.ButtonItem RoomButton;

			public MainRibbonForm MainForm;

			internal void OnOpenTradingRoomClick(object p, EventArgs e)
			{
				// The button's Checked state acts as the open/closed toggle. When it is checked, a
				// click closes the single room window through GInstance and clears the check.
				if (this.RoomButton.Checked)
				{
					TradingRoom.frmTradingRoom.GInstance.Close();
					this.RoomButton.Checked = false;
				}
				else
				{
					// With no rooms, the handler shows a message and returns early. The button
					// stays unchecked and the visibility update at the end is skipped.
					if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
					{
						brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(brameDor.Resources.Forms.frmMain.LocalizedText18(), brameDor.Resources.Forms.frmMain.LocalizedText16(), true, null, 'ώ', 'Ϧ');
						return;
					}
					// The main form is stored on TradingRoom before the room window is
					// constructed.
					TradingRoom.TradingRoom.mainForm = this.MainForm;
					this.RoomButton.Checked = true;
					TradingRoom.frmTradingRoom roomForm = new TradingRoom.frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
					brameDor.MainWindowWorkspace.SelectUnreadChannel(TradingRoom.TradingRoom.tradingRoom, 168, 194);
					// The close handler is attached before Show, so every close of this window
					// reaches the main form.
					roomForm.FormClosed += new FormClosedEventHandler(this.MainForm.OnTradingRoomClosed);
					roomForm.Show();
				}
				// Runs after both opening and closing. It copies the Checked state of
				// ChartPanel3's ChartButton, not of RoomButton.
				TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = this.MainForm.ChartPanel3.ChartButton.Checked;
			}
		}

		/// <summary>
		/// Handlers that act on the strategy control returned by MainForm.GetStrategy. Each one
		/// returns silently when the form or the strategy is missing.
		/// </summary>
		private sealed class ActionState
		{
			public MainRibbonForm MainForm;

			internal void OnPayoffTemplateMenuClick(object p, EventArgs e)
			{
				// The "as" cast turns a result that is not a ctlStrategy into null, which the
				// guard below treats as nothing to do.
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = ((this.MainForm != null) ? this.MainForm.GetStrategy() : null) as IxroLio.Strategy.Controls.ctlStrategy;
				if (ctlStrategy == null || ctlStrategy.Strategy == null || ctlStrategy.Strategy.PayoffTemplate == null)
				{
					return;
				}
				string title = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(15, 5, 6, 1081817572), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText45());
				// The dialog result is typed object. A null, empty or non-string result is treated
				// as a cancelled dialog.
				object fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog<string, string, string>(title, IxroLio.UI.Global.templateFolder, brameDor.frmCalcoliRapidi.DecodeText(6, 1569610251, 5), '͊', 'ʹ');
				if (string.IsNullOrEmpty(fileName as string))
				{
					return;
				}
				Exception ex;
				// The binary format is tried first. If it yields null, the file is loaded again
				// through the generic LoadSave loader.
				object obj = galdaLio.Strategies.PayoffChartTemplate.LoadFromFileBinary((string)fileName, true, out ex);
				if (obj == null)
				{
					obj = calneVo.LoadSave.LoadFromFile<galdaLio.Strategies.PayoffChartTemplate>(fileName as string);
				}
				if (obj is PayoffChartTemplate)
				{
					// Copies into the strategy's existing template object instead of replacing it,
					// then has the control apply the template.
					ctlStrategy.Strategy.PayoffTemplate.CopyFrom(obj as PayoffChartTemplate);
					ctlStrategy.ApplyPayoffTemplate();
				}
			}

			internal void OnSavePayoffTemplateClick(object p, EventArgs e)
			{
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = ((this.MainForm != null) ? this.MainForm.GetStrategy() : null) as IxroLio.Strategy.Controls.ctlStrategy;
				if (ctlStrategy == null || ctlStrategy.Strategy == null || ctlStrategy.Strategy.PayoffTemplate == null)
				{
					return;
				}
				string title = string.Format(brameDor.Resources.Forms.frmUIPreview.DecodeString(29, 9, 8, 1081817578), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText45());
				string fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(title, IxroLio.UI.Global.templateFolder, brameDor.frmCalcoliRapidi.DecodeText(6, 1569610251, 20), 'ǒ', 454);
				if (string.IsNullOrEmpty(fileName))
				{
					return;
				}
				// Always writes the binary format, which is the first format the load handler
				// tries.
				ctlStrategy.Strategy.PayoffTemplate.SaveToFileBinary(fileName);
			}

			/// <summary>
			/// This handler and the next two share the same form and strategy guard. They differ
			/// only in the static call the strategy is passed to.
			/// </summary>
			internal void OnEditStrategyClick(object p, EventArgs e)
			{
				MainRibbonForm frmMain = this.MainForm;
				if (frmMain == null)
				{
					return;
				}
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = frmMain.GetStrategy();
				if (ctlStrategy == null)
				{
					return;
				}
				DataFeedGridForm.ResetStrategyView(ctlStrategy, 362, 380);
			}

			internal void OnStrategyCommandClick(object p, EventArgs e)
			{
				MainRibbonForm frmMain = this.MainForm;
				if (frmMain == null)
				{
					return;
				}
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = frmMain.GetStrategy();
				if (ctlStrategy == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(ctlStrategy, 587, 'ɉ');
			}

			internal void OnStrategyPropertiesClick(object p, EventArgs e)
			{
				MainRibbonForm frmMain = this.MainForm;
				if (frmMain == null)
				{
					return;
				}
				IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = frmMain.GetStrategy();
				if (ctlStrategy == null)
				{
					return;
				}
				brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(ctlStrategy, 'ȴ', 565);
			}
		}

		private sealed partial class ActionButtonState
		{
			/// <summary>
			/// Pairs a ribbon button with an ActionState instance.
			/// </summary>
			public DevComponents.DotNetBar.ButtonItem Button;

			public MainRibbonForm.ActionState Actions;
		}
	}
}
