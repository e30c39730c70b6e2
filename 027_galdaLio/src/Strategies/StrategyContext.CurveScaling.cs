/*
 * Persists the strategy's underlyings to SQLite and turns per-point curve arrays into scaled
 * values in place. SaveUnderlyings runs a setup command, writes one row per live underlying with
 * its ID and position, then lets each underlying save itself on the same connection.
 * ScaleByExchangeRate multiplies a curve either by a fixed exchange rate or, when the exchange
 * underlying is the main one, by each point's own spot level via FillSpotRange.
 * FillExposureFromSpline instead adds InitialExposure's spline values along the same evenly spaced
 * spot grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using DevComponents.DotNetBar.SuperGrid;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using System.Numerics;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using zalneBex;
using Loader;


namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {

#region Database Methods
        /// <summary>
        /// Returns true only if at least one underlying's own SaveToDatabase reports success, so an
        /// empty or all-disposed list gives false even though the first command still ran.
        /// </summary>
        private bool SaveUnderlyings(SQLiteConnection connection)
        {
            bool eh = false;

            if (connection == null)
            {
                return false;
            }
            try
            {
                // Runs before any rows are written, so it happens even when UnderlyingList turns
                // out to be null.
                using (DbCommand cmd = new SQLiteCommand(PortfolioViewHistoryDataSettings.ႨႰ(356346602, 7, 5, null), connection))
                {
                    cmd.ExecuteNonQuery();
                }

                List<Underlying> underlyingList = null;
                if (UnderlyingList != null)
                {
                    // Iterating a copy keeps the loop independent of later changes to
                    // UnderlyingList during the writes.
                    underlyingList = new List<Underlying>(UnderlyingList);
                }


                if (underlyingList == null)
                {
                    return false;
                }


                using (DbCommand cmd = new SQLiteCommand(@"INSERT OR REPLACE INTO argotdatahistoricalData(valuationDate, RicHash, RefreshDate, T_B, L_RX, R_Split, F_Div_UN, C_Div_SC, ST_FX, F_DIV_FX, C_H_FLD,splitUID)
VALUES(@valuationDate,@RicHash, @RefreshDate, @T_B, @L_RX, @R_Split, @F_Div_UN, @C_Div_SC, @ST_FX, @F_DIV_FX, @C_H_FLD,@initialPriceUID)", connection))
                {
                    // Counts only rows actually written, so skipped null or disposed entries leave
                    // no gaps in the stored positions.
                    int i = 0;
                    foreach (Underlying underlying in underlyingList)
                    {
                        if (underlying != null && !underlying.IsDisposed)
                        {
                            (cmd as SQLiteCommand).Parameters.Clear();

                            SQLiteParameter idParameter = new SQLiteParameter(AssemblyResolver.Ⴈ(5, 10, 330496880, null));
                            idParameter.DbType = DbType.String;
                            idParameter.Value = underlying.ID.ToString();
                            (cmd as SQLiteCommand).Parameters.Add(idParameter);

                            SQLiteParameter indexParameter = new SQLiteParameter(AssemblyResolver.Ⴈ(6, 5, 330492568, null));
                            indexParameter.DbType = DbType.Int32;
                            indexParameter.Value = i;
                            (cmd as SQLiteCommand).Parameters.Add(indexParameter);

                            cmd.ExecuteNonQuery();
                            i++;

                            // Any single success sets the flag and later failures never clear it,
                            // so a mixed result still returns true.
                            if (underlying.SaveToDatabase(connection))
                            {
                                eh = true;
                            }
                        }

                    }


                }


            }
            catch (Exception xada)
            {

                // Any exception, including one from an underlying's own save, discards earlier
                // successes and makes the method return false.
                zalneBex.Logger.Iceberg.Error(xada);
                eh = false;


            }
            return eh;
        }

        private void ScaleByExchangeRate(ref double[] point, double StartValue, double EndValue, int Length)
        {
            // A length mismatch or missing exchange data leaves the array untouched rather than
            // scaling part of it.
            if (point is null || point.Length < 1 || point.Length != Length || MonetaryExchangeInfo is null || UserDefinedMainUnderlying is null)
            {
                return;
            }
            switch (MonetaryExchangeInfo.ExchangeMode)
            {
                case StrategyMonetaryExchangeMode.NONE:
                {
                    break;
                }
                case StrategyMonetaryExchangeMode.UNDERLYING:
                {
                    // When the rate is tied to the main underlying itself, each point is
                    // multiplied by its spot level instead of a single rate.
                    if (MonetaryExchangeInfo.UnderlyingID.Equals(UserDefinedMainUnderlying.ID))
                    {
                        FillSpotRange(ref point, StartValue, EndValue, Length);
                        break;
                    }
                    double fX = MonetaryExchangeInfo.CurrentExchangeRate;
                    // A rate of exactly 1.0 would leave the values unchanged, so the
                    // multiplication is skipped.
                    if (!fX.Equals(1.0))
                    {
                        if (Vector.IsHardwareAccelerated)
                        {
                            Vector<double> factor = new Vector<double>(fX);
                            int width = Vector<double>.Count;
                            int i = 0;
                            // The strict less-than leaves at least one full block to the scalar
                            // loop: with width 4 and Length 10, vectors cover indices 0 to 7 and
                            // the tail does 8 and 9. With Length 8 they cover only 0 to 3.
                            for (; i < Length - width; i += width)
                            {
                                Vector<double> scaled = new Vector<double>(point, i) * factor;
                                scaled.CopyTo(point, i);
                            }
                            for (; i < Length; i++)
                            {
                                point[i] = point[i] * fX;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < point.Length; i++)
                            {
                                point[i] = point[i] * fX;
                            }
                        }
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Adds, not assigns, the spline value at each grid spot to the existing entry, so callers
        /// must fill or zero the array first.
        /// </summary>
        private void FillExposureFromSpline(ref double[] point, double StartValue, double EndValue, int Length)
        {
            if (point == null || point.Length < 1 || point.Length != Length || InitialExposure == null)
            {
                return;
            }

            double num = StartValue;
            // The step divides by Length, not Length minus one, so EndValue itself is never
            // sampled: Start 0, End 10, Length 5 gives x values 0, 2, 4, 6 and 8.
            double num2 = (EndValue - StartValue) / Length;

            if (Vector.IsHardwareAccelerated)
            {
                int width = Vector<double>.Count;
                int i = 0;
                // Each block evaluates the spline point by point into a temporary array, so only
                // the addition is vectorised. num advances by a whole block per pass to stay
                // aligned with i.
                for (; i < Length - width; i += width)
                {
                    double[] values = new double[width];
                    for (int j = 0; j < width; j++)
                    {
                        double x = num + j * num2;
                        values[j] = WhatIfPlanElement.GetPoint<Spline>(InitialExposure, x, 'ʐ', 'ʐ');
                    }
                    Vector<double> sum = new Vector<double>(point, i) + new Vector<double>(values, 0);
                    sum.CopyTo(point, i);
                    num += width * num2;
                }
                // Continues from the num left by the block loop, so the tail samples carry on the
                // same grid without restarting at StartValue.
                for (; i < Length; i++)
                {
                    point[i] += WhatIfPlanElement.GetPoint<Spline>(InitialExposure, num, 'Ƿ', 'Ƿ');
                    num += num2;
                }
                return;
            }

            for (int i = 0; i < Length; i++)
            {
                point[i] += WhatIfPlanElement.GetPoint<Spline>(InitialExposure, num, 'Ϯ', 'Ϯ');
                num += num2;
            }
        }

        /// <summary>
        /// Multiplies each entry by its own spot level on the same grid as FillExposureFromSpline,
        /// point[i] times StartValue plus i times step.
        /// </summary>
        private void FillSpotRange(ref double[] point, double StartValue, double EndValue, int Length)
        {
            if (point == null || point.Length < 1 || point.Length != Length || MonetaryExchangeInfo == null || UserDefinedMainUnderlying == null)
            {
                return;
            }

            double spot = StartValue;
            double step = (EndValue - StartValue) / Length;

            if (Vector.IsHardwareAccelerated)
            {
                int width = Vector<double>.Count;
                // spots holds the levels for the current block, and the scalar spot is advanced by
                // the same stride. This lets the tail loop pick up exactly where the vector blocks
                // stopped.
                double stride = width * step;
                double[] firstSpots = new double[width];
                for (int j = 0; j < width; j++)
                {
                    firstSpots[j] = spot + j * step;
                }
                Vector<double> spots = new Vector<double>(firstSpots, 0);
                Vector<double> increment = new Vector<double>(stride);
                int i = 0;
                for (; i < Length - width; i += width)
                {
                    Vector<double> scaled = new Vector<double>(point, i) * spots;
                    scaled.CopyTo(point, i);
                    spots += increment;
                    spot += stride;
                }
                // With Start 100, End 110, Length 10 and width 4, blocks use spots 100 to 107 and
                // the tail multiplies indices 8 and 9 by 108 and 109.
                for (; i < Length; i++)
                {
                    point[i] = point[i] * spot;
                    spot += step;
                }
                return;
            }

            for (int i = 0; i < Length; i++)
            {
                point[i] = point[i] * spot;
                spot += step;
            }
        }
        #endregion

    }
}
