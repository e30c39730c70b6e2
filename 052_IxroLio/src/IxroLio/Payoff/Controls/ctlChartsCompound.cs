/*
 * A tabbed chart panel that hosts a payoff chart and, when present, history, greeks, open
 * interest, gamma exposure and futures term structure views, and keeps them in step. The Strategy,
 * HasCrosshair and PagerAlignment setters each push one value out to every hosted child that
 * currently exists, skipping null ones. The constructor must create ChartControls and its queue
 * before InitializeComponent; it then colours the tab strips from the metro canvas colour, selects
 * the first tab everywhere and wires the payoff chart's settings event. Dispose releases each
 * child and clears its reference.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

using galdaLio.Strategies;

using IxroLio.OpenInterest.Views;
using IxroLio.GammaExposure.Views;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Portfolio;

using Support;

namespace IxroLio.Payoff.Controls
{
   public partial class ctlChartsCompound : AbstractPartControl
   {
      private CtlPortfolioHistoryDataChart portfolioHistoryChart;
      private CtlPortfolioHistoryDataChart PortfolioChartSecondary;
      private CtlStrategyGreeksChart greeksChart;
      private CtlPortfolioHistoryDataChart.ChartStatus chartStatus;
      private CtlPortfolioHistoryDataChart.ChartStatus greeksHistoryStatus;
      private frmPortfolioHistoryDataEditor historyDataEditor;
      private CurrentViewEnum currentView;
      private IContainer components;
      public ctlSimplePayoff payoff;
      private SuperTabItem PayoffTab;
      private SuperTabControlPanel overviewPanel;
      private SuperTabControlPanel historyPanel;
      private SuperTabItem SimplePayoffTab;
      private SuperTabControlPanel greeksPanel;
      private SuperTabItem GammaExposureTab;
      private SuperTabItem OpenInterestTab;
      private SuperTabControl MainTabs;
      private PanelEx riskRewardPanel;
      private PanelEx ContentPanel;
      private PanelEx rightPanel;
      private PanelEx bottomPanel;
      private SuperTabControlPanel openInterestPanel;
      private SuperTabControlPanel leftPagePanel;
      private PanelEx greeksPanel2;
      private SuperTabControlPanel TabPanel;
      private PanelEx footerPanel;
      private SuperTabControlPanel gammaPanel;
      /// <summary>
      /// Holds the shared references to the tab controls and optional child views that the property
      /// setters and Dispose reach through; any of the views may be null.
      /// </summary>
      private PayoffTemplateSettings.ViewControls ChartControls;

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable(false)]
      public override StrategyContext Strategy
      {
         get => strategy;
         set
         {
            // The base setter runs first, and the getter reads the inherited strategy field, so
            // the new value is already readable before any child receives it.
            base.Strategy = value;
            // The payoff chart gets the strategy without a null check, unlike every child below,
            // so this setter expects payoff to exist and not yet be disposed.
            ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(payoff, value, 912, 'Κ');
            if (ChartControls.GreeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(ChartControls.GreeksChart, value, 115, 'y');
            }
            if (greeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(greeksChart, value, 596, 'ɞ');
            }
            if (ChartControls.HistoryGreeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(ChartControls.HistoryGreeksChart, value, 534, 'Ȝ');
            }
            if (ChartControls.HistoryRiskReward != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(ChartControls.HistoryRiskReward, value, 787, '̙');
            }
            if (PortfolioChartSecondary != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(PortfolioChartSecondary, value, 931, 'Ω');
            }
            if (portfolioHistoryChart != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(portfolioHistoryChart, value, 550, 'Ȭ');
            }
            if (ChartControls.OpenInterestView != null)
            {
               ctlPayoffTemplateOpenInterest.SetPartStrategy<AbstractPartControl, StrategyContext>(ChartControls.OpenInterestView, value, 346, 'Ő');
            }
            if (ChartControls.GammaExposureView != null)
            {
               // The gamma exposure and futures term structure views are set through their own
               // Strategy properties rather than the shared helper used above.
               ChartControls.GammaExposureView.Strategy = value;
            }
            if (ChartControls.FuturesTermStructure != null)
            {
               ChartControls.FuturesTermStructure.Strategy = value;
            }
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool HasCrosshair
      {
         // The getter reports only the payoff chart's state; the child views are written by the
         // setter but never read back.
         get => payoff.HasCrosshair;
         set
         {
            payoff.HasCrosshair = value;
            if (ChartControls.HistoryRiskReward != null)
            {
               ChartControls.HistoryRiskReward.HasCrosshair = value;
            }
            if (ChartControls.GammaExposureView != null)
            {
               PayoffTemplateSettings.SetHasCrosshair<CtlViewGammaExposure>(ChartControls.GammaExposureView, value, 'Ķ', 'ű');
            }
            if (ChartControls.OpenInterestView != null)
            {
               ChartControls.OpenInterestView.HasCrosshair = value;
            }
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public eTabStripAlignment PagerAlignment
      {
         get
         {
            // Reads only the main tab control, so the inner strips, which the setter forces to a
            // different side, never affect the returned value.
            return PayoffSettingsControl.GetTabAlignment<SuperTabControl>(ChartControls.MainTabControl, 'ŗ', 282);
         }
         set
         {
            PayoffTemplateControl.SetTabAlignment<SuperTabControl>(ChartControls.MainTabControl, value, 202, '·');
            // The inner strips are kept at right angles to the main one: a Left or Right main
            // strip sends the inner tab controls and views to Top, and any other value sends them
            // to Left. For example, setting Right gives inner tabs on Top, while setting Top gives
            // inner tabs on Left.
            if (value == eTabStripAlignment.Left || value == eTabStripAlignment.Right)
            {
               PayoffTemplateControl.SetTabAlignment<SuperTabControl>(ChartControls.InnerTabControl, eTabStripAlignment.Top, 803, '͞');
               PayoffTemplateControl.SetTabAlignment<SuperTabControl>(MainTabs, eTabStripAlignment.Top, 532, 'ɩ');
               // Tab text is turned off horizontal only in this Left/Right branch; the Left branch
               // below leaves that setting as it was.
               PayoffSettingsControl2.SetHorizontalText<SuperTabControl>(ChartControls.InnerTabControl, false, 941, 'Σ');
               PayoffSettingsControl2.SetHorizontalText<SuperTabControl>(MainTabs, false, 912, 'Ξ');
               if (ChartControls.OpenInterestView != null)
               {
                  SetTabAlignment<CtlViewOpenInterest>(ChartControls.OpenInterestView, eTabStripAlignment.Top, 207, '\u0090');
               }
               if (ChartControls.GammaExposureView != null)
               {
                  PayoffTemplateSettings.SetTabAlignment<CtlViewGammaExposure>(ChartControls.GammaExposureView, eTabStripAlignment.Top, 94, 'e');
               }
               // Returning here keeps the Left layout below from overwriting the Top layout just
               // applied.
               return;
            }
            PayoffTemplateControl.SetTabAlignment<SuperTabControl>(ChartControls.InnerTabControl, eTabStripAlignment.Left, 447, 'ǂ');
            MainTabs.TabAlignment = eTabStripAlignment.Left;
            if (ChartControls.OpenInterestView != null)
            {
               ChartControls.OpenInterestView.TabAlignment = eTabStripAlignment.Left;
            }
            if (ChartControls.GammaExposureView != null)
            {
               ChartControls.GammaExposureView.TabAlignment = eTabStripAlignment.Left;
            }
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public CurrentViewEnum CurrentView
      {
         get => currentView;
         // Private setter: outside code can read the current view but not change it.
         private set => currentView = value;
      }

      public ctlChartsCompound()
      {
         // ChartControls and its queue must exist before InitializeComponent runs; this
         // constructor never assigns ChartControls.MainTabControl or InnerTabControl itself, yet
         // reads both straight after the call.
         ChartControls = new PayoffTemplateSettings.ViewControls();
         ChartControls.PendingControls = new ConcurrentQueue<Control>();
         InitializeComponent();
         MetroColorGeneratorParameters parameters;

         // Paints the main pager background with a single metro-derived colour, so the gradient is
         // a flat fill.
         SuperTabLinearGradientColorTable pagerBackground = ColorSettingsControl.GetSuperTabBackgroundTable<SuperTabColorTable>(OpenInterestPayoffPanel.GetSuperTabColorTable<SuperTabControl>(ChartControls.MainTabControl, 828, 815), '\u0017', '&');
         Color[] pagerColors = new Color[1];
         parameters = GetMetroColorParameters('D', 62);
         pagerColors[0] = ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, 'Ʀ', 458);
         OpenInterestPayoffPanel.SetGradientColors<SuperTabLinearGradientColorTable>(pagerBackground, pagerColors, 'ģ', 327);
         SuperTabControlBoxStateColorTable pagerControlBox = PayoffSettingsControl2.GetControlBoxColorTable<SuperTabColorTable>(OpenInterestPayoffPanel.GetSuperTabColorTable<SuperTabControl>(ChartControls.MainTabControl, 821, 806), 560, 'ɚ');
         parameters = GetMetroColorParameters('\u001D', 103);
         // The control box image is chosen by comparing the brightness of a resolved metro colour
         // against 127, so light and dark backgrounds each get a contrasting colour.
         ctlXHistoryRiskReward.SetStateImage<SuperTabControlBoxStateColorTable>(pagerControlBox, IxroLio.Payoff.Resources.ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, 'ǳ', 415), 162, 240) > 127 ? ColorSettingsControl.ResolveColor('\0', 75) : GetLookupColor('̂', '͌'), 403, 'ǧ');

         SuperTabLinearGradientColorTable viewBackground = ColorSettingsControl.GetSuperTabBackgroundTable<SuperTabColorTable>(OpenInterestPayoffPanel.GetSuperTabColorTable<SuperTabControl>(ChartControls.InnerTabControl, 138, 153), 'ċ', 'ĺ');
         Color[] viewColors = new Color[1];
         parameters = GetMetroColorParameters('ĝ', 359);
         viewColors[0] = ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, 'Ŀ', 339);
         OpenInterestPayoffPanel.SetGradientColors<SuperTabLinearGradientColorTable>(viewBackground, viewColors, 'ȏ', 619);
         SuperTabControlBoxStateColorTable viewControlBox = PayoffSettingsControl2.GetControlBoxColorTable<SuperTabColorTable>(OpenInterestPayoffPanel.GetSuperTabColorTable<SuperTabControl>(ChartControls.InnerTabControl, 148, 135), 665, '˳');
         parameters = GetMetroColorParameters('ͭ', 791);
         // Light canvas colours get a black control box image and dark ones white; a luminance of
         // 128 gives black and 127 gives white.
         viewControlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Black : Color.White;

         // The inner MainTabs strip is coloured straight from the style manager's canvas colour
         // rather than through the helper calls used for the other two tab controls.
         MainTabs.TabStripColor.Background.Colors = new Color[1]
         {
            StyleManager.MetroColorGeneratorParameters.CanvasColor
         };
         MainTabs.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

         // Every tab control starts on its first tab.
         ChartControls.MainTabControl.SelectedTabIndex = 0;
         ChartControls.InnerTabControl.SelectedTabIndex = 0;
         MainTabs.SelectedTabIndex = 0;
         // Opening settings on the payoff chart leads to the template editor; the subscription
         // lasts until payoff is disposed below.
         payoff.OnOpenSettings += OpenTemplateEditor;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // The history data editor form is closed first so it no longer refers to the charts
            // being released below.
            if (historyDataEditor != null)
            {
               ctlXHistoryRiskReward.CloseForm<Form>(historyDataEditor, 434, 'Ǥ');
            }
            if (payoff != null)
            {
               payoff.Dispose();
               // Each reference is nulled after disposal so a second Dispose call skips the child
               // instead of disposing it again.
               payoff = null;
            }
            if (ChartControls.HistoryRiskReward != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(ChartControls.HistoryRiskReward, 749, 763);
               ChartControls.HistoryRiskReward = null;
            }
            if (PortfolioChartSecondary != null)
            {
               // A fresh EventHandler for the same method and instance is equal to the one created
               // when subscribing, so it can be used to detach the earlier handler. Detaching
               // before disposal leaves the chart holding no delegate that points back at this
               // control.
               PayoffTemplateControl.DetachEditHandler<CtlPortfolioHistoryDataChart, EventHandler>(PortfolioChartSecondary, new EventHandler(OpenHistoryEditor), 466, 473);
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(PortfolioChartSecondary, 994, 1012);
               PortfolioChartSecondary = null;
            }
            if (portfolioHistoryChart != null)
            {
               PayoffTemplateControl.DetachEditHandler<CtlPortfolioHistoryDataChart, EventHandler>(portfolioHistoryChart, new EventHandler(OpenHistoryEditor), 190, 181);
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(portfolioHistoryChart, 940, 954);
               portfolioHistoryChart = null;
            }
            if (ChartControls.GreeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(ChartControls.GreeksChart, 539, 525);
               ChartControls.GreeksChart = null;
            }
            if (greeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(greeksChart, 610, 628);
               greeksChart = null;
            }
            if (ChartControls.HistoryGreeksChart != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(ChartControls.HistoryGreeksChart, 150, 128);
               ChartControls.HistoryGreeksChart = null;
            }
            if (ChartControls.OpenInterestView != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(ChartControls.OpenInterestView, 223, 201);
               ChartControls.OpenInterestView = null;
            }
            if (ChartControls.GammaExposureView != null)
            {
               ctlPayoffTemplateOpenInterest.DisposeComponent<Component>(ChartControls.GammaExposureView, 125, 107);
               ChartControls.GammaExposureView = null;
            }
            if (ChartControls.FuturesTermStructure != null)
            {
               ChartControls.FuturesTermStructure.Dispose();
               ChartControls.FuturesTermStructure = null;
            }
            if (components != null)
            {
               // The designer container goes last, after every child held outside it has been
               // released.
               components.Dispose();
               components = null;
            }
         }
         // Called outside the disposing check so the base class cleans up on both the explicit and
         // the finalizer path.
         base.Dispose(disposing);
      }
   }
}
