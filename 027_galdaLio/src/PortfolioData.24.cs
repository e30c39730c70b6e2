/*
 * Runs a forward simulation of the portfolio for the given parameters, discarding earlier history
 * first. When the owner window is a Form, a progress form is created on that form's thread and
 * handed to the setup calls and to each calculation step. The mode chooses how the set of dates is
 * built, and CalculateForDates then runs over those dates with the historical volatilities. Errors
 * are logged rather than thrown, and the progress form is always closed at the end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Trading;
using BarabashkaSpreadsheet;
using calneVo;
using renlaVel;
using beeHistoricalData;
using beeSettings;
using DevComponents.DotNetBar;
using beeDataFeed;
using Utils;
using zalneBex;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using elbeRen;
using beeCorrelation;
using galdaLio;
using galdaLio.Resources;
using beeUI;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        public void RunForwardSimulation(PortfolioSimulationParameters parameters)
        {
            // A null argument returns before SimulationParameters or HistoryData are touched, so
            // the previous run's state stays.
            if (parameters == null) return;

            SimulationParameters = parameters;
            // History is cleared before the try block, so it stays cleared even if the run later
            // fails.
            HistoryData.Clear();

            frmProgress progressForm = null;

            try
            {
                var ownerObj = SecurityTooltip.GetOwnerForm();
                // If the owner is not a Form, progressForm stays null and every later call
                // receives null.
                if (ownerObj is Form f)
                    UnderlyingFuture.InvokeDelegateOnControl<Delegate, Control>(f, new MethodInvoker(() =>
                    {
                        progressForm = new frmProgress();
                    }));

                FXOptionFendetixBlackScholesCall.NotifySetupProgress<frmProgress>(progressForm, strategyContexts.Count);
                FXOptionEuropeanCallBarrierUpOut.ShowProgress<frmProgress>(progressForm);
                AverageLoadTradeList.BringProgressToFront<frmProgress>(progressForm);

                HashSet<DateTime> simualedDates = null;

                var changes = GetHistoricalVolatilities();

                PortfolioSimulationMode mode = parameters.Mode;

                // Any other mode leaves simualedDates null, and null is still passed to
                // CalculateForDates.
                switch (mode)
                {
                    case PortfolioSimulationMode.Correlated:
                        {
                            simualedDates = BuildSimulationDateSet(parameters, ref progressForm);
                            break;
                        }
                    case PortfolioSimulationMode.Independent:
                        {
                            simualedDates = CollectTradeDates(parameters, ref progressForm);
                            break;
                        }
                }

                CalculateForDates(parameters.VolatilityChange, simualedDates, ref progressForm, ref changes);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell a failed run
                // from a successful one.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The null check covers the case where no progress form was ever created.
                if (progressForm != null)
                    progressForm.Close();
            }
        }
    }
}
