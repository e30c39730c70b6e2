/*
 * Builds chart selections and one ribbon tab for the main ribbon form, and looks up a live form
 * instance. BuildChartSelections turns symbol selections into a ChartSelectionList held on a
 * ChartSelectionState. It hands that state's BindWatchlistSelection method on as an Action only
 * when at least one selection was made. BuildRibbonTabs10 creates a tab item, a panel and a ribbon
 * bar, fills the bar with item containers of buttons whose images are read from files under a base
 * directory, and attaches the panel and tab to ribbonControl at the end. GetActiveInstance prefers
 * the static Instance while FormRefCounts still holds it, and otherwise falls back to any form in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Every chart gets the same fixed settings: daily periodicity, interval 1 and 250 bars,
		/// and only the symbol differs. Nothing is returned; the result lives on the
		/// ChartSelectionState created below, and any exception is logged rather than thrown to the
		/// caller.
		/// </summary>
		internal void BuildChartSelections(System.Collections.Generic.List<DataFeed.SymbolSelection> p)
		{
			// The state carries both the owning form and the list built here, so the
			// BindWatchlistSelection delegate made from it has both to hand when it runs.
			ChartSelectionState state = new ChartSelectionState();
			state.Owner = this;
			try
			{
				// A null or empty list leaves Selection unset and makes no further call.
				if (p == null || p.Count < 1)
				{
					return;
				}
				state.Selection = new DataFeed.ChartSelectionList();
				// If the new list object has no Selections collection yet, one is created, so the
				// Add calls below never run on a null list.
				if (state.Selection.Selections == null)
				{
					state.Selection.Selections = new System.Collections.Generic.List<DataFeed.ChartSelection>();
				}
				foreach (DataFeed.SymbolSelection symbolSelection in p)
				{
					// Null entries are skipped, so for an input of [A, null, B] two
					// ChartSelections are added.
					if (symbolSelection == null)
					{
						continue;
					}
					DataFeed.ChartSelection chartSelection = new DataFeed.ChartSelection
					{
						Periodicity = DataFeed.Periodicity.Daily,
						Interval = 1,
						BarsCount = 250,
						SymbolSelection = symbolSelection
					};
					state.Selection.Selections.Add(chartSelection);
				}
				// A non-empty input made only of nulls, such as [null, null], reaches this point
				// with zero selections, and BindWatchlistSelection is then not passed on.
				if (state.Selection.Selections.Count >= 1)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴄ<System.Action>(200, new System.Action(state.BindWatchlistSelection), '˙', 737);
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions from building the list or from the call above go to the main logger
				// and are not rethrown.
				zalneBex.Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Order of building: tab item, then panel, then ribbon bar and its containers and buttons.
		/// Only at the very end are the panel and tab attached to ribbonControl.
		/// </summary>
		private void BuildRibbonTabs10()
		{
			// The result is cast with as, so any non-string result becomes null. Every
			// Path.Combine below needs a non-null path here, because Path.Combine throws
			// ArgumentNullException on a null argument.
			string baseDirectory = brameDor.MainWindowWorkspace.Ⴍ<System.AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(986, 926), 513, 'ȇ') as string;
			DevComponents.DotNetBar.RibbonTabItem ribbonTabItem = new DevComponents.DotNetBar.RibbonTabItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႣ(), 'O', 'C');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႠ<DevComponents.DotNetBar.BaseItem>(ribbonTabItem, DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014, 705, 759);
			// LogViewer keeps a reference to this tab item, set before the tab is filled or added
			// to ribbonControl.
			LogViewer.ParentTab = ribbonTabItem;
			DevComponents.DotNetBar.RibbonPanel ribbonPanel = new DevComponents.DotNetBar.RibbonPanel();
			brameDor.frmCalcoliRapidiCommissioni.Ⴗ<System.Windows.Forms.Control>(ribbonPanel, System.Windows.Forms.DockStyle.Fill, 'Ȓ', 544);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႥႳ<DevComponents.DotNetBar.RibbonTabItem, DevComponents.DotNetBar.RibbonPanel>(ribbonTabItem, ribbonPanel, 364, 343);

			// This ribbon bar is the one control placed on the tab's panel at the end; the layout
			// container is added to its Items explicitly further down.
			DevComponents.DotNetBar.RibbonBar ribbonBar = new DevComponents.DotNetBar.RibbonBar();
			brameDor.frmCalcoliRapidi.ႠႥ<string, DevComponents.DotNetBar.RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288596, 4, null), 492, 'ƃ');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႣ(), 952, 935);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 4, 997, 908);

			DevComponents.DotNetBar.ItemContainer mainContainer = new DevComponents.DotNetBar.ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ItemContainer>(mainContainer, 4, 393, 458);
			// mainButton is set up like the other buttons, with text from RibbonWindow and then ႳႷ
			// with eImagePosition.Top. It gets no click handler and no image in this method.
			DevComponents.DotNetBar.ButtonItem mainButton = new DevComponents.DotNetBar.ButtonItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(mainButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႠ(), 'Ƀ', 'ɏ');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<DevComponents.DotNetBar.ButtonItem>(mainButton, DevComponents.DotNetBar.eImagePosition.Top, '\u0096', 247);
			brameDor.GlobalWorkspace.Ⴅ<DevComponents.DotNetBar.ButtonItem>(mainButton, true, 'ʜ', 709);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<DevComponents.DotNetBar.BaseItem>(mainContainer, 691, '˔'), mainButton, '̨', '̭');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(GenericCaller.FindRibbonItem<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 474, 416), mainContainer, 'Ŧ', 'ţ');
			ControlHelpers.ႳႠ<DevComponents.DotNetBar.BaseItem>(mainButton, false, 'Ƨ', 'ƺ');

			DevComponents.DotNetBar.ItemContainer sessionContainer = new DevComponents.DotNetBar.ItemContainer();
			brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<DevComponents.DotNetBar.ItemContainer>(sessionContainer, 4, 275, 336);
			// The session group has three buttons, reload, end and reset. Each is created with its
			// text and eImagePosition.Top before any handler is attached.
			DevComponents.DotNetBar.ButtonItem reloadButton = new DevComponents.DotNetBar.ButtonItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(reloadButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႳ(), 'ä', 'è');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<DevComponents.DotNetBar.ButtonItem>(reloadButton, DevComponents.DotNetBar.eImagePosition.Top, 'ʳ', 722);
			DevComponents.DotNetBar.ButtonItem endButton = new DevComponents.DotNetBar.ButtonItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(endButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႰ(), 'γ', 'ο');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<DevComponents.DotNetBar.ButtonItem>(endButton, DevComponents.DotNetBar.eImagePosition.Top, 'ȇ', 614);
			DevComponents.DotNetBar.ButtonItem resetButton = new DevComponents.DotNetBar.ButtonItem();
			brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(resetButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႭ(), '͈', '\u0344');
			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<DevComponents.DotNetBar.ButtonItem>(resetButton, DevComponents.DotNetBar.eImagePosition.Top, '̎', 879);
			// Each session button is passed along with its own EventHandler delegate: reload with
			// OnSelectionReload, end with OnSessionEnd, reset with OnSessionReset.
			brameDor.FormGlobalLayout.ႠႥ<System.EventHandler, DevComponents.DotNetBar.BaseItem>(reloadButton, new System.EventHandler(OnSelectionReload), 657, 642);
			brameDor.FormGlobalLayout.ႠႥ<System.EventHandler, DevComponents.DotNetBar.BaseItem>(endButton, new System.EventHandler(OnSessionEnd), 700, 687);
			brameDor.FormGlobalLayout.ႠႥ<System.EventHandler, DevComponents.DotNetBar.BaseItem>(resetButton, new System.EventHandler(OnSessionReset), 412, 399);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<DevComponents.DotNetBar.BaseItem>(sessionContainer, 688, '˗'), reloadButton, 'ϓ', 'ϖ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<DevComponents.DotNetBar.BaseItem>(sessionContainer, 473, 'ƾ'), endButton, 'ż', 'Ź');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<DevComponents.DotNetBar.BaseItem>(sessionContainer, 812, '͋'), resetButton, 'ˀ', '˅');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<DevComponents.DotNetBar.BaseItem, DevComponents.DotNetBar.SubItemsCollection>(GenericCaller.FindRibbonItem<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 363, 273), sessionContainer, 'Ȅ', 'ȁ');

			// Button images are read from files under baseDirectory. Image.FromFile throws if a
			// file is missing or is not a valid image; nothing here catches that, so the method
			// would stop before the tab is added to ribbonControl. Image.FromFile also keeps each
			// file open until its Image is disposed.
			BacktestGridView.ႣႭ<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(reloadButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartBinding), 1626914458), WatchlistSettingsPanel.GetCachedString(4, null, typeof(NewsFilterContext), 1626912342), 'ˏ', 644), true, 531, 537), 133, 164);
			brameDor.frmConnectDataFeed.ႠႼ<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(reloadButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(8, null, typeof(Program.DelegateCache), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(1, 9L, 1538809671, 23), 'ζ', 1021), true, 990, 980), 745, 'ʈ');
			BacktestGridView.ႣႭ<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(endButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162286359, 6, null), 'Ϯ', 933), true, 67, 73), 75, 106);
			// For endButton and resetButton, Image and HoverImage are set directly, each from a
			// path that Path.Combine builds out of baseDirectory and two further parts.
			endButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ContractLegSelectionHandler), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(0, 655004246, null, null)), true);
			resetButton.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(5, null, typeof(SettingsPanel2.HandlerHolder), 1626914460), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824927, 13L, 1)), true);
			resetButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainFormContext), 1626914460), WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist), 1626912356)), true);

			// The layout container is set up directly through DotNetBar properties, with an
			// ItemSpacing of 4.
			DevComponents.DotNetBar.ItemContainer layoutContainer = new DevComponents.DotNetBar.ItemContainer
			{
				ItemSpacing = 4
			};
			DevComponents.DotNetBar.ButtonItem layoutButton = new DevComponents.DotNetBar.ButtonItem();
			layoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႥႤ();
			layoutButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			// The click goes to the shared ClickHandlers.Instance and not to a method on this
			// form.
			layoutButton.Click += ClickHandlers.Instance.OnGlobalLayoutClick;
			layoutContainer.SubItems.Add(layoutButton);
			// The container joins ribbonBar.Items before its images load. If an image file fails,
			// the bar already holds the button, but the tab is not yet attached.
			ribbonBar.Items.Add(layoutContainer);
			layoutButton.Image = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(SpeechImageGroupD), 1626914463), WatchlistSettingsPanel.GetCachedString(6, null, typeof(ItemGroupHolder), 1626912265)), true);
			layoutButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(global::App.Ribbon.ByteTables.ToolbarIconKeys), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(7, 9L, 1538809692, 7)), true);

			// The bar goes into the tab's Panel, that panel goes into ribbonControl.Controls, and
			// only then is the tab item added to ribbonControl.Items.
			ribbonTabItem.Panel.Controls.Add(ribbonBar);
			ribbonControl.Controls.Add(ribbonTabItem.Panel);
			ribbonControl.Items.Add(ribbonTabItem);
		}

		/// <summary>
		/// Callers must handle a null result. Null comes back, after a message is logged, only when
		/// Instance is not usable and FormRefCounts has no non-null key.
		/// </summary>
		internal static MainRibbonForm GetActiveInstance()
		{
			// Instance is returned only while FormRefCounts still contains it. A form taken out of
			// that collection is not handed back, even if the static field still points to it.
			if (Instance != null && FormRefCounts.ContainsKey(Instance))
			{
				return Instance;
			}
			// Fallback: the first non-null key in enumeration order is returned. With several
			// tracked forms, the choice follows the collection's own ordering.
			foreach (MainRibbonForm form in FormRefCounts.Keys)
			{
				if (form != null)
				{
					return form;
				}
			}
			CommissionCalculatorForm.LogMessage<object, zalneBex.Logger>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ(883, '͋'), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(1, 1269777097, null), 429, 428);
			return null;
		}

		internal string GetCaption()
		{
			// Returns the statusText field as it stands, null included; nothing is computed here.
			return this.statusText;
		}
	}
}
