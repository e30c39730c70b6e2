/*
 * Holds shared compile-time constants: size limits, message strings, and integer codes for
 * moving-average kinds, interpolation, weekdays, colorize order and bar types, plus a sentinel bar
 * number. Each value is const, so it is copied into calling code at build time, and changing one
 * means rebuilding every caller.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Security.Policy;
using System.Net.NetworkInformation;
using zalneBex;
using calneVo;
using beeUserFunctionManager;
using DataFeed;
using System.Numerics;

namespace PrinoTec.EasyScript
{
    public static partial class Constants
    {
        // General max sizes
        public const int MAX_STRING = 10000;
        public const int MAX_STICK_PRICE = 9999;
        public const int RAND_MAX = 32767;

        public const float JMONTH = 30;// 30 days in a month

        public const String NotEnoughDataForScript = "Error: Not enough data available to run script";
        public const string Alert = "ALERT";
        public const string Error = "Error:";
        public const string MainBuyFlag = "MainBuyFlag";
        public const string GridBuyRes = "GridBuyRes";
        public const string GridSellRes = "GridSellRes";
        #region Averages Definitions
        /// <summary>
        /// MA_START and MA_END sit just below and just above the ten average kinds, SIMPLE (1)
        /// through TEMA (10).
        /// </summary>
        public const int MA_START = 0;
        public const int SIMPLE = 1;
        public const int EXPONENTIAL = 2;
        public const int TIME_SERIES = 3;
        public const int VARIABLE = 4;
        public const int TRIANGULAR = 5;
        public const int WEIGHTED = 6;
        public const int VOLATILITY = 7;
        public const int WILDER = 8;
        public const int DEMA = 9;
        public const int TEMA = 10;
        public const int MA_END = 11;

        /// <summary>
        /// These reuse 1 and 2, the same values as SIMPLE and EXPONENTIAL, so codes are only
        /// distinct within their own group.
        /// </summary>
        public const int LINEAR_INTERPOLATION = 1;
        public const int SPLINE_INTERPOLATION = 2;
        #endregion // Averages Definitions

        #region Week Definitions                        

        /// <summary>
        /// Numbering runs Sunday 0 to Saturday 6, the same order as .NET's DayOfWeek.
        /// </summary>
        public const int SUNDAY = 0;
        public const int MONDAY = 1;
        public const int TUESDAY = 2;
        public const int WEDNESDAY = 3;
        public const int THURSDAY = 4;
        public const int FRIDAY = 5;
        public const int SATURDAY = 6;
        #endregion // Week Definitions

        #region Colorize Definitions

        public const int COLORIZE_ASCENDING = 0;
        public const int COLORIZE_DESCENDING = 1;
        #endregion // Colorize Definitions

        #region Bar Type definitions
        public const int POINTS = 1;
        public const int PERCENT = 2;
        #endregion // Bar Type definitions

        /// <summary>
        /// Int32.MinValue, −2147483648, is the lowest value an int can hold.
        /// </summary>
        public const int INVALID_BAR_NUMBER = Int32.MinValue;
    }
}
