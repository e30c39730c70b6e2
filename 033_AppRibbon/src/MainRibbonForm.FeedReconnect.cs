/*
 * Helper classes nested in the main ribbon form, each holding a Form reference and the items its
 * handlers need. BarRemovalContext walks the bar manager's bars, totals their items into Index and
 * then removes bars with no items. DataFeedState reconnects every connected feed, folding the
 * results into Reconnected before its status methods report them. MenuItemHost builds an
 * OptionEvaluatorInput from the strategy and a combo selection, then hands it to
 * EvaluatorRangeUpdater or EvaluatorValueUpdater to write the minimum and maximum into chart panel
 * inputs. FindValuesHandler reads two bounds from number or date inputs and passes them to the
 * strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Analysis;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class BarRemovalContext
		{
			/// <summary>
			/// Resets Index and adds up the item count of every bar, so bars holding 3, 0 and 2
			/// items leave Index at 5 and remove the middle bar. Null bars and bars with a null
			/// item collection are skipped, so they are neither counted nor removed.
			/// </summary>
			internal void CollectAndRemoveBars()
			{
				Index = 0;
				List<DevComponents.DotNetBar.Bar> emptyBars = new List<DevComponents.DotNetBar.Bar>();
				object enumerator = global::App.Ribbon.ComboBoxHelper.GetEnumeratorOf<CollectionBase>(RibbonIcebergPortfolio.GetBars<DotNetBarManager>(Owner.barManager, 814, '͞'), 'Ǳ', 'Ɲ');
				try
				{
					while (((IEnumerator)enumerator).MoveNext())
					{
						DevComponents.DotNetBar.Bar bar = (DevComponents.DotNetBar.Bar)((IEnumerator)enumerator).Current;
						if (bar == null || (object)frmConnectDataFeed.GetBarItems<DevComponents.DotNetBar.Bar>(bar, 654, 'ˉ') == null)
						{
							continue;
						}
						int itemCount = global::App.Ribbon.ProgressPanel.CountItems<CollectionBase>(frmConnectDataFeed.GetBarItems<DevComponents.DotNetBar.Bar>(bar, 61, 'z'), 177, 155);
						Index += itemCount;
						// The ribbon bar is kept even when it is empty.
						if (itemCount == 0 && !object.ReferenceEquals(bar, Owner.ribbonBar))
						{
							emptyBars.Add(bar);
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// Removal waits until enumeration has finished, because removing bars from the
				// collection being enumerated would break the enumerator.
				foreach (DevComponents.DotNetBar.Bar bar in emptyBars)
				{
					Owner.barManager.RemoveBar(bar);
				}
			}
		}

		private sealed class DataFeedState
		{
			/// <summary>
			/// Starts false by default, and the &amp;= in ReconnectDataFeeds can never turn it
			/// true, so it must be set to true before reconnecting to mean anything.
			/// </summary>
			public bool Reconnected;

			public MainRibbonForm Form;

			public MethodInvoker CachedInvoker;

			internal void ReconnectDataFeeds()
			{
				foreach (KeyValuePair<string, IDataFeed> pair in DataManager.ConnectedDataFeeds)
				{
					if (pair.Value != null)
					{
						// The non-short-circuit &= still calls Reconnect on every feed after one
						// fails, and a single false result leaves Reconnected false. Null feeds
						// are skipped and do not affect the result.
						Reconnected &= pair.Value.Reconnect();
					}
				}
			}

			/// <summary>
			/// Returns without reporting when the IsControlLive check on Form is true. Otherwise it
			/// hands the status-label update to Form, then shows a dialog containing Reconnected
			/// and logs it.
			/// </summary>
			internal void ShowConnectionStatus(Task task)
			{
				if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Form, '͉', 864))
				{
					return;
				}
				// The invoker is created on first use and reused on later calls.
				MethodInvoker invoker = CachedInvoker;
				if (invoker == null)
				{
					invoker = new MethodInvoker(UpdateStatusText);
					CachedInvoker = invoker;
				}
				global::App.Ribbon.BinaryStreamExtensions.BeginInvokeControl<Control, Delegate>(Form, invoker, 768, '͋');
				RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(frmDataLogin.LoginText24(), RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmDataLogin.LoginText23(), Reconnected.ToString(), 336, 'ś'), true, null, '͑', 'Ͷ');
				chartBacktest.GetLogger(864, 812).Info(RibbonIcebergStrategyGeneral.DecodeResourceKey(9, 24, 1925661714, 8) + Reconnected.ToString());
			}

			/// <summary>
			/// Repeats the Form check because it runs later through the invoker, when Form may have
			/// changed state.
			/// </summary>
			internal void UpdateStatusText()
			{
				if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Form, '̅', 812))
				{
					return;
				}
				((BaseItem)Form.StatusLabel).Text = frmDataLogin.LoginText22();
			}
		}

		private sealed class MenuItemHost
		{
			public ComboBoxItem ComboItem;

			public ComboBoxItem PairedComboItem;

			public MainRibbonForm Form;

			/// <summary>
			/// Stops early when the active control is not a ctlStrategy or when no input can be
			/// built from ComboItem's selection. BeginInvoke returns at once and the labels update
			/// later.
			/// </summary>
			internal void OnStrategySelected(object sender, EventArgs e)
			{
				EvaluatorRangeUpdater updater = new EvaluatorRangeUpdater();
				updater.Parent = this;
				ctlStrategy strategy = (object)Form.ResolveActiveControl() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				updater.Input = MainRibbonForm.ChartPanel7.CreateOptionInputFromStrategy(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(ComboItem, 239, 197), strategy);
				if (updater.Input == null)
				{
					return;
				}
				Form.BeginInvoke(new MethodInvoker(updater.UpdateRangeLabels));
			}

			/// <summary>
			/// Same flow as OnStrategySelected, but it reads the strategy from GetStrategy and the
			/// selection from PairedComboItem.
			/// </summary>
			internal void OnStrategyLoaded(object sender, EventArgs e)
			{
				EvaluatorValueUpdater updater = new EvaluatorValueUpdater();
				updater.Parent = this;
				ctlStrategy strategy = Form.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				updater.Input = MainRibbonForm.ChartPanel7.CreateOptionInputFromStrategy(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(PairedComboItem, 314, 272), strategy);
				if (updater.Input == null)
				{
					return;
				}
				// Invoke blocks until the value labels have been written.
				Form.Invoke(new MethodInvoker(updater.UpdateValueLabels));
			}
		}

		private sealed class EvaluatorRangeUpdater
		{
			public OptionEvaluatorInput Input;

			public MainRibbonForm.MenuItemHost Parent;

			/// <summary>
			/// Writes the input's minimum and maximum both as numbers and as dates. An OADate's
			/// whole part counts days and its fraction is the time of day, so a fraction of .5
			/// means noon.
			/// </summary>
			internal void UpdateRangeLabels()
			{
				frmMainImages.SetDoubleInputValue<DoubleInput>(Parent.Form.ChartsPanel.FirstValueInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(Input, 94, 106), 'º', 'Ê');
				frmMainImages.SetDoubleInputValue<DoubleInput>(Parent.Form.ChartsPanel.SecondValueInput, RibbonBroker.GetMaximum<OptionEvaluatorInput>(Input, 584, 'Ȁ'), '͵', '̅');
				Parent.Form.ChartsPanel.FirstDateInput.Value = RibbonIcebergOptionsEvaluator3D.ConvertFromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(Input, 880, 836), 614, 'ɒ');
				// DateTime.FromOADate throws ArgumentException when Maximum lies outside the valid
				// OLE Automation date range.
				Parent.Form.ChartsPanel.SecondDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Parent.Form.ChartsPanel.ApplyInputVisibility();
			}
		}

		private sealed class EvaluatorValueUpdater
		{
			public OptionEvaluatorInput Input;

			public MainRibbonForm.MenuItemHost Parent;

			internal void UpdateValueLabels()
			{
				frmMainImages.SetDoubleInputValue<DoubleInput>(Parent.Form.ChartsPanel.MinimumValueInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(Input, 461, 505), '~', '\u000E');
				frmMainImages.SetDoubleInputValue<DoubleInput>(Parent.Form.ChartsPanel.MaximumValueInput, RibbonBroker.GetMaximum<OptionEvaluatorInput>(Input, 25, 'Q'), 't', '\u0004');
				Parent.Form.ChartsPanel.MinimumDateInput.Value = RibbonIcebergOptionsEvaluator3D.ConvertFromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(Input, 74, 126), 247, 'Ã');
				Parent.Form.ChartsPanel.MaximumDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Parent.Form.ChartsPanel.UpdatePanelLayout();
			}
		}

		private sealed class FindValuesHandler
		{
			public ButtonItem FindButton;

			public MainRibbonForm Form;

			/// <summary>
			/// Returns when there is no strategy or when the strategy flag read after updating the
			/// info panel and button is false. Otherwise it computes both bounds and runs the
			/// search.
			/// </summary>
			internal void OnFindValuesRequested(object sender, EventArgs e)
			{
				ctlStrategy strategy = (object)Form.GetStrategy() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				frmUIPreview.SetLockedInfoPanel<ctlStrategy>(strategy, !RibbonIcebergStrategyFinderResults.GetStrategyFlag<ctlStrategy>(strategy, 679, 707), 665, 660);
				RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(FindButton, RibbonIcebergStrategyFinderResults.GetStrategyFlag<ctlStrategy>(strategy, 414, 506), 246, 'º');
				if (!RibbonIcebergStrategyFinderResults.GetStrategyFlag<ctlStrategy>(strategy, 250, 158))
				{
					return;
				}
				double firstValue;
				// When the ninth panel is visible the first bound comes from EndValueInput.
				// Otherwise it is the date part of ThirdDateInput converted to an OADate.
				if (global::App.Ribbon.SettingsPanel.IsItemVisible<BaseItem>(Form.ChartsPanel.NinthInputPanel, 188, 'Ó'))
				{
					firstValue = global::App.Ribbon.PowerSavingsPanel.GetDoubleValue<DoubleInput>(Form.ChartsPanel.EndValueInput, 907, 'ϻ');
				}
				else
				{
					DateTime firstDate = FrmSettings.GetDateTimeValue<DateTimeInput>(Form.ChartsPanel.ThirdDateInput, 207, 'ç');
					firstDate = global::App.Ribbon.BinaryStreamExtensions.GetDatePart(ref firstDate, '͝', 790);
					firstValue = GlobalWorkspace.ToOADateValue(ref firstDate, 589, 'ɼ');
				}
				double secondValue;
				if (((BaseItem)Form.ChartsPanel.TenthInputPanel).Visible)
				{
					secondValue = ((DoubleInput)Form.ChartsPanel.FourthValueInput).Value;
				}
				else
				{
					// .Date drops the time, so a 15:30 value gives a whole-number OADate.
					DateTime secondDate = Form.ChartsPanel.LastDateInput.Value;
					secondValue = secondDate.Date.ToOADate();
				}
				// The bounds are passed in order, first then second, without being compared to
				// each other.
				strategy.StrategyAnalysis_FindValues(firstValue, secondValue);
			}
		}

		private sealed partial class ButtonPairHost
		{
			public ButtonItem FirstButton;

			public ButtonItem PrimaryButton;

			public ButtonItem SecondaryButton;

			public MainRibbonForm Form;
		}
	}
}
