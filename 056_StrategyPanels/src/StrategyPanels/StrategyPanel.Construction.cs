/*
 * Builds and tears down a strategy panel that hosts an option chain, a basket, a data panel,
 * charts and a properties panel, and drives their redraw and sizing. The constructor picks one of
 * two layouts: with marketOverview it docks the panels differently and hosts a simple chain,
 * otherwise it hosts a full chain and subscribes to its events. Dispose removes the same
 * subscriptions and sets each part to null, which is why the redraw methods check parts for null.
 * INT_AutoSize divides the client area using SplitRatio, which the constructor may load from a
 * file under the user's documents folder.
 */
using calneVo;
using zalneBex;
using elbeRen;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace StrategyPanels
{
	internal sealed partial class StrategyPanel : AbstractPartControl
	{
		/// <summary>
		/// Adds e to OptionCalcRequested without a lock. It combines e with the value it last read
		/// and stores the result only if the field still holds that value. If another thread
		/// changed the field in between, CompareExchange returns the newer value and the loop
		/// retries with it. When the field is null, Delegate.Combine returns e itself.
		/// </summary>
		public void AddOptionsEvaluatorHandler(OptionCalc.OnCreateOptionsEvaluatorDelegate e)
		{
			OptionCalc.OnCreateOptionsEvaluatorDelegate current = OptionCalcRequested;
			OptionCalc.OnCreateOptionsEvaluatorDelegate original;
			do
			{
				original = current;
				OptionCalc.OnCreateOptionsEvaluatorDelegate combined = (OptionCalc.OnCreateOptionsEvaluatorDelegate)Delegate.Combine(original, e);
				current = Interlocked.CompareExchange(ref OptionCalcRequested, combined, original);
			}
			while (current != original);
		}

		/// <summary>
		/// marketOverview fixes the layout for the life of the panel: dataSource.IsActive records
		/// the choice, and INT_AutoSize later branches on it.
		/// </summary>
		public StrategyPanel(bool marketOverview = false)
		{
			dataSource = new StrategySummaryControl.ViewHandlers();
			SplitRatio = 0.55;
			// BuildLayout runs before any of the layout controls below are touched.
			BuildLayout();
			BasketControl.OnVisibleRequired += OnLayoutChanged;
			BasketControl.OnResizeRequired += OnSplitterMoved;
			BasketControl.OnOrdersCompleted += OnStrategyChanged;
			BasketControl.OnShowOrderManager += OnRedrawRequested;
			// Market overview docks the top panel and its splitter to the right and the bottom
			// panel and its splitter to the top. It hosts a CtlSimpleChain that gets no event
			// subscriptions.
			if (marketOverview)
			{
				dataSource.IsActive = true;
				TopPanel.Dock = DockStyle.Right;
				BottomSplitter.Dock = DockStyle.Right;
				BottomPanel.Dock = DockStyle.Top;
				TopSplitter.Dock = DockStyle.Top;
				SimpleChainControl = new CtlSimpleChain
				{
					Dock = DockStyle.Fill,
					TabIndex = 7
				};
				dataSource.Panel.Controls.Add(SimpleChainControl);
			}
			else
			{
				// Each handler attached in this branch is detached in Dispose, so adding a
				// subscription here needs a matching removal there.
				ChainControl = new ctlChain
				{
					Dock = DockStyle.Fill,
					TabIndex = 7
				};
				dataSource.Panel.Controls.Add(ChainControl);
				IxroLio.Strategy.Resources.ctlGeneral.SetChainFlags(ChainControl, false, 551, 539);
				IxroLio.Strategy.Resources.ctlGeneral.SetChainFlags(ChainControl, true, 21, 40);
				IxroLio.Strategy.Resources.Forms.frmStrategySettings.SetChainRealTime(ChainControl, true, 23, '\u0017');
				IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SetControlMode(ChainControl, ctlChain.ChainControlMode.Normal, 126, 103);
				IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.SetChainNumExpiries(ChainControl, 4, 270, 344);
				ExposureGridControl.SetStrikesFromAtm(ChainControl, 9, '\u03A4', 1013);
				IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetSelectedExpiry<ctlChain, OptionChainTradingClassExpirySelection>(ChainControl, null, 213, 137);
				SecuritySelectionForm.SetWhatIf(ChainControl, false, 521, 527);
				StrategySettingsPanel.SetLegendVisible(ChainControl, false, 984, 996);
				IxroLio.Strategy.Resources.ctlStrategyLegs.SetChainDefaultLayout(ChainControl, ctlChain.ChainInitialLayout.CHAIN, '\u0385', 992);
				ChainControl.OnAddOption += CreateOption;
				ChainControl.OnSetOptionQuantity += AddOptionTrade;
				ChainControl.OnSetCustomExpiriesFilter += SetCustomExpiries;
				ChainControl.OnSetCustomStrikesFilter += SetCustomStrikes;
				ChainControl.OnSetNumExpiriesFilter += SetNumExpiries;
				ChainControl.OnSetNumStrikesFilter += SetNumStrikes;
				ChainControl.OnAfterFullRedraw += NotifySelectionChanged;
				ChainControl.OnDetachRequest += OnDataLoaded;
				ChainControl.OnFiltersChanged += OnSettingsChanged;
				ChainControl.OnLayoutChanged += OnViewRefreshed;
			}
			DataPanel.IsLegendVisible = true;
			DataPanel.OnSecurityEdited += OnUnderlyingChanged;
			DataPanel.OnRequestOpenStrategySettings += OnRecalcRequested;
			DataPanel.OnCreateOptionsEvaluator += OnOptionCalcRequested;
			DataPanel.OnOptionRecalculated += OnDataSourceChanged;
			DataPanel.OnAddFuture += ShowFuturesSelector;
			ChartsPanel.PagerAlignment = eTabStripAlignment.Left;
			CreateDefaultLayout();
			string splitFile = Path.Combine(UserFolders.Documents, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735141, 12L, 14, 5));
			double ratio;
			// The stored ratio is used only if it parses with the invariant culture after line
			// breaks are stripped, and if it lies strictly between 0 and 1. For example, "0.7"
			// gives 0.7, while "1", "0", a missing file or unreadable text keep the default of
			// 0.55.
			if (File.Exists(splitFile) && double.TryParse(File.ReadAllText(splitFile).Replace(Environment.NewLine, string.Empty).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out ratio) && ratio > 0.0 && ratio < 1.0)
			{
				SplitRatio = ratio;
			}
			// Set last, so a pending auto-size is flagged only once construction has finished;
			// INT_AutoSize clears it.
			m_autoSize = true;
		}

		/// <summary>
		/// Releases the panel's parts by calling Dispose(true) directly.
		/// </summary>
		public void Close2()
		{
			Dispose(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are removed before each part is released, so chain, data and basket
				// events no longer call into this panel. Every part is then set to null, which the
				// redraw methods check for.
				if (ChainControl != null)
				{
					dataSource.Panel.Controls.Remove(ChainControl);
					ChainControl.OnAddOption -= CreateOption;
					ChainControl.OnSetOptionQuantity -= AddOptionTrade;
					ChainControl.OnSetCustomExpiriesFilter -= SetCustomExpiries;
					ChainControl.OnSetCustomStrikesFilter -= SetCustomStrikes;
					ChainControl.OnSetNumExpiriesFilter -= SetNumExpiries;
					ChainControl.OnSetNumStrikesFilter -= SetNumStrikes;
					ChainControl.OnAfterFullRedraw -= NotifySelectionChanged;
					ChainControl.OnDetachRequest -= OnDataLoaded;
					ChainControl.OnFiltersChanged -= OnSettingsChanged;
					ChainControl.OnLayoutChanged -= OnViewRefreshed;
					IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.ResetChainFilters(ChainControl, 394, 397);
					ChainControl = null;
				}
				if (SimpleChainControl != null)
				{
					dataSource.Panel.Controls.Remove(SimpleChainControl);
					IxroLio.Strategy.Controls.Views.ctlPayoff.DisposeComponent<Component>(SimpleChainControl, 929, 1011);
					SimpleChainControl = null;
				}
				if (ChartsPanel != null)
				{
					IxroLio.Strategy.Controls.Views.ctlPayoff.DisposeComponent<Component>(ChartsPanel, 941, 1023);
					ChartsPanel = null;
				}
				if (PropertiesPanel != null)
				{
					IxroLio.Strategy.Controls.Views.ctlPayoff.DisposeComponent<Component>(PropertiesPanel, 776, 858);
					PropertiesPanel = null;
				}
				if (DataPanel != null)
				{
					DataPanel.OnSecurityEdited -= OnUnderlyingChanged;
					DataPanel.OnRequestOpenStrategySettings -= OnRecalcRequested;
					DataPanel.OnCreateOptionsEvaluator -= OnOptionCalcRequested;
					DataPanel.OnOptionRecalculated -= OnDataSourceChanged;
					DataPanel.OnAddFuture -= ShowFuturesSelector;
					IxroLio.Strategy.Controls.Views.ctlPayoff.DisposeComponent<Component>(DataPanel, 805, 887);
					DataPanel = null;
				}
				if (BasketControl != null)
				{
					BasketControl.OnVisibleRequired -= OnLayoutChanged;
					BasketControl.OnResizeRequired -= OnSplitterMoved;
					BasketControl.OnOrdersCompleted -= OnStrategyChanged;
					BasketControl.OnShowOrderManager -= OnRedrawRequested;
					BasketControl.Dispose();
					BasketControl = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				StrategyView = null;
			}
			base.Dispose(disposing);
		}

		protected override void INT_FullRedraw()
		{
			// The pass is skipped when either check on this panel returns true, and also when no
			// strategy is loaded.
			if (FuturesOptionsWarningForm.IsControlReady(this, 684, 666) || PriceFilterDialog.IsControlUsable(this, 646, 648))
			{
				return;
			}
			if (strategy == null)
			{
				return;
			}
			// Any exception is logged and swallowed. A failure in one part leaves the later parts
			// in this pass unredrawn, but it does not reach the caller.
			try
			{
				SecuritySelectionForm.RedrawPart(PropertiesPanel, 509, '\u019C');
				if (ChainControl != null)
				{
					FuturesOptionsWarningForm.RefreshPartControl(ChainControl, '\u01D5', 509);
				}
				if (SimpleChainControl != null)
				{
					FuturesOptionsWarningForm.RefreshPartControl(SimpleChainControl, '\u0399', 945);
				}
				SecuritySelectionForm.RedrawPart(ChartsPanel, 13, 'l');
				BasketControl.FullRedraw();
				// AutoFinalize runs before the data panel's own full redraw.
				DataPanel.AutoFinalize();
				DataPanel.FullRedraw();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// A lighter pass than INT_FullRedraw, with the same guards but no exception handling. Each
		/// part is null-checked because Dispose may already have cleared it.
		/// </summary>
		protected override void INT_Redraw()
		{
			if (FuturesOptionsWarningForm.IsControlReady(this, 978, 996) || PriceFilterDialog.IsControlUsable(this, 345, 343))
			{
				return;
			}
			if (strategy == null)
			{
				return;
			}
			if (PropertiesPanel != null)
			{
				FuturesOptionsWarningForm.RefreshPartControl(PropertiesPanel, '\u036F', 839);
			}
			if (ChainControl != null)
			{
				FuturesOptionsWarningForm.RefreshPartControl(ChainControl, '\u0147', 367);
			}
			if (SimpleChainControl != null)
			{
				FuturesOptionsWarningForm.RefreshPartControl(SimpleChainControl, '7', 31);
			}
			if (ChartsPanel != null)
			{
				FuturesOptionsWarningForm.RefreshPartControl(ChartsPanel, '\u0295', 701);
			}
			BasketControl?.FastRedraw();
			((AbstractPartControl)DataPanel)?.FastRedraw();
		}

		protected override void INT_AutoSize()
		{
			// Layout is suspended so that the size changes below take effect together at
			// ResumeLayout.
			SuspendLayout();
			m_autoSize = false;
			if (dataSource.IsActive)
			{
				PropertiesPanel.Height = PropertiesPanel.GetIdealHeight();
				// The bottom panel gets half of what the top panel's dimension leaves after the
				// top splitter's dimension is subtracted.
				BottomPanel.Height = (int)Math.Round((IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension<Control>(TopPanel, '\u03F3', 1014) - IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension<Control>(TopSplitter, '\u00CE', 203)) * 0.5);
				// For example, a client width of 1000 with a splitter dimension of 4 gives
				// TopPanel.Width = round(996 * 0.5) = 498.
				TopPanel.Width = (int)Math.Round((ClientSize.Width - IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension<Control>(BottomSplitter, '\u0019', 31)) * 0.5);
			}
			else
			{
				BottomPanel.Width = (int)Math.Round((IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension<Control>(TopPanel, '\u01C2', 452) - IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension<Control>(TopSplitter, '$', 34)) * 0.5);
				int idealHeight = PropertiesPanel.GetIdealHeight();
				PropertiesPanel.Height = idealHeight;
				// For example, with a height of 800, an ideal properties height of 150, a splitter
				// height of 5 and a ratio of 0.55, the result is (800 - 150 - 5) * 0.55 = 354.75,
				// rounded to 355. Math.Round sends exact halves to the even neighbour.
				TopPanel.Height = (int)Math.Round((ClientSize.Height - idealHeight - BottomSplitter.Height) * SplitRatio);
			}
			ResumeLayout();
		}
	}
}
