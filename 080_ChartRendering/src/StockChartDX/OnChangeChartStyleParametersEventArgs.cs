using System;

namespace StockChartDX
{
    /// <summary>
    /// Аргументы события, возникающего при смене графика на панели.
    /// </summary>
    public class OnChangeChartStyleParametersEventArgs : EventArgs
    {
        internal static int GetLuminance(ref global::unvell.D2DLib.D2DColor color, int key, char salt) => color.Brightness();

        /// <summary>
        /// Результат смены стиля графика - положительный, или нет
        /// </summary>
        public bool Result;
        /// <summary>
        /// Стиль
        /// </summary>
        public PriceStyleEnum Style;
        /// <summary>
        /// Set while a style change is in progress, separate from the Result of that change.
        /// </summary>
        public bool ChangingStyle;
    }
}
