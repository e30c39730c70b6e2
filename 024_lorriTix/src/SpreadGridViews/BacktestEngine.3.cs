/*
 * Static numeric helpers for backtesting spread and z-score series: ComputeCrossingStatistics
 * writes extremes, crossing counts and crossing intervals into a results object, and the other
 * methods count leading-trimmed observations, turn tick values into dates, and build trailing
 * rolling means, rolling variances, a root-mean-square deviation and element-wise square roots.
 * RollingStandardDeviation calls RollingMean and skips every window that RollingMean marked as
 * NaN, so the two share the same window layout. Every method catches its own exceptions, logs them
 * through CointegrationView.SelectLogger and then returns null, 0 or nothing, so callers must
 * check the returned value instead of expecting an exception.
 */
using System;

namespace SpreadGridViews
{
    internal static partial class BacktestEngine
    {
        /// <summary>
        /// The method returns early and leaves results untouched when results is null, when either
        /// series is null, or when spread and zscore differ in length, because both series are
        /// walked with one shared index.
        /// </summary>
        private static void ComputeCrossingStatistics(ref lorriTix.JohansenCointegrationResults results)
        {
            double maxSpread, maxZScore, minSpread, minZScore;
            int spreadCrossings, zscoreCrossings, lastSpreadCross, lastZScoreCross, count, index;
            double spreadValue, zscoreValue;
            try
            {
                if (results == null)
                    return;
                if (results.spread == null)
                    return;
                if (results.zscore == null)
                    return;
                if (results.spread.Length != results.zscore.Length)
                    return;

                // 初始化变量
                maxSpread = double.NegativeInfinity; // 最大价差值
                maxZScore = double.NegativeInfinity; // 最大Z-Score值
                minSpread = double.PositiveInfinity; // 最小价差值
                minZScore = double.PositiveInfinity; // 最小Z-Score值
                spreadCrossings = 0; // 价差穿越1的次数
                zscoreCrossings = 0; // Z-Score穿越0的次数
                // Both "last cross" positions are assigned only when index > 0, so the later "> 0"
                // checks mean "at least one crossing happened", whichever start value (-1 or 0) is
                // used.
                lastSpreadCross = -1; // 上一次价差穿越1的位置
                lastZScoreCross = 0; // 上一次Z-Score穿越0的位置
                count = results.spread.Length; // 数据点总数
                
                // 统计数据
                for (index = 0; index < count; index++)
                {
                    // 价差统计
                    spreadValue = results.spread[index];
                    
                    // 最大最小值计算
                    if (spreadValue > maxSpread) 
                        maxSpread = spreadValue;
                    // NaN compares false against everything, so NaN points never change the
                    // extremes and never count as a side of a crossing.
                    if (spreadValue < minSpread) 
                        minSpread = spreadValue;
                    
                    // 穿越计算
                    if (spreadValue > 1.0)
                    {
                        // A crossing needs the current and previous values to be strictly on
                        // opposite sides of 1.0. In the sequence 0.5, 1.0, 1.5 no crossing is
                        // counted, because a value exactly at 1.0 matches neither branch and also
                        // breaks the pair with its neighbours.
                        if (index > 0 && results.spread[index - 1] < 1.0)
                        {
                            spreadCrossings++;
                            lastSpreadCross = index; // 记录穿越位置
                        }
                    }
                    else if (spreadValue < 1.0)
                    {
                        if (index > 0 && results.spread[index - 1] > 1.0)
                        {
                            spreadCrossings++;
                            lastSpreadCross = index; // 记录穿越位置
                        }
                    }

                    // Z-Score统计
                    zscoreValue = results.zscore[index];
                    
                    // 最大最小值计算
                    if (zscoreValue > maxZScore) 
                        maxZScore = zscoreValue;
                    if (zscoreValue < minZScore) 
                        minZScore = zscoreValue;
                    
                    // 穿越计算
                    if (zscoreValue > 0.0)
                    {
                        // The z-score test uses the same strict rule around 0.0, so a value of
                        // exactly 0.0, or a NaN, between a negative and a positive value hides
                        // that crossing.
                        if (index > 0 && results.zscore[index - 1] < 0.0)
                        {
                            zscoreCrossings++;
                            lastZScoreCross = index; // 记录穿越位置
                        }
                    }
                    else if (zscoreValue < 0.0)
                    {
                        if (index > 0 && results.zscore[index - 1] > 0.0)
                        {
                            zscoreCrossings++;
                            lastZScoreCross = index; // 记录穿越位置
                        }
                    }
                }

                // 计算额外指标
                results.maxSpreadValue = maxSpread;
                results.minSpreadValue = minSpread;
                // With no points the extremes stay at their infinite start values, and
                // this difference is infinite.
                results.spreadDivergence = maxSpread - minSpread;
                
                results.numCrossings = spreadCrossings;
                // Average interval is points per crossing. For example, 100 points with 4
                // crossings give 25.0, and a divergence of 2.0 then gives an extension of 2.0 / 25
                // = 0.08. Zero crossings give 0 for both values rather than a division by zero.
                results.averageCrossInterval = spreadCrossings > 0 ? (double)count / spreadCrossings : 0;
                // 价差扩张 = 价差最大分化 / 平均穿越间隔
                results.spreadExtendOnCrossInterval = results.averageCrossInterval > 0 ? 
                    results.spreadDivergence / results.averageCrossInterval : 0;
                
                // 计算价差最后穿越距离
                if (lastSpreadCross > 0)
                {
                    // This is the distance from the last crossing to the end of the series. With
                    // count 10 and the last crossing at index 7 it is 3. With no crossing the
                    // field keeps whatever value it already held.
                    results.spreadLastCross = count - lastSpreadCross;
                }
                
                // Z-Score额外指标
                results.maxZScoreValue = maxZScore;
                results.minZScoreValue = minZScore;
                // This reads the final z-score and needs at least one point. With empty arrays the
                // read throws, the catch logs it, and the spread fields set above stay written
                // while the z-score fields below are not.
                results.lastZScoreValue = results.zscore[count - 1];
                
                // 计算Z-Score最大最小值之间的差值
                results.zscoreDivergence = maxZScore - minZScore;
                
                // 存储Z-Score穿越统计
                results.numCrossingsZScore = zscoreCrossings;
                
                // 计算Z-Score穿越距离
                if (lastZScoreCross > 0)
                {
                    // The distance is measured the same way as the spread distance. It is left
                    // unchanged when the z-score never crossed zero.
                    results.lastCrossZScore = count - lastZScoreCross;
                }

                // 计算Z-Score穿越间隔
                results.averageCrossIntervalZScore = zscoreCrossings > 0 ? (double)count / zscoreCrossings : 0;
                // Z-Score扩张 = Z-Score最大分化 / 平均穿越间隔
                results.zscoreExtendOnCrossInterval = results.averageCrossIntervalZScore > 0 ? 
                    results.zscoreDivergence / results.averageCrossIntervalZScore : 0;
            }
            catch (Exception exception)
            {
                // Any exception is logged and swallowed, so results can end up partly updated.
                CointegrationView.SelectLogger(923, 988).Error(exception);
            }
        }

        /// <summary>
        /// The method returns how many elements remain from the first valid element to the end. For
        /// example, with length 10 and the first 3 elements invalid it returns 7. Invalid values
        /// after the first valid one are still counted.
        /// </summary>
        private static int CountObservations(double[] values)
        {
            int result;
            int index;
            try
            {
                if (values == null)
                    return 0;

                // Arrays with fewer than 3 elements count as having no observations at all.
                if (values.Length < 3) 
                    return 0;

                for (index = 0; index < values.Length; index++)
                {
                    if (lorriTix.Resources.Classes.CointegrationPair_it.IsInvalidValue(values[index], 201, 161))
                        continue;
                    return values.Length - index;
                }

                // Reached only when every element is invalid, so no observations are counted.
                result = 0;
                return result;
            }
            catch (Exception exception)
            {
                CointegrationView.SelectLogger(449, 390).Error(exception);
            }
            return 0;
        }

        /// <summary>
        /// 将double数组转换为日期对象数组
        /// </summary>
        /// <param name="values">输入的double数组数据</param>
        /// <param name="maxCount">历史K线数量，默认为250</param>
        /// <returns>转换后的日期对象数组</returns>
        public static DateTime[] ConvertToDates(double[] values, int maxCount = 250)
        {
            int count, offset;
            DateTime[] dates;
            try
            {
                if (values == null || values.Length < 1)
                    return null;

                // 限制处理的数据量，只处理最新的数据点
                count = lorriTix.Resources.Controls.ctlCointegrationMonitor_it.Minimum(values.Length, maxCount, 'ý', 182);
                // The offset skips the oldest values so that only the newest count entries are
                // used. For example, if Minimum yields 250 for 300 values, the offset is 50 and
                // values[50..299] are converted.
                offset = values.Length - count;

                // 转换开始索引，只处理最新的数据
                dates = new DateTime[count];
                for (int index = 0; index < count; index++)
                {
                    // Each double is truncated to a long and used as DateTime ticks. Ticks that
                    // are negative or beyond DateTime.MaxValue make the constructor throw, and the
                    // catch then returns null.
                    dates[index] = new DateTime((long)values[index + offset]);
                }
                return dates;
            }
            catch (Exception exception)
            {
                // Null is returned for null or empty input as well as after a logged exception.
                CointegrationView.SelectLogger(825, 894).Error(exception);
            }
            return null;
        }

        /// <summary>
        /// 计算简单移动平均线(SMA)
        /// </summary>
        /// <param name="values">输入数据</param>
        /// <param name="period">移动平均周期</param>
        /// <returns>SMA计算结果</returns>
        public static double[] RollingMean(double[] values, int period)
        {
            int count, start;
            double[] result;
            int index, position, step;
            double sum;
            bool hasInvalid;
            try
            {
                if (values == null)
                    return null;
                if (values.Length < period)
                    return null;

                // 获取输入数据的长度
                count = values.Length;
                // The result has the same length as the input, so the means stay aligned with the
                // input indices.
                result = CreateFilledArray(count, double.NaN);

                // 定义起始索引
                start = period;

                // 设置前Period个数据点为NaN
                for (index = 0; index < start; index++)
                {
                    result[index] = double.NaN;
                }
                
                // 计算SMA
                for (index = start; index < count; index++)
                {
                    // The window runs backwards from index over period elements,
                    // values[index-period+1 .. index]. For example, with period 3 and values
                    // 1,2,3,4,5, result[3] = (4+3+2)/3 = 3 and result[4] = 4. Results start at
                    // index period, so indices 0..period-1 stay NaN, and an input whose length
                    // equals period gives an array that is all NaN.
                    position = index;
                    sum = 0.0;
                    hasInvalid = false;

                    // 计算窗口总和
                    for (step = 0; step < period; step++)
                    {
                        // A single invalid value anywhere in the window makes that whole mean NaN
                        // instead of averaging over fewer points.
                        if (lorriTix.Resources.Classes.CointegrationPair_it.IsInvalidValue(values[position], 595, 571))
                        {
                            hasInvalid = true;
                            break;
                        }
                        sum += values[position];
                        position--;
                    }

                    if (hasInvalid)
                    {
                        result[index] = double.NaN;
                        continue;
                    }

                    // 计算平均值
                    sum /= period;
                    result[index] = sum;
                }
                return result;
            }
            catch (Exception exception)
            {
                CointegrationView.SelectLogger(786, 853).Error(exception);
            }
            return null;
        }

        /// <summary>
        /// 计算VAR(t) = (1/N) * Σ[Ps(t-i)-MA(t)]^2 [i = 0, 1, 2, 3...N-1]
        /// </summary>
        /// <param name="values">输入价格数据数组</param>
        /// <param name="period">历史K线数量（N值）</param>
        /// <returns>包含VAR值的数组，与输入价格同长度</returns>
        public static double[] RollingStandardDeviation(double[] values, int period)
        {
            int count;
            double[] mean;
            double[] result;
            int index, position, step;
            double sumSquares, average;
            try
            {
                if (values == null)
                    return null;
                if (values.Length < period) 
                    return null;

                count = values.Length;
                // RollingMean runs the same length guards, so with this input it returns an array
                // of the same length and the same window positions.
                mean = RollingMean(values, period);
                result = CreateFilledArray(count, double.NaN);

                for (index = period; index < count; index++)
                {
                    sumSquares = 0.0;
                    position = index;
                    // Windows whose mean is NaN because they hold an invalid value are skipped, so
                    // the squared deviations below only use windows that RollingMean accepted.
                    average = mean[position];

                    if (lorriTix.Resources.Classes.CointegrationPair_it.IsInvalidValue(average, 722, 698))
                    {
                        result[index] = double.NaN;
                        continue;
                    }
                    
                    // This loop runs period times over the same trailing window as the mean,
                    // values[index] back to values[index-period+1].
                    for (step = 1; step < period + 1; step++)
                    {
                        sumSquares += ((values[position] - average) * (values[position] - average));
                        position--;
                    }
                    
                    // The result is the population variance over the window (divided by N, with no
                    // square root). For example, the window 2,3,4 with mean 3 gives (1+0+1)/3 ≈
                    // 0.667.
                    result[index] = sumSquares / period;
                }
                
                return result;
            }
            catch (Exception exception)
            {
                CointegrationView.SelectLogger(37, 98).Error(exception);
            }
            return null;
        }

        /// <summary>
        /// 计算价格序列的标准差
        /// </summary>
        /// <param name="values">价格数据数组</param>
        /// <param name="average">平均价格</param>
        /// <returns>标准差</returns>
        public static double RootMeanSquareError(double[] values, double average)
        {
            double sumSquares;
            int index;
            double difference;
            try
            {
                if (values == null)
                    return 0.0;
                // Null input and inputs shorter than 3 elements both return 0.0, which looks the
                // same as a series with no deviation.
                if (values.Length < 3) 
                    return 0.0;
                    
                sumSquares = 0.0;
                for (index = 0; index < values.Length; index++)
                {
                    difference = values[index] - average;
                    sumSquares += (difference * difference);
                }
                // The squared deviations from the given average are divided by the full length.
                // For example, values 1,2,3 with average 2 give 2/3 ≈ 0.667, which is then passed
                // to SquareRoot.
                return lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.SquareRoot(sumSquares / values.Length, 'ʓ', 'ʄ');
            }
            catch (Exception exception)
            {
                CointegrationView.SelectLogger(122, 61).Error(exception);
            }
            return 0.0;
        }

        /// <summary>
        /// 对数组中的每个元素求平方根
        /// </summary>
        /// <param name="values">输入数据数组</param>
        /// <returns>与输入同长度的结果数组</returns>
        public static double[] MapValues(double[] values)
        {
            int count;
            double[] result;
            int index;
            try
            {
                if (values == null)
                    return null;
                // Inputs shorter than 3 elements return null rather than an empty or partial
                // array.
                if (values.Length < 3) 
                    return null;
                
                count = values.Length;
                result = CreateFilledArray(count, double.NaN);

                for (index = 0; index < count; index++)
                {
                    // Each element is passed to SquareRoot separately, with no check on its value,
                    // so NaN entries from earlier rolling results are handed on as they are.
                    result[index] = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.SquareRoot(values[index], 'ķ', 'Ġ');
                }
                
                return result;
            }
            catch (Exception exception)
            {
                CointegrationView.SelectLogger(180, 243).Error(exception);
            }
            return null;
        }
    }
}
