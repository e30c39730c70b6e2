/*
 * Holds one shared set of ribbon event handlers on a static DelegateCache.Instance, built once by
 * the static constructor. Its static delegate fields live on the type, so every MainRibbonForm
 * shares them. The instance methods are the handler bodies. They open dialogs, load and save the
 * workspace, and open help links chosen by the UI language. Others forward to static
 * MainRibbonForm methods or walk every form listed in InstanceCounts to refresh or close dock
 * items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using galdaLio;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		[Serializable]
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Assigned only in the static constructor, so it is a single object shared by every
			/// form.
			/// </summary>
			public static readonly MainRibbonForm.DelegateCache Instance;
			public static EventHandler ActionHandler01;
			public static EventHandler ActionHandler02;
			public static EventHandler ActionHandler03;
			public static EventHandler ActionHandler04;
			public static EventHandler ActionHandler05;
			public static EventHandler ActionHandler06;
			public static EventHandler ActionHandler07;
			public static EventHandler ActionHandler08;
			public static EventHandler ActionHandler09;
			public static EventHandler ActionHandler10;
			public static EventHandler ActionHandler11;
			public static MethodInvoker MainThreadInvokerA;
			public static EventHandler ActionHandler12;
			public static EventHandler ActionHandler13;
			public static EventHandler ActionHandler14;
			public static EventHandler ActionHandler15;
			public static EventHandler ActionHandler16;
			public static EventHandler ActionHandler17;
			public static EventHandler ActionHandler18;
			public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureTypeMapper;
			public static Func<AnalysisMeasureType, AnalysisMeasureType> MeasureTypeResolver;
			public static EventHandler ActionHandler19;
			public static EventHandler ActionHandler20;
			public static EventHandler ActionHandler21;
			public static EventHandler ActionHandler22;
			public static EventHandler ActionHandler23;
			public static ctlCointegrationResult.OnAddPairsToMonitorDelegate AddPairsToMonitorCallback;
			public static ctlCointegrationResult.OnRemovePairDelegate RemovePairCallback;
			public static ctlCointegrationResult.OnFiltersSaveDelegate FiltersSaveCallback;
			public static ctlCointegrationResult.OnCreateChartDelegate CreateChartCallback;
			public static ctlCointegrationResult.OnAddToWatchlistDelegate AddToWatchlistCallback;
			public static EventHandler ActionHandler24;
			public static EventHandler ActionHandler25;
			public static EventHandler ActionHandler26;
			public static EventHandler ActionHandler27;
			public static EventHandler ActionHandler28;
			public static EventHandler ActionHandler29;
			public static EventHandler ActionHandler30;
			public static EventHandler ActionHandler31;
			public static EventHandler ActionHandler32;
			public static EventHandler ActionHandler33;
			public static EventHandler ActionHandler34;
			public static EventHandler ActionHandler35;
			public static MethodInvoker MainThreadInvokerB;
			public static EventHandler ActionHandler36;
			public static QatCustomizeDialogEventHandler QatCustomizeCallback;
			public static Func<MainRibbonForm, int, int> MainFormIndexCallback;
			public static ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate ChangeChartSelectionCallback;
			public static Func<List<ctlBaseOrderManager>> OrderManagerListProvider;
			public static Func<KeyValuePair<string, IDataFeed>, int> FeedLookupCallback;
			public static Func<DockContainerItem, int, int> DockContainerIndexCallback;
			public static EventHandler ActionHandler37;
			public static EventHandler ActionHandler38;
			public static EventHandler ActionHandler39;
			public static EventHandler ActionHandler40;
			public static EventHandler ActionHandler41;

			static DelegateCache()
			{
				MainRibbonForm.DelegateCache.Instance = new MainRibbonForm.DelegateCache();
			}

			public DelegateCache()
			{
			}

			/// <summary>
			/// Empty body: an event wired to this handler does nothing when raised.
			/// </summary>
			internal void NoOpHandlerA(object p, EventArgs e)
			{
			}

			internal void NoOpHandlerB(object p, EventArgs e)
			{
			}

			internal void OpenAccountsDetails(object p, EventArgs e)
			{
				DashboardControl.ShowForm<Control>(new brameDor.frmAccountsDetails(), 'ƻ', 482);
			}

			internal void HandleStepOne(object p, EventArgs e)
			{
				MainRibbonForm.InitializeInstance();
			}

			internal void HandleStepTwo(object p, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void ShowVolatilityCalculator(object p, EventArgs e)
			{
				// Without the VolatilityCalculator permission the click does nothing and shows no
				// message.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.VolatilityCalculator, 'ρ', 'Ψ'))
				{
					new frmVolatilityCalculator().Show();
				}
			}

			internal void LoadWorkspace(object p, EventArgs e)
			{
				brameDor.GlobalWorkspace.LoadFromFileAndApply();
			}

			internal void SaveWorkspace(object p, EventArgs e)
			{
				// Whatever the save dialog returns is passed to GetWorkspaceAndSaveToFile. The
				// dialog opens in the workspace folder and gets a caption formatted with the main
				// form's caption argument.
				brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile(Globals.SaveDialog(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.FormatText<string, object>(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(8, 1596268967, 14), brameDor.Resources.Forms.frmMain.GetCaptionArgument(), 810, '\u034F'), brameDorFolders.workspaceFolder, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112265, 13, 4)));
			}

			internal void HandleStepThree(object p, EventArgs e)
			{
				MainRibbonForm.CloseAllWindows();
			}

			internal void OpenAccountsDetailsAlt(object p, EventArgs e)
			{
				DashboardControl.ShowForm<Control>(new brameDor.frmAccountsDetails(), 'ɀ', 537);
			}

			internal void HandleStepFour(object p, EventArgs e)
			{
				MainRibbonForm.RunStartupChecks();
			}

			internal void RefreshFormsAndDockStates()
			{
				// Keys are copied into a new list first. Changing a dictionary while enumerating
				// its live key collection throws, and the refresh or close calls may alter
				// InstanceCounts.
				foreach (MainRibbonForm form in new List<MainRibbonForm>(MainRibbonForm.InstanceCounts.Keys))
				{
					// isLoaded3 is true only while RefreshDockItems and CloseForm run for this
					// form, and is cleared again afterwards.
					form.isLoaded3 = true;
					form.RefreshDockItems();
					LanguageSelectorControl.CloseForm<Form>(form, 'Q', 20);
					form.isLoaded3 = false;
				}
			}

			internal void ClearStatusMessage(object p, EventArgs e)
			{
				// Calls OpenUrl with an empty string rather than a real address.
				MainRibbonForm.OpenUrl(string.Empty);
			}

			internal void OpenHelpLink(object p, EventArgs e)
			{
				// English uses TextBuilder.OpenLink. Every other language starts the decoded
				// target directly with Process.Start.
				if (brameDor.Resources.Forms.Common.GetLanguage('Ǚ', 'Ƿ') == LanguageSettings.Language.English)
				{
					TextBuilder.OpenLink<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(6, 3, 2046529064, 4), 'ΐ', 1019);
					return;
				}
				Process.Start(ResourceLookup.DecodeString(';', 144712739, null, 2));
			}

			internal void OpenHelpDocument(object p, EventArgs e)
			{
				if (brameDor.Resources.Forms.Common.GetLanguage('ͯ', '́') == LanguageSettings.Language.English)
				{
					TextBuilder.OpenLink<string>(brameDor.Resources.Forms.frmUIPreview.DecodeString(2, null, 1354105609), 'Ǭ', 391);
					return;
				}
				Process.Start(ResourceLookup.DecodeString('T', 144712267, null, 0));
			}

			internal void ShowErrorMessageA(object p, EventArgs e)
			{
				TextBuilder.OpenLink<string>(OrderConfirmationPanel.DecodeString(1955390866, 7, 7L, 3), '˚', 689);
			}

			internal void ShowErrorMessageB(object p, EventArgs e)
			{
				TextBuilder.OpenLink<string>(brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354106333), '͔', 831);
			}

			internal void OpenDataFolder(object p, EventArgs e)
			{
				// The language only chooses which link is opened. The Process.Start after the
				// if/else runs in both cases.
				if (brameDor.Resources.Forms.Common.GetLanguage('ȥ', 'ȋ') == LanguageSettings.Language.English)
				{
					TextBuilder.OpenLink<string>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, null, 826342196, 8L), '\u0081', 234);
				}
				else
				{
					TextBuilder.OpenLink<string>(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(0, 1596268782, 4), '«', 192);
				}
				// Opens a path built from the base folder and a decoded name, in addition to the
				// link opened above.
				Process.Start(Path.Combine(brameDor.Resources.UserControls.Sidebar.chartSignal.GetBaseFolder('Ġ', 'Ğ'), FeedConnection.DecodeString(307720176, null, 3)));
			}

			internal void OpenAboutDialog(object p, EventArgs e)
			{
				DashboardControl.ShowForm<Control>(new brameDor.frmAbout(), 'Ȝ', 581);
			}

			/// <summary>
			/// Returns its argument unchanged, as IdentityMeasureType below does.
			/// </summary>
			internal AnalysisMeasureType ResolveMeasureType(AnalysisMeasureType p)
			{
				return p;
			}

			internal AnalysisMeasureType IdentityMeasureType(AnalysisMeasureType p)
			{
				return p;
			}

			internal void NoOpHandlerC(object p, EventArgs e)
			{
			}

			internal void ForwardEvent(object p, EventArgs e)
			{
				// Passes the sender and event arguments through unchanged.
				MainRibbonForm.InvokeOnUiThread(p, e);
			}

			internal void NoOpHandlerD(object p, EventArgs e)
			{
			}

			internal void HandleStepFive(object p, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void LoadWorkspaceFromFile(object p, EventArgs e)
			{
				brameDor.GlobalWorkspace.LoadFromFileAndApply();
			}

			internal void AddPairsToSelected(List<CointegrationPair> p)
			{
				// A null or empty list ends the call before p[0] is read, so it cannot throw on
				// indexing.
				if (p == null || p.Count < 1)
				{
					return;
				}
				// The first pair alone chooses the monitor, and the whole list is added to it. If
				// the first element is null, nothing is added, even when later pairs are not null.
				CointegrationPair cointegrationPair = p[0];
				if (cointegrationPair != null)
				{
					// The null-conditional call skips AddPairs when GetOrCreateMonitor returns
					// null.
					MainRibbonForm.GetOrCreateMonitor(cointegrationPair)?.AddPairs(p);
				}
			}

			internal void ActivatePairCharts(CointegrationPair p)
			{
				// Matching items are gathered in a first pass and closed in a second pass, so no
				// dock collection is changed while it is being enumerated.
				List<beeDockContainerItem> list = new List<beeDockContainerItem>();
				foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys)
				{
					foreach (beeDockContainerItem beeDockContainerItem in form.GetDockItems())
					{
						ctlSpreadViewControl ctlSpreadViewControl = MainRibbonForm.GetDockedContent(beeDockContainerItem) as ctlSpreadViewControl;
						// Only spread views whose pair compares equal to p with == are collected.
						// Other docked content is left alone.
						if (ctlSpreadViewControl != null && brameDor.Resources.Forms.Ribbon.RibbonChart_it.GetCointegrationPair<ctlSpreadViewControl>(ctlSpreadViewControl, 670, 659) == p)
						{
							list.Add(beeDockContainerItem);
						}
					}
				}
				foreach (beeDockContainerItem item in list)
				{
					// An item whose tag is not a Bar stays open, because the close call needs the
					// bar that holds it.
					Bar bar = StartupForm.GetItemTag<BaseItem>(item, '̉', '͇') as Bar;
					if (bar != null)
					{
						ComboItemHelper.CloseDockItem<DockContainerItem, Bar>(bar, item, 458, 'ǂ');
					}
				}
			}
		}
	}
}
