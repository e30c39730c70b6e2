using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The second title CashFlowChartPart sets (the hidden text GetTitle
    // gives), a series' name, a legend item's colour, the greeks' top background GreeksSettingsPanel saves, the
    // risk-reward form's strategy (the twin FormRenameStrategy.GetStrategy reads it), the exposure's income colour, the commitment
    // settings, a panel's back colour the settings panels use and the future's underlying price at its expiry
    // SimulationChartPanel.ChartState values (its net price, as the twin PortfolioChartControl reads it), which no file holds.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static string GetChartTitle() => GetTitle();

        internal static string GetElementName<T0>(T0 element, int key1, int key2) where T0 : ChartNamedElement => element.Name;

        internal static void SetLegendColor<T0>(T0 item, Color color, char key1, char key2) where T0 : LegendItem => item.Color = color;

        internal static void SetBackgroundTopColor(PortfolioViewGreeksSettings settings, Color color, int key1, int key2) => settings.BackgroundTopColor = color;

        internal static void SetStrategy<T0, T1>(T1 control, T0 strategy, int key1, int key2) where T0 : StrategyContext where T1 : IxroLio.UI.AbstractPartControl => control.Strategy = strategy;

        internal static Color GetIncomeColor(PortfolioViewExposureSettings settings, int key1, int key2) => settings.IncomeColor;

        internal static object GetCommitment<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewSettings => settings.Commitment;

        internal static double GetPriceAtExpiry<T0>(T0 underlying, DateTime date, DateTime expiry, double price, int key1, char key2) where T0 : galdaLio.Underlyings.Underlying => underlying.GetNetPrice(date, expiry, price);

        internal static void Ⴓ<T0>(T0 control, Color color, char key1, int key2) where T0 : Control => control.BackColor = color;
    }
}
