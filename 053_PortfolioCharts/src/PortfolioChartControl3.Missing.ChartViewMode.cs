using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    /// <summary>
    /// The members the portfolio files call on PortfolioChartControl3 that only its other version (src/PortfolioChartControl3.3.cs,
    /// left out) holds; joined here, as they stand there, to the copy built (src/PortfolioChartControl3.2.cs).
    /// </summary>
    internal sealed partial class PortfolioChartControl3
    {
        public enum ChartViewMode {
            ValueAtRisk,
            Delta,
            Margin
        }

        internal static void SetCellType<T0>(T0 cell, LegendCellType cellType, int code1, char code2) where T0 : LegendCell {
            cell.CellType = cellType;
        }

        internal static DateTime GetExpiryDate<T0>(T0 security, short code1, short code2) where T0 : Security {
            return security.ExpiryDate;
        }

        internal static Underlying GetUnderlying<T0>(T0 option, int code1, char code2) where T0 : Option {
            return option.Underlying;
        }

        internal static Color GetForegroundColor<T0>(T0 settings, int code1, char code2) where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings {
            return settings.ForegroundColor;
        }

        internal static double NiceRound(double value, short code1, int code2) {
            return Extensions.NiceNumber(value);
        }

        internal static Color GetDeltaColor<T0>(T0 settings, char code1, char code2) where T0 : galdaLio.Portfolio.PortfolioViewGreeksSettings {
            return settings.DeltaColor;
        }
    }
}
