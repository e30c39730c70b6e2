using System;
using System.Windows.Forms;
using beeChart;
using lorriTix;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed partial class OrderFilterHandler
        {
            internal void ApplyFilledStatus(object p, EventArgs @as)
            {
                var orderManager = Form.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                {
                    return;
                }
                ExtraItemOne.Checked = !ExtraItemOne.Checked;
                orderManager.StatusFilterFilled = ExtraItemOne.Checked;
            }

            internal void ApplyCancelledStatus(object p, EventArgs @as)
            {
                var orderManager = Form.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                {
                    return;
                }
                CancelledButton.Checked = !CancelledButton.Checked;
                orderManager.StatusFilterCancelled = CancelledButton.Checked;
            }

            internal void ApplyRejectedStatus(object p, EventArgs @as)
            {
                var orderManager = Form.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                {
                    return;
                }
                ExtraItemThree.Checked = !ExtraItemThree.Checked;
                orderManager.StatusFilterRejected = ExtraItemThree.Checked;
            }

            internal void ApplyLegendVisibility(object p, EventArgs @as)
            {
                var orderManager = Form.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                {
                    return;
                }
                orderManager.ToggleLegendVisibility();
                ExtraItemFour.Checked = orderManager.LegendVisible;
            }
        }

        private sealed class HelpMenuHandler
        {
            public ButtonItem AlertsButton;

            public MainRibbonForm OwnerForm;

            internal void ApplyAlertsState(object p, EventArgs @as)
            {
                var spreadView = OwnerForm.GetSpreadView() as ctlSpreadViewControl;
                if (spreadView == null)
                {
                    return;
                }
                if (spreadView.Pair == null)
                {
                    return;
                }
                if (spreadView.Pair.AssetsActions == null)
                {
                    return;
                }
                spreadView.ShowAlerts();
                AlertsButton.Checked = spreadView.Pair.AssetsActions.Active;
            }
        }

        private sealed class BacktestMenuHandler
        {
            public ButtonItem CrosshairButton;

            public MainRibbonForm OwnerForm;

            internal void ApplyCrosshair(object p, EventArgs @as)
            {
                CrosshairButton.Checked = !CrosshairButton.Checked;
                var spreadView = OwnerForm.GetSpreadView() as ctlSpreadViewControl;
                if (spreadView == null)
                {
                    return;
                }
                spreadView.SetCrosshair(CrosshairButton.Checked);
            }
        }

        private sealed class BarLicenseHost
        {
            public ButtonItem LinkedZoomButton;

            public MainRibbonForm OwnerForm;

            internal void ApplyLinkedZoom(object p, EventArgs @as)
            {
                var spreadView = OwnerForm.GetSpreadView() as ctlSpreadViewControl;
                if (spreadView == null)
                {
                    return;
                }
                LinkedZoomButton.Checked = !LinkedZoomButton.Checked;
                spreadView.LinkedZoom = LinkedZoomButton.Checked;
            }
        }

        private sealed class ChartSettingsMenuHandler
        {
            public ButtonItem AutoLevelsButton;

            public ButtonItem OptimizedLevelsButton;

            public ButtonItem ManualLevelsButton;

            public MainRibbonForm OwnerForm;

            internal void ApplyZScoreAutoLevels(object p, EventArgs @as)
            {
                AutoLevelsButton.Checked = true;
                OptimizedLevelsButton.Checked = false;
                ManualLevelsButton.Checked = false;
                OwnerForm.ActiveContainer.MaxZScoreInput.Enabled = false;
                OwnerForm.ActiveContainer.MinZScoreInput.Enabled = false;
                (OwnerForm.GetSpreadView() as ctlSpreadViewControl)?.SetZScoreAutoLevels();
            }

            internal void ApplyZScoreOptimizedLevels(object p, EventArgs @as)
            {
                AutoLevelsButton.Checked = false;
                OptimizedLevelsButton.Checked = true;
                ManualLevelsButton.Checked = false;
                OwnerForm.ActiveContainer.MaxZScoreInput.Enabled = false;
                OwnerForm.ActiveContainer.MinZScoreInput.Enabled = false;
                (OwnerForm.GetSpreadView() as ctlSpreadViewControl)?.SetZScoreOptimizedLevels();
            }

            internal void ApplyZScoreManualLevels(object p, EventArgs @as)
            {
                AutoLevelsButton.Checked = false;
                OptimizedLevelsButton.Checked = false;
                ManualLevelsButton.Checked = true;
                OwnerForm.ActiveContainer.MaxZScoreInput.Enabled = true;
                OwnerForm.ActiveContainer.MinZScoreInput.Enabled = true;
                (OwnerForm.GetSpreadView() as ctlSpreadViewControl)?.SetZScoreManualLevels(OwnerForm.ActiveContainer.MaxZScoreInput.Value, OwnerForm.ActiveContainer.MinZScoreInput.Value);
            }
        }

        private sealed class ParameterInputHandler
        {
            public beeUI.beeDoubleInput UpperLevelInput;

            public beeUI.beeDoubleInput LowerLevelInput;

            public MainRibbonForm OwnerForm;

            internal void ApplyManualLevelsOnSpread(object p, EventArgs @as)
            {
                var spreadView = OwnerForm.GetSpreadView() as ctlSpreadViewControl;
                if (spreadView == null)
                {
                    return;
                }
                if (spreadView.ZScoreLevel == ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    spreadView.SetZScoreManualLevels(UpperLevelInput.Value, LowerLevelInput.Value);
                }
            }

            internal void ApplyManualLevelsOnAlert(object p, EventArgs @as)
            {
                var spreadView = OwnerForm.GetSpreadView() as ctlSpreadViewControl;
                if (spreadView == null)
                {
                    return;
                }
                if (spreadView.ZScoreLevel == ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    spreadView.SetZScoreManualLevels(UpperLevelInput.Value, LowerLevelInput.Value);
                }
            }
        }

        private sealed class ChartTitleHandlers
        {
            public PeriodicityPair Periodicity;

            public MainRibbonForm OwnerForm;

            internal void ApplyChartTitle(object p, EventArgs @as)
            {
                var chart = OwnerForm.get_ChartControl() as ctlChart2;
                if (chart == null)
                {
                    return;
                }
                if (!chart.ChangePeriodicity(Periodicity.BasePeriodicity, Periodicity.SecondPeriodicity))
                {
                    return;
                }
                OwnerForm.SetItemTextOnUi(chart, chart.Title);
            }
        }

        private sealed class ChartCrosshairHandlers
        {
            public ButtonItem CrosshairButton;

            internal void ApplyChartCrosshair(object p, EventArgs @as)
            {
                CrosshairButton.Checked = !CrosshairButton.Checked;
                ctlChart2.RibbonSetCrosshairStatus(CrosshairButton.Checked);
            }
        }

        private sealed class AlertContext
        {
            public MainRibbonForm OwnerForm;

            public ctlCointegrationResult Result;

            public MethodInvoker Invoker;

            internal void RunOnUiThread()
            {
                MethodInvoker action = Invoker;
                if (action == null)
                {
                    action = Invoker = UpdateCointegrationMonitor;
                }
                OwnerForm.Invoke(action);
            }

            internal void UpdateCointegrationMonitor()
            {
                var monitor = (object)Result as ctlCointegrationMonitor;
                if (monitor == null)
                {
                    return;
                }
                monitor.RefreshPairs();
                if (OwnerForm.GetCointegrationMonitor() == monitor)
                {
                    OwnerForm.ChartOptionsPanel.ApplyMonitorState(monitor);
                }
            }
        }

        private sealed class ImageButtonHandler
        {
            public ButtonItem MissingDataButton;

            public MainRibbonForm OwnerForm;

            internal void ApplyMissingDataFilter(object p, EventArgs @as)
            {
                MissingDataButton.Checked = !MissingDataButton.Checked;
                OwnerForm.GetCointegrationResult()?.FilterPairsWithMissingData(MissingDataButton.Checked);
            }
        }

        private sealed partial class CointegrationSignalHandlers
        {
            public ctlCointegrationResult Cointegration;

            public MainRibbonForm Owner;

            internal void ApplySignalStatus(object p, EventArgs @as)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Cointegration);
                if (form == null)
                {
                    return;
                }
                form.ShowContent(Owner.GetCurrentContent(), false);
            }
        }
    }
}
